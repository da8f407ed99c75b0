using DG;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AnmMatMove : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    public Material mat;

    Material myMat;

    void OnEnable()
    {
        // Each enable tweens a copy of mat so the shared material keeps its offset; the offset
        // moves to (1,1) over 2 s.
        myMat = new Material(mat);
        GetComponent<Image>().material = myMat;
        myMat.DOOffset(new Vector2(1, 1), 2);
    }

    void OnDisable()
    {
        // The copy is freed; the next enable makes a fresh one.
        Destroy(myMat);
    }
}
