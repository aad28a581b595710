/*
 * Drives a skill button by watching the icon sprite's fill amount every frame; each time the fill
 * climbs back to full, a one-shot background pulse plays that fades in and out while growing.
 * Pressing restarts the icon's scale tween, releasing snaps the icon back to unit scale, and a
 * click runs the assigned event delegate.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_ActiveSkillButton : MonoBehaviour {
	
	public	EventDelegate ed_Event;

	TweenScale 	ngui_IconTweenScale;
	UISprite	ngui_IconSprite;
	UISprite	ngui_BackgroundSprite;
	/// <summary>
	/// Starts true, so no pulse plays until the fill first drops below full and then refills; the
	/// flag limits each refill to one pulse.
	/// </summary>
	bool		b_backgroundEffect = true;
	Vector2		v2_StartScale = new Vector2(0.75f ,0.75f);
	Vector2		v2_BackgroundScale;


	void Awake(){
		ngui_IconTweenScale	= transform.FindChild("skillIcon_Sprite").GetComponent<TweenScale>();	
		ngui_IconSprite		= transform.FindChild("skillIcon_Sprite").GetComponent<UISprite>();
		ngui_BackgroundSprite	= transform.FindChild("background_Sprite").GetComponent<UISprite>();
	}

	void Start(){
		ngui_BackgroundSprite.alpha		= 0;

	}
	void Update(){
		if(ngui_IconSprite.fillAmount == 1){
			if(!b_backgroundEffect){
				b_backgroundEffect = true;
				StartCoroutine(IE_BackgroundEffect());
			}

		}else{
			if(b_backgroundEffect){
				b_backgroundEffect = false;
			}
		}
	}


	IEnumerator IE_BackgroundEffect(){
		ngui_BackgroundSprite.transform.localScale	= v2_StartScale;
		v2_BackgroundScale	= ngui_BackgroundSprite.transform.localScale;
		while(ngui_BackgroundSprite.alpha < 1f){
			// Alpha rises at 10 per second, taking about 0.1 s, while scale grows 2.5 per second,
			// e.g. from 0.75 to about 1.0 by the end of the fade-in.
			ngui_BackgroundSprite.alpha	+=	10f * Time.deltaTime;
			v2_BackgroundScale.x	+= 2.5f * Time.deltaTime;
			v2_BackgroundScale.y	+= 2.5f * Time.deltaTime;

			ngui_BackgroundSprite.transform.localScale	= v2_BackgroundScale;
			
			yield return 0;
		}

		while(ngui_BackgroundSprite.alpha > 0f){
			ngui_BackgroundSprite.alpha	-=	10f * Time.deltaTime;

			v2_BackgroundScale.x	+= 2.5f * Time.deltaTime;
			v2_BackgroundScale.y	+= 2.5f * Time.deltaTime;
			
			ngui_BackgroundSprite.transform.localScale	= v2_BackgroundScale;
			
			yield return 0;
		}
	}

	
	void OnPress(bool b_isPressed){
		if(b_isPressed){
			V_IconTweenScale(b_isPressed);
		}else{
			ngui_IconTweenScale.enabled	=	false;
			ngui_IconSprite.transform.localScale	= Vector2.one;
		}
	}
	
	void OnClick(){
		ed_Event.Execute();
	}
	
	void V_IconTweenScale(bool b_isForward){
		ngui_IconTweenScale.ResetToBeginning();
		ngui_IconTweenScale.Play (b_isForward);
	}
}
