using DG;
using UnityEngine;

public class AnmMoveRandom : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MoveRandom()
    {
        
    }
}
