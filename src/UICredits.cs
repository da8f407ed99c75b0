/*
 * Marks a UI element as showing total or win credits through myType, chosen in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICredits : MonoBehaviour {
    public enum UIType
    {
        TotalCredits,
        WinCredits
    }
    public UIType myType = UIType.TotalCredits;
	
	void Start () {
		
	}
	void OnEnable()
	{
		switch(myType)
		{
		default:
			break;
		}
	}
	
	void ChooseType()
	{
		
	}
	
	void ShowTotalCredits()
	{
		
		
	}
	
}
