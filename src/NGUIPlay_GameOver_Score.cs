/*
 * Fills the game-over score panel with the score, the level's best score looked up through that
 * level's pref key, and the level name. When the new score equals the returned best, the best-mark
 * scale and alpha tweens play after the given delay.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGUIPlay_GameOver_Score : MonoBehaviour {

	UISprite		ngui_BestMarkSprite;
	UILabel			ngui_GameLevelLabel;
	TweenScale		ngui_BestMarkTweenScale;
	TweenAlpha		ngui_BestMarkTweenAlpha;


	NGUILabel_Localization	cs_ScoreLabel;
	NGUILabel_Localization	cs_BestScoreLabel;

	void	Awake(){
		ngui_BestMarkSprite	= transform.FindChild("bestMark_Sprite").GetComponent<UISprite>();
		ngui_GameLevelLabel	= transform.FindChild("gameLevel_Label").GetComponent<UILabel>();
		ngui_BestMarkTweenScale	= transform.FindChild("bestMark_Sprite").GetComponent<TweenScale>();
		ngui_BestMarkTweenAlpha	= transform.FindChild("bestMark_Sprite").GetComponent<TweenAlpha>();

		cs_ScoreLabel	=	transform.FindChild("score_Label").GetComponent<NGUILabel_Localization>();
		cs_BestScoreLabel	=	transform.FindChild("bestScore_Label").GetComponent<NGUILabel_Localization>();
	}

	void	Start(){
		ngui_BestMarkSprite.alpha	= 0;
	
	}

	public void V_SetScore(int i_score, float f_wait){

		cs_ScoreLabel.V_SetText(i_score.ToString());

		string	s_bestScore = string.Empty;
		
		if(PlayManager.i_level == (int)GameLevel.LEVEL_EASY){
			s_bestScore		=	Lib.Pref.s_classicEasyBestScore;
		}else if(PlayManager.i_level == (int)GameLevel.LEVEL_NORMAL){
			s_bestScore		=	Lib.Pref.s_classicNormalBestScore;
		}else{
			s_bestScore		=	Lib.Pref.s_classicHardBestScore;
		}

		// The returned value is shown as the best; a score equal to it, a tie with an earlier best
		// included, also triggers the mark.
		int 	i_bestScore	= Util.Achievements.I_CompareMaxInt(s_bestScore, i_score);

		cs_BestScoreLabel.V_SetText("Best Score  " + i_bestScore.ToString());

		if(i_score == i_bestScore){
			// Invoke runs V_ShowBestMark after f_wait seconds; the game-over screen passes 0.5.
			Invoke("V_ShowBestMark", f_wait);
		}
	}

	void	V_ShowBestMark(){
		ngui_BestMarkTweenScale.Play(true);
		ngui_BestMarkTweenAlpha.Play(true);
	}

	public void	V_SetGameLevelMark(){
		if(PlayManager.i_level == (int)GameLevel.LEVEL_EASY){
			ngui_GameLevelLabel.text = "Easy Mode";
		}else if(PlayManager.i_level == (int)GameLevel.LEVEL_NORMAL){
			ngui_GameLevelLabel.text = "Normal Mode";
		}else {
			ngui_GameLevelLabel.text = "Hard Mode";
		}
	}

}
