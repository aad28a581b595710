/*
 * Runs the game-over screen. Start adds to the play count for the current level, fills the score
 * and coin panels, and shows either a tutorial popup on a first play or a possible rate-us prompt
 * otherwise. Child buttons send indices 0 to 4 through V_Button to the leaderboard, scene loads, a
 * rewarded ad or a screenshot share. A finished ad opens a reward popup, and once it closes 50
 * coins are added through the coin panel.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using UnityEngine.Advertisements;

public class NGUIPlay_GameOver : MonoBehaviour {
	public int		i_score;
	public int		i_coin;
	public float	f_playTime;

	NGUIPlay_GameOver_Score	cs_Score;
	NGUIPlay_GameOver_Coin	cs_Coin;
	NGUIPlay_GameOver_Button	cs_AdsButton;
	UISprite		ngui_FlashSprite;

	bool	b_isUploading	= false;

	void	Awake(){
		cs_Score	= transform.FindChild("score_Container").GetComponent<NGUIPlay_GameOver_Score>();
		cs_Coin		= transform.FindChild("coin_Background").GetComponent<NGUIPlay_GameOver_Coin>();
		cs_AdsButton = transform.FindChild("advertisement_Button").GetComponent<NGUIPlay_GameOver_Button>();
		ngui_FlashSprite	= transform.FindChild("flash_Sprite").GetComponent<UISprite> ();
	}

	void	Start(){
		ngui_FlashSprite.alpha	= 0f;

		V_AddPlayCount();

		cs_Score.V_SetGameLevelMark();
		cs_Score.V_SetScore(i_score, 0.5f);
		cs_Coin.V_SetCoin(i_coin, 1f);

		if(TitleManager.b_firstPlay){
			Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
			cs_AdsButton.gameObject.SetActive(false);
		}else{
			V_CheckRateUs();
		}

		// Also hides the ad button after a non-first play whenever no ad is ready, so it shows
		// only when Advertisement can play one.
		if(!Advertisement.IsReady()){
			cs_AdsButton.gameObject.SetActive(false);
		}

		UnityAnalytics.V_UpdateClassic(PlayManager.i_level, i_score, i_coin, f_playTime);
	}

	void	V_AddPlayCount(){
		if(PlayManager.i_level == 0){
			Util.Achievements.I_AddCnt(Lib.Pref.s_classicEasyCnt);
		}else if(PlayManager.i_level == 1){
			Util.Achievements.I_AddCnt(Lib.Pref.s_classicNormalCnt);
		}else{
			Util.Achievements.I_AddCnt(Lib.Pref.s_classicHardCnt);
		}
	}

	void	V_CheckRateUs(){
		if(i_score >= 1000){
			// A stored -1 is written by V_RateUs once the player opens the store page, and it
			// stops this prompt from coming back.
			if(ObscuredPrefs.GetInt(Lib.Pref.s_lastRateUs) != -1){
				int i_gamePlayCnt		= ObscuredPrefs.GetInt(Lib.Pref.s_classicEasyCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_classicNormalCnt) + ObscuredPrefs.GetInt(Lib.Pref.s_classicHardCnt);
				int i_lastRateUsCnt		= ObscuredPrefs.GetInt(Lib.Pref.s_lastRateUs);

				// Prompts at most once per 10 plays: with 23 plays in total and 12 stored, 23 - 12
				// = 11 passes, 23 is saved and the popup shows.
				if(i_gamePlayCnt - i_lastRateUsCnt >= 10){
					ObscuredPrefs.SetInt(Lib.Pref.s_lastRateUs, i_gamePlayCnt);

					EventDelegate ed_RateUs = new EventDelegate(this, "V_RateUs");
					Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50025, ed_RateUs);
				}
			}
		}
	}

	public void	V_Button(int	i_buttonIndex){
		switch(i_buttonIndex){
		case 0:
			// Only level 2 sends the score to the leaderboard; other levels get an info popup
			// instead.
			if(PlayManager.i_level == 2){
				GooglePlay.ShowLeaderboard(i_score);
			}else{
				Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50019, null);
			}
			break;

		case 1:
			PlayManager.Instance.V_LoadScene(Lib.Scn.i_03Card);
			break;

		case 2:
			PlayManager.Instance.V_LoadScene(Lib.Scn.i_01Select);
			break;

		case 3:
			EventDelegate ed_Event = new EventDelegate(this, "V_ShowAd");
			Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50007, ed_Event);
			break;

		case 4:
			V_ShareButton();
			break;

		default:
			Debug.Log("Wrong Index");
			break;
		}
	}

	void	V_ShowAd(){
		if(Advertisement.IsReady()){
			ShowOptions options = new ShowOptions {
				resultCallback = HandleShowResult
			};

			Advertisement.Show(null, options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch(result) {
		case ShowResult.Finished:
			NGUIPopUp_Reward	cs_PopUp	= Util.CreateNGUI.CS_RewardPopUp(GameObject.Find("popUp_Panel"), 50023, 50);			
			// The coins are added only after the reward popup closes, and the ad button is hidden
			// so this screen offers no second ad.
			StartCoroutine(IE_WaitRewardPopUp(cs_PopUp));
			cs_AdsButton.gameObject.SetActive(false);
			Debug.Log ("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	IEnumerator	IE_WaitRewardPopUp(NGUIPopUp_Reward cs_Reward){
		yield return 0;

		yield return new WaitUntil (() => cs_Reward.b_isActive == false);

		cs_Coin.V_SetCoin(50);
	}

	void	V_RateUs(){
		ObscuredPrefs.SetInt(Lib.Pref.s_lastRateUs, -1);
		Application.OpenURL("market://details?id=com.example.game");
	}

	public void	V_ShareButton(){
		StartCoroutine(IE_Share());
	}
	IEnumerator	IE_Share(){
		// The flag ignores further share presses while a capture and flash are still running.
		if(b_isUploading == false){
			b_isUploading	= true;
			// Reading pixels after the frame has finished rendering captures the whole drawn
			// screen.
			yield return new	WaitForEndOfFrame();
			
			Texture2D	t2_Tex	= CameraRenderMethods.T2D_ScreenShotReadPixel();
			
			yield	return 0;
			
			// The flash rises at 10 per second (about 0.1 s) and fades at 1 per second (about 1 s)
			// before the texture goes to the share call.
			while(ngui_FlashSprite.alpha < 1f){
				ngui_FlashSprite.alpha += 10f * Time.deltaTime;
				yield return 0;
			}
			while(ngui_FlashSprite.alpha > 0f){
				ngui_FlashSprite.alpha -= 1f * Time.deltaTime;
				yield return 0;
			}
			
			Util.Other.V_ShareTexture(t2_Tex, string.Empty);
			b_isUploading = false;
		}
		
		yield break;
	}
}
