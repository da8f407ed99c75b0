/*
 * Level selection icon. It locks itself when the player's level is below unLockLevel (except in
 * test mode), registers that requirement with LevelUnLockData, and loads its scene on click only
 * when unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIALevelIcon : MonoBehaviour 
{	
	private Transform iconMask;
	private Transform iconLock;
	public bool isInGame;
	//—— On off
	private bool isLocked = true;
	public bool IsLocked{
		get{return isLocked;}
		// The setter toggles the Lock and Mask children, so it works only after InitIcon has found
		// them.
		set{
			isLocked = value;
			iconLock.gameObject.SetActive(value);
			iconMask.gameObject.SetActive(value);
		}
	}
	public SceneEnum.SceneIndex sceneIndex;
	//解锁等级
	public int unLockLevel;
	
	private Button btn;
	private Text tip;
	
	void Start () 
	{
		tip = transform.FindChild("Tip").GetComponent<Text>();
		InitIcon();
	}
	
	void Update () 
	{
	}	
	//刷新一次icon
	private void InitIcon()
	{
		btn = GetComponent<Button>();
		btn.onClick.AddListener(LoadALevel);
		GetComponent<Image>().sprite = GameComImg.instance.LoadLevelIcon(sceneIndex);
		iconMask = transform.FindChild("Mask");
		iconLock = transform.FindChild("Lock");
		// For example, CurLevel 4 with unLockLevel 5 locks the icon and, when isInGame, shows "LV
		// 5 UNLOCK".
		IsLocked = GameData.gameData.CurLevel < unLockLevel;
		if (GameManager.instance.testMode) {
			IsLocked = false;
		}
		LevelUnLockData.Instance.AddLevel(sceneIndex,unLockLevel);

		if (isInGame)
			tip.text = "LV "+unLockLevel.ToString() + " UNLOCK";
		else
			tip.text = "Coming Soon";
		tip.gameObject.SetActive(IsLocked);
	}
	//加载一个level
	public void LoadALevel()
	{
		if (IsLocked)
		{
			Sound.instances.PlayEffect("audio_ui_unequip", 1);
			return;
		}
		Sound.instances.PlayEffect("item_choose", 1);
		GameManager.instance.LoadLevel(sceneIndex);
	}
}
