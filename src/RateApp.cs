/*
 * Two-step rating dialog with one-time credit rewards. StartRate reloads both reward flags and
 * opens a local form where the player picks 1 to 5 stars before submit is enabled. Submitting pays
 * the local reward once; a rating of 4 or more then moves to a store prompt, and lower ratings
 * close the dialog. The store prompt pays its own reward once, opens the store page and closes.
 * Close shrinks the dialog and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
//评价
public class RateApp : MonoBehaviour {

		public static RateApp instance;
		int rateStarNum;//星星数量

		public int localReward;
		public int googlePlayReward;

		public GameObject localRateForm;
		public Button submitButton;
		public Button noThanks;
		public GameObject rateStars;
		public Text localRateRewardText;

		public GameObject subForm;
		public Text googlePlayRateRewardText;
		public Button declineButton;
		public Button rateInGooglePlayButton;

		private int isLocalReward;
		/// <summary>
		/// The setter saves the flag at once; 1 means that reward has been paid.
		/// </summary>
		public int IsLocalReward{
				get{return isLocalReward;}
				set{
						isLocalReward = value;
						PlayerPrefs.SetInt("RateApp_isLoacalReward",isLocalReward);
				}
		}

		private int isGooglePlayReward;
		public int IsGooglePlayReward{
				get{return isGooglePlayReward;}
				set{
						isGooglePlayReward = value;
						PlayerPrefs.SetInt("RateApp_isGooglePlayReward",isGooglePlayReward);
				}
		}

		void Awake () {
				instance = this;
		}

		void Start () {
				ToStart ();
		}

		void ToStart(){
				submitButton.onClick.AddListener (delegate {
						ConfirmLocalRate();
				});
				noThanks.onClick.AddListener (delegate {
						Close();
				});
				declineButton.onClick.AddListener (delegate {
						Close();
				});
				rateInGooglePlayButton.onClick.AddListener (delegate {
						RateAppInGooglePlay();
				});
		}

		//作为入口
		public void StartRate(){
				//每次都刷新isLocalReward
				isLocalReward = PlayerPrefs.GetInt("RateApp_isLoacalReward",0);
				// The backing fields are set directly, so loading does not write the values back
				// to PlayerPrefs.
				isGooglePlayReward = PlayerPrefs.GetInt("RateApp_isGooglePlayReward",0);
				
				OpenLocalRateForm ();
		}

		//打开自己的评价小窗口
		public void OpenLocalRateForm(){

				gameObject.SetActive (true);
				localRateForm.SetActive (true);
				submitButton.GetComponent<Image> ().color = Color.white;
				submitButton.enabled = false;
				// "n0" formats with group separators and no decimals, e.g. 5000 shows as 5,000
				// Credits under a culture that groups with commas.
				localRateRewardText.text = localReward.ToString ("n0") + " Credits";

				//重置评分
				foreach (Image image in rateStars.GetComponentsInChildren<Image>()) {
						image.color = Color.grey;
				}
				for (int i = 0; i < rateStars.GetComponentsInChildren<Button>().Length; i++) {
						// A per-iteration copy is needed because the lambda would otherwise
						// capture the shared i, and every star would report the final count.
						int temp = i;
						// Old listeners are removed so reopening the form does not stack handlers.
						rateStars.GetComponentsInChildren<Button>()[i].onClick.RemoveAllListeners();
						rateStars.GetComponentsInChildren<Button>()[i].onClick.AddListener (delegate {
								RateStarsNum (temp + 1);
						});
				}
				//灰化按钮
				submitButton.GetComponent<Image> ().color = Color.gray;
				submitButton.enabled = false;
		}
		//评分星星数量
		void RateStarsNum(int num){

				rateStarNum = num;

				submitButton.GetComponent<Image> ().color = Color.white;
				submitButton.enabled = true;

				// Stars are matched to child Images by order: num 3 whitens the first three and
				// greys the rest, so at least five Images are expected under rateStars.
				for (int i = 0; i < 5; i++) {
						if(i<num){
								rateStars.GetComponentsInChildren<Image>()[i].color = Color.white;
						}
						else{
								rateStars.GetComponentsInChildren<Image>()[i].color = Color.grey;
						}
				}
		}
		//提交本地评价
		void ConfirmLocalRate(){
				CloseLocalRateForm ();
				// The saved flag means the local reward is paid only once across sessions; the
				// star rating does not change the amount.
				if (IsLocalReward == 0) {
						IsLocalReward = 1;
						GameData.GetCredits(localReward);
						AnmCoin.instance.ShowCoinAnm(LobbyUILevelIcons.instance.rateUsButton.transform,LobbyUIButton.instance.totalCreditsText.transform,30,3,false);
				}

				if (rateStarNum >= 4) {
						OpenGooglePlayRateForm ();
				} else {
						Close();
				}
		}
		//关闭本地评价小窗口
		void CloseLocalRateForm(){
				localRateForm.SetActive (false);
		}
		//打开google评价小窗口
		void OpenGooglePlayRateForm(){
				subForm.SetActive (true);
				googlePlayRateRewardText.text = googlePlayReward.ToString ("n0") + " Credits";
		}

		//提交google评价
		void RateAppInGooglePlay(){
				if (IsGooglePlayReward == 0) {
						GameData.GetCredits(googlePlayReward);
						AnmCoin.instance.ShowCoinAnm(LobbyUILevelIcons.instance.rateUsButton.transform,LobbyUIButton.instance.totalCreditsText.transform,30,3,false);
						IsGooglePlayReward = 1;
				}
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalleren.mysteriousforestflots");
				Close ();
		}
		//关 闭评价窗口
		void Close(){
				Sound.instances.PlayEffect ("wooddoor_close", 1);
				UIComForms.instance.CloseMask (0.3f);
				transform.DOScale (0, 0.3f).OnComplete (delegate() {
						Destroy (gameObject);
				});
		}
}
