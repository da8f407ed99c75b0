/*
 * Shows and hides the level's overlay animations in response to LevelCTL state events and a
 * win-credits message. Start subscribes the handlers and hides every animation object. A round win
 * is graded against multiples of the current bet and staged as big, mega and super animations on
 * timers. The shared isPlaying flag lets a tap on the mask (StopPlay) suppress any stage that has
 * not fired yet.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
//管理触发的各种动画
/*****
动画包括

大赢动画
大型Jackpot动画
免费旋转动画
连线动画
得分动画
*****/
public class LevelUIAnms : MonoBehaviour {
		
		/// <summary>
		/// Set in Awake; the last instance to wake is the one other code reaches.
		/// </summary>
		public static LevelUIAnms instance;
		
		public Image anmMask;
		
		public GameObject winTextAnm;
		public GameObject coinsAnm;
		public GameObject fiveOfAKindAnm;//5连线
		public GameObject bigWinAnm;
		public GameObject megaWinAnm;
		public GameObject superWinAnm;
		public GameObject jackpotWinAnm;
		public GameObject freeSpinAnm;
		public GameObject bonusAnm;
		//是否正在播放
		public bool isPlaying;
		
		void Awake()
		{
				instance = this;
		}
		void Start () 
		{
				InitAnms();
				// The mask is also a tap target: clicking it stops the win sequence.
				anmMask.GetComponent<Button>().onClick.AddListener(StopPlay);
				anmMask.gameObject.SetActive(false);
		}
		
		void Update () 
		{
		}
		

		
		//初始化动画
		private void InitAnms()
		{
				CleanAnm();
				Messenger.AddListener<float, float>("LevelCTL_aSpinWinCreditsStr", OnWinTextAnm);
				// Each handler registered here runs when LevelCTL enters the matching state.
				LevelCTL.ListenStateType(LevelCTL.LevelStateType.PlayRoundWinAnm,PlayRoundWinAnm);
				LevelCTL.ListenStateType(LevelCTL.LevelStateType.FristFreeSpin,PlayFreeSpinStartAnm);
				LevelCTL.ListenStateType(LevelCTL.LevelStateType.OnFreeSpinEnd,OnFreeSpinEnd);
				LevelCTL.ListenStateType(LevelCTL.LevelStateType.StartBonusGame,StartBonusGame);
				LevelCTL.ListenStateType(LevelCTL.LevelStateType.StartJackpotGame,StartJackpotGame);
		}
		//掩盖部分界面上的显示
		public void CleanAnm()
		{
				winTextAnm.SetActive(false);
				coinsAnm.SetActive(false);
				fiveOfAKindAnm.SetActive(false);
				bigWinAnm.SetActive(false);
				megaWinAnm.SetActive(false);
				superWinAnm.SetActive(false);
				jackpotWinAnm.SetActive(false);
				freeSpinAnm.SetActive(false);
				bonusAnm.SetActive(false);
		}
		
		//----------------各种动画播放
		private void OnWinTextAnm(float old, float win)
		{
				if(win > 0)
				{
				}
		}
		//播放一轮获胜的动画
		private void PlayRoundWinAnm()
		{
				float roundWinCredits = LevelCTL.instance.ARoundWinCredits; //本轮胜利额度
				isPlaying = true;

				// The thresholds add up: with a bet of 10 and a round win of 150, 150 ≥ 80 starts
				// big win after 1 s, 150 ≥ 100 schedules mega win at 4 s, and 150 < 200 leaves out
				// super win.
				if(roundWinCredits >= GameData.gameData.CurBet*8)
				{
						
						anmMask.gameObject.SetActive(true);
						StartCoroutine(PlayBigWin(1));
				}
				if(roundWinCredits >= GameData.gameData.CurBet*10)
				{
						// StopPlay does not cancel Invoke timers; the isPlaying check inside each
						// stage is what skips them.
						Invoke("PlayMegaWin",4);
				}
				if(roundWinCredits >= GameData.gameData.CurBet*20)
				{
						Invoke("PlaySuperWin",7.5f);
				}

		}

		public IEnumerator PlayBigWin(float delayTime)
		{
				yield return new WaitForSeconds (delayTime);
				// Checked when the delay ends, not when it is scheduled, so a tap on the mask or
				// an auto spin during the wait skips this stage.
				if (isPlaying && UISpin.instance.mySpinType != UISpin.SpinType.AutoSpin) {
						// Turning the object off first restarts it even if it is still active from
						// an earlier win.
						bigWinAnm.gameObject.SetActive (false);
						bigWinAnm.gameObject.SetActive (true);
						Sound.instances.PlayEffect ("TBD_sfx_lobby_transition_in_01", 0.7f);
						Sound.instances.PlayEffect ("groupfinder-captain_allready", 0.7f);
						Sound.instances.PlayEffect ("announcer_nice", 1f);
						LevelCTL.instance.PlayShakeGameCam ();
				}
		}

		public void PlayMegaWin()
		{
				if (isPlaying && UISpin.instance.mySpinType != UISpin.SpinType.AutoSpin) {
						megaWinAnm.gameObject.SetActive (false);
						megaWinAnm.gameObject.SetActive (true);
						//特效
						Sound.instances.PlayEffect ("TBD_sfx_lobby_transition_in_01", 0.7f);
						Sound.instances.PlayEffect ("groupfinder-captain_allready", 0.7f);
						Sound.instances.PlayEffect ("announcer_great", 1f);
						LevelCTL.instance.PlayShakeGameCam ();
				}
		}

		public void PlaySuperWin()
		{
				if (isPlaying && UISpin.instance.mySpinType != UISpin.SpinType.AutoSpin) {
						superWinAnm.gameObject.SetActive (false);
						superWinAnm.gameObject.SetActive (true);
						Sound.instances.PlayEffect ("announcer_awesome", 1);
						Sound.instances.PlayEffect ("EF_SuperWin", 1);
				}
		}

		public void PlayFreeSpinStartAnm()
		{
				freeSpinAnm.gameObject.SetActive(false);
				freeSpinAnm.gameObject.SetActive(true);
				// Hides the banner 6 s later unless OnFreeSpinEnd hides it first.
				Invoke("EndFreeSpinAnm",6);
		}
		private void EndFreeSpinAnm()
		{
				if(freeSpinAnm != null)
						freeSpinAnm.SetActive(false);
		}

		public void StartBonusGame()
		{
				bonusAnm.gameObject.SetActive(false);
				bonusAnm.gameObject.SetActive(true);
		}
		
		public void StartJackpotGame()
		{
				jackpotWinAnm.gameObject.SetActive(false);
				jackpotWinAnm.gameObject.SetActive(true);
		}

		public void OnFreeSpinEnd()
		{
				freeSpinAnm.gameObject.SetActive(false);
		}

		public void StopPlay()
		{
				// Clearing the flag makes any pending big, mega or super stage return without
				// showing.
				isPlaying = false;
				anmMask.gameObject.SetActive(false);
		}
}
