/*
 * Lobby settings panel. ShowForm dims the screen and loads the panel as a prefab, Init wires its
 * buttons and sets the music and sound toggles from stored preferences, and the toggle handlers
 * write through to Sound. Closing the panel or opening the shop destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby里的主菜单
/// </summary>
public class MainMenuInLobby : MonoBehaviour {

		public static MainMenuInLobby instance;

		public Toggle musicToggle;
		public Toggle soundToggle;

		public Button closeButton;
		public Button buyCreditsButton;

		void Awake(){
				instance = this;
		}

		void Start () {
				Init ();
		}

		void Update () {
	
		}

		void Init(){
				buyCreditsButton.onClick.AddListener (delegate {
						GameObject.Destroy(gameObject);
						UIShop.ShowForm();
				});
				musicToggle.onValueChanged.AddListener (MusicCTL);
				soundToggle.onValueChanged.AddListener (SoundCTL);
				closeButton.onClick.AddListener (CloseForm);

				// A stored 0 means not switched off, so the toggle shows on; setting isOn after
				// the listeners are attached can call MusicCTL, which only reapplies the stored
				// state.
				if (PlayerPrefs.GetInt (Sound.isMusicOffStr, 0) == 0) {
						musicToggle.isOn = true;
				} else {
						musicToggle.isOn = false;
				}
				if (PlayerPrefs.GetInt (Sound.isSoundOffStr, 0) == 0) {
						soundToggle.isOn = true;
				} else {
						soundToggle.isOn = false;
				}
		}

		//显示本窗口
		public static void ShowForm(){
				UIComForms.instance.ShowUIMask (0.6f);
				Sound.instances.PlayEffect ("wood_hatch_open", 1);
				LoadPrefab.LoadUI ("LobbyMainMenu", UIComForms.instance.transform);

		}
		//关闭本窗口
		public void CloseForm(){
				UIComForms.instance.CloseMask();
				Sound.instances.PlayEffect ("wooddoor_close", 1);
				GameObject.Destroy (gameObject);
		}

		/// <summary>
		/// Toggle on means sound not off, so the flag is the inverse of isOn.
		/// </summary>
		public void SoundCTL(bool isOn)
		{
				if(isOn)
				{
						Sound.instances.IsSoundOff = false;
				}
				else
				{
						Sound.instances.IsSoundOff = true;
				}
		}
		
		public void MusicCTL(bool isOn)
		{
				if(isOn)
				{
						Sound.instances.IsMusicOff = false;
				}
				else
				{
						Sound.instances.IsMusicOff = true;
				}
		}
}
