/*
 * Keeps an arrow on the screen edge pointing at an event object while that object is off screen.
 * Start runs as a coroutine: each frame it maps the event into viewport space, fades the arrow in
 * or out, clamps the point to the view border, and places and rotates the indicator there. Once
 * the event is gone or inactive, or the player is missing, it fades out and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_Indicator : MonoBehaviour {
	UISprite	ngui_ArrowSprite;
	UISprite	ngui_BackgroundSprite;
	bool		b_isVisible;
	public Event_General	cs_Event;


	void	Awake(){
		ngui_ArrowSprite	= transform.FindChild("arrow_Sprite").GetComponent<UISprite>();
		ngui_BackgroundSprite	= transform.FindChild("arrow_Background").GetComponent<UISprite>();
	}

	IEnumerator Start () {
		ngui_ArrowSprite.alpha		= 0f;
		ngui_BackgroundSprite.alpha	= 0f;

		Vector2	v2_Center = new Vector2(0.5f, 0.5f);
		Vector2	v2_TargetPos		= Camera.main.WorldToViewportPoint(cs_Event.transform.position);

		Vector2	v2_LookPos			= Vector2.zero;
		Vector2	v2_dir				= (((Vector2)transform.localPosition - v2_LookPos)).normalized;
		float 	f_rotation			= Mathf.Atan2(v2_dir.y, v2_dir.x) * Mathf.Rad2Deg + 90;


		while(cs_Event != null && cs_Event.b_isActive && PlayManager.Instance.cs_Player){
			v2_TargetPos		= Camera.main.WorldToViewportPoint(cs_Event.transform.position);
			
			// After centring, the visible area spans -0.5 to 0.5 on each axis.
			v2_TargetPos		-=	v2_Center;
			
			V_IndicatorAppearance(v2_TargetPos);
			
			// Scales x by the same fraction y overshoots by, keeping the point on its line from
			// the centre: (0.4, 1.0) becomes (0.2, 1.0), and y is clamped to 0.5 below.
			if(v2_TargetPos.y > 0.5f || v2_TargetPos.y < (-0.5f)){
				v2_TargetPos.x	-=	v2_TargetPos.x * Mathf.Abs((v2_TargetPos.y - Mathf.Clamp(v2_TargetPos.y, -0.5f, 0.5f)) / v2_TargetPos.y);
			}
			
			if(v2_TargetPos.x > 0.5f || v2_TargetPos.x < (-0.5f)){
				v2_TargetPos.y	-= v2_TargetPos.y * Mathf.Abs((v2_TargetPos.x - Mathf.Clamp(v2_TargetPos.x, -0.5f, 0.5f)) / v2_TargetPos.x);
			}
			
			v2_TargetPos.x	= Mathf.Clamp(v2_TargetPos.x, -0.5f, 0.5f);
			v2_TargetPos.y	= Mathf.Clamp(v2_TargetPos.y, -0.5f, 0.5f);
			
			v2_TargetPos	+=	v2_Center;
			v2_TargetPos		= NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(v2_TargetPos);
			v2_TargetPos		= transform.parent.InverseTransformPoint(v2_TargetPos);
			transform.localPosition	= v2_TargetPos;
			
			v2_LookPos			= Vector2.zero;
			v2_dir				= (((Vector2)transform.localPosition - v2_LookPos)).normalized;
			f_rotation			= Mathf.Atan2(v2_dir.y, v2_dir.x) * Mathf.Rad2Deg + 90;
			
			transform.rotation	= Quaternion.Euler(0f, 0f, f_rotation);
			ngui_BackgroundSprite.transform.rotation	= Quaternion.Euler(0f, 0f, f_rotation);
			// Resets the arrow sprite's angles so that only the container and the background keep
			// the rotation.
			ngui_ArrowSprite.transform.eulerAngles		= Vector2.zero;

			yield return 0;
		}
		
		while(ngui_ArrowSprite.alpha > 0f){
			ngui_ArrowSprite.alpha 		-=	4f * Time.deltaTime;
			ngui_BackgroundSprite.alpha	-=	4f * Time.deltaTime;
			yield return 0;
		}

		Destroy(gameObject);

		yield break;
	}

	void	V_IndicatorAppearance(Vector2	v2_TargetPos){
		// Visibility switches on only when the target is more than 0.6 from the centre, just
		// outside the view, and switches off only when the player comes within 3 units of the
		// event.
		if(b_isVisible == true){
			if(Vector2.Distance(PlayManager.Instance.cs_Player.transform.position, cs_Event.transform.position) < 3f){
				b_isVisible = false;
			}
		}else{
			if(v2_TargetPos.x < -0.6f || v2_TargetPos.x > 0.6f || v2_TargetPos.y < -0.6f || v2_TargetPos.y > 0.6f){
				b_isVisible = true;
			}
		}

		if(b_isVisible == true){
			if(ngui_ArrowSprite.alpha < 1f){
				ngui_ArrowSprite.alpha 		+=	4f * Time.deltaTime;
				ngui_BackgroundSprite.alpha	+=	4f * Time.deltaTime;
			}
		}else{
			if(ngui_ArrowSprite.alpha > 0f){
				ngui_ArrowSprite.alpha 		-=	4f * Time.deltaTime;
				ngui_BackgroundSprite.alpha	-=	4f * Time.deltaTime;
			}

		}
	}



}
