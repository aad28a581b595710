/*
 * Shows a bar near the bottom of the UI view while the player's invincibility time is positive: it
 * fades in, the fill drains with the time left, and then it fades out. The object destroys itself
 * once the player is gone.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_InvincibleBar : MonoBehaviour {

	UIWidget		ngui_Widget;
	UISprite		ngui_BarSprite;
	bool			b_isActive = false;

	void Awake(){
		ngui_Widget			= GetComponent<UIWidget>();
		ngui_BarSprite		= transform.FindChild("invincibleBar_Sprite").GetComponent<UISprite>();
	}

	void Start () {
		ngui_Widget.alpha			= 0f;

		Vector2 v2_BarPos	=	NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(Vector2.zero);
		v2_BarPos			=	transform.parent.InverseTransformPoint(v2_BarPos);
		v2_BarPos.x					=	0f;
		v2_BarPos.y					+=	100f;
		transform.localPosition	=	v2_BarPos;
	
	}

	void Update () {
		if(PlayManager.Instance.cs_Player != null){
			if(b_isActive == false && PlayManager.Instance.cs_Player.f_invincibleTime > 0){
				StartCoroutine(IE_ShowBar());
			}
		}else{
			Destroy(gameObject);
		}
	}

	IEnumerator IE_ShowBar(){
		b_isActive = true;
		// The outer loop runs the show cycle again if invincibility is renewed during the
		// fade-out.
		while(PlayManager.Instance.cs_Player.f_invincibleTime > 0){
			float	f_invincibleMaxTime = 0f;
			ngui_BarSprite.fillAmount = 1f;
			while(ngui_Widget.alpha < 1f){
				ngui_Widget.alpha += 4f * Time.deltaTime;
				yield return Coroutine.WaitPause;
			}
			while(PlayManager.Instance.cs_Player.f_invincibleTime > 0){
				// The largest time seen counts as a full bar, so added time refills it: with a
				// maximum of 4 and 1 left, the fill is 0.25.
				if(f_invincibleMaxTime < PlayManager.Instance.cs_Player.f_invincibleTime)
					f_invincibleMaxTime				= PlayManager.Instance.cs_Player.f_invincibleTime;
				ngui_BarSprite.fillAmount	= PlayManager.Instance.cs_Player.f_invincibleTime / f_invincibleMaxTime;
				yield return Coroutine.WaitPause;
			}
			ngui_BarSprite.fillAmount = 0f;
			while(ngui_Widget.alpha > 0f){
				ngui_Widget.alpha -= 4f * Time.deltaTime;
				yield return Coroutine.WaitPause;
			}

			yield return Coroutine.WaitPause;

		}
		b_isActive = false;
		yield break;
	}
}
