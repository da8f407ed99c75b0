/*
 * Relays clicks on the Button on the same object to the btnAction delegate, passing arge1Float and
 * arge2Float, which other code sets at run time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AComButton : MonoBehaviour
{
    Button btn;
    public UnityAction<float,float> btnAction;

    public float defArge1Float;
    public float defArge2Float;

    [HideInInspector]public float arge1Float;
    [HideInInspector]public float arge2Float;

    void Awake()
    {
        btn = GetComponent<Button>();
    }

    // Use this for initialization
    void Start()
    {
        btn.onClick.AddListener(DoButtonAct);
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    void DoButtonAct()
    {
        // A click before any caller assigns btnAction is ignored.
        if(btnAction == null)
        {
            return;
        }
        btnAction(arge1Float,arge2Float);
    }

	
}
