/*
 * Plays the card-merge reveal animation. Awake finds five child sprites and the NGUIMerge_Effect
 * two levels up. Start hides every sprite, and V_Effect shows the card back and starts four
 * coroutines at once. Those coroutines are not linked to each other: each keeps its place in the
 * sequence only through its own opening waits, so changing one delay moves that step relative to
 * the others. IE_LastEffect then branches on whether a card was passed, asks NGUIMerge_Effect to
 * show the description and OK button, and finishes with IE_SuccessMark.
 */
using UnityEngine;
using System.Collections;

public class NGUIMerge_Effect_CardEffectContainer : MonoBehaviour 
{
	UISprite ngui_LightBehindSprite;
	UISprite ngui_CardBackSprite;
	UISprite ngui_CrackSprite;
	UISprite ngui_LightFrontSprite;
	UISprite ngui_ResultSprite;
	NGUIMerge_Effect cs_Merge;

	/// <summary>
	/// Shake amplitude. It starts at the field default of 0, rises during the first phase of
	/// IE_Shake and decays in the second.
	/// </summary>
	float f_shakeAmount;


	void Awake()
	{
		ngui_LightBehindSprite = transform.FindChild("lightBehind_Sprite").GetComponent<UISprite>();
		ngui_CardBackSprite = transform.FindChild("cardBack_Sprite").GetComponent<UISprite>();
		ngui_CrackSprite = transform.FindChild("cardCrack_Sprite").GetComponent<UISprite>();
		ngui_LightFrontSprite = transform.FindChild("lightFront_Sprite").GetComponent<UISprite>();
		ngui_ResultSprite = transform.FindChild("resultLogo_Sprite").GetComponent<UISprite>();
		cs_Merge = transform.parent.parent.GetComponent<NGUIMerge_Effect>();
	}

	void Start()
	{
		ngui_LightBehindSprite.alpha = 0f;
		ngui_CardBackSprite.alpha = 0f;
		ngui_CrackSprite.alpha = 0f;
		ngui_LightFrontSprite.alpha = 0f;
		ngui_ResultSprite.alpha = 0f;
	}


	public void V_Effect(Snake_Card cs_Card)
	{
		ngui_CardBackSprite.alpha = 1f;
		StartCoroutine(IE_LightEffect(true));
		StartCoroutine(IE_Shake());
		StartCoroutine(IE_Crack());
		StartCoroutine(IE_LastEffect(cs_Card));
	}

	IEnumerator IE_Shake()
	{
		AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeTremble, Lib.Aud.f_mergeTremble);

		for(int i = 0; i < 3; i ++)
		{
			yield return Coroutine.TenthASecond;
		}

		float f_time = 3f;

		Vector2 v2_ShakePos;

		while(f_time > 0f)
		{
			// The same random offset goes to the card back, the crack and both lights, so the four
			// layers move together.
			v2_ShakePos = Random.insideUnitCircle * f_shakeAmount;
			ngui_CardBackSprite.transform.localPosition = v2_ShakePos;
			ngui_CrackSprite.transform.localPosition = v2_ShakePos;
			ngui_LightBehindSprite.transform.localPosition = v2_ShakePos;
			ngui_LightFrontSprite.transform.localPosition = v2_ShakePos;
			// The amplitude grows 7.5 per second up to a cap of 20. Starting from 0, the cap is
			// reached after about 2.67 s of the 3 s phase.
			f_shakeAmount = Mathf.Clamp(f_shakeAmount + 7.5f * Time.deltaTime, 0f, 20f);
			
			f_time -= Time.deltaTime;
			yield return 0;
		}

		// The amplitude decays 10 per second, so from the cap of 20 the shake takes about 2 s to
		// settle. The loop exits once the amplitude is zero or below.
		while(f_shakeAmount > 0f)
		{
			v2_ShakePos = Random.insideUnitCircle * f_shakeAmount;
			ngui_CardBackSprite.transform.localPosition = v2_ShakePos;
			ngui_CrackSprite.transform.localPosition = v2_ShakePos;
			ngui_LightBehindSprite.transform.localPosition = v2_ShakePos;
			ngui_LightFrontSprite.transform.localPosition = v2_ShakePos;
			f_shakeAmount -= 10f * Time.deltaTime;
			yield return 0;
		}
		// Snap every layer back to the origin; otherwise the last random offset would remain.
		ngui_CardBackSprite.transform.localPosition = Vector2.zero;
		ngui_CrackSprite.transform.localPosition = Vector2.zero;
		ngui_LightBehindSprite.transform.localPosition = Vector2.zero;
		ngui_LightFrontSprite.transform.localPosition = Vector2.zero;
		yield break;
	}

	IEnumerator IE_LastEffect(Snake_Card cs_Card)
	{
		yield return Coroutine.ThreeSeconds;

		yield return Coroutine.HalfSecond;
		// The scale is read as a Vector2, so assigning it back through the implicit
		// Vector2-to-Vector3 conversion sets z to 0.
		Vector2 v2_Size = ngui_LightFrontSprite.transform.localScale;

		// Fades the front light in at 2.5 per second, about 0.4 s from 0, while it grows 0.2 per
		// second.
		while(ngui_LightFrontSprite.alpha < 1f)
		{
			ngui_LightFrontSprite.alpha += 2.5f * Time.deltaTime;
			v2_Size.x += 0.2f * Time.deltaTime;
			v2_Size.y += 0.2f * Time.deltaTime;
			ngui_LightFrontSprite.transform.localScale = v2_Size;
			yield return 0;
		}

		// The card back and crack are hidden while the front light is fully opaque, so the swap is
		// covered.
		ngui_CardBackSprite.alpha = 0f;
		ngui_CrackSprite.alpha = 0f;

		yield return Coroutine.HalfSecond;
		yield return Coroutine.QuarterSecond;

		// A null card takes the failure branch; any card takes the success branch.
		if(cs_Card == null)
		{
			
			// Passes 0.5 here, against 2.2 on the success path.
			cs_Merge.V_ShowOKButton(0.5f);

			StartCoroutine(IE_LightEffect(false));
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeDissolve, Lib.Aud.f_mergeDissolve);
			transform.FindChild("failed_Particle").GetComponent<ParticleSystem>().Play();

			// Fades out at 5 per second, about 0.2 s from full, while growing slowly.
			while(ngui_LightFrontSprite.alpha > 0f)
			{
				ngui_LightFrontSprite.alpha -= 5f * Time.deltaTime;
				v2_Size.x += 0.05f * Time.deltaTime;
				v2_Size.y += 0.05f * Time.deltaTime;
				ngui_LightFrontSprite.transform.localScale = v2_Size;
				yield return 0;
			}

			StartCoroutine(IE_SuccessMark(false));

		}
		else
		{
			cs_Merge.V_ShowDescription(cs_Card);

			cs_Merge.V_ShowOKButton(2.2f);

			AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeSuccess, Lib.Aud.f_mergeSuccess);

			ngui_LightFrontSprite.alpha = 0f;
			// On success the front light is reset to a fixed size, flashed in at 10 per second
			// (about 0.1 s), and then faded out at 1 per second (about 1 s).
			v2_Size.x = 1458;
			v2_Size.y = 820;
			ngui_LightFrontSprite.transform.localScale = v2_Size;
			while(ngui_LightFrontSprite.alpha < 1f)
			{
				ngui_LightFrontSprite.alpha += 10f * Time.deltaTime;
				yield return 0;
			}

			// The behind light is hidden at the peak of the flash.
			StartCoroutine(IE_LightEffect(false));

			while(ngui_LightFrontSprite.alpha > 0f)
			{
				ngui_LightFrontSprite.alpha -= 1f * Time.deltaTime;
				yield return 0;
			}

			// After the flash fades there is one more wait before the success mark.
			yield return Coroutine.OneSecond;

			StartCoroutine(IE_SuccessMark(true));


		}
		yield break;
	}

	/// <summary>
	/// When true, the behind light fades in at 3 per second, about 0.33 s, while its scale grows
	/// from 0.75 at 0.75 per second; 0.75 + 0.75 × 0.33 ≈ 1, so the final snap to scale 1 and alpha
	/// 1 barely jumps. When false, the light is hidden at once.
	/// </summary>
	IEnumerator IE_LightEffect(bool b_isVisible)
	{
		if(b_isVisible)
		{
			Vector2 v2_Scale = new Vector2(0.75f, 0.75f);
			ngui_LightBehindSprite.transform.localScale = v2_Scale;
			while(ngui_LightBehindSprite.alpha < 1f)
			{

				ngui_LightBehindSprite.alpha += 3f * Time.deltaTime;
				v2_Scale.x += 0.75f * Time.deltaTime;
				v2_Scale.y += 0.75f * Time.deltaTime;
				ngui_LightBehindSprite.transform.localScale = v2_Scale;
				yield return 0;
			}
			ngui_LightBehindSprite.transform.localScale = Vector2.one;
			ngui_LightBehindSprite.alpha = 1;
		}
		else
		{
			ngui_LightBehindSprite.alpha = 0f;
		}
		yield break;
	}

	/// <summary>
	/// Fades the crack in at 10 per second after two waits, then plays two sound cues, swapping the
	/// crack sprite with each.
	/// </summary>
	IEnumerator IE_Crack()
	{
		yield return Coroutine.OneSecond;
		yield return Coroutine.OneSecond;

		while(ngui_CrackSprite.alpha < 1f)
		{
			ngui_CrackSprite.alpha += 10f * Time.deltaTime;
			yield return 0;
		}

		AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeCrack00, Lib.Aud.f_mergeCrack00);

		yield return Coroutine.HalfSecond;

		AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeCrack01, Lib.Aud.f_mergeCrack01);

		ngui_CrackSprite.spriteName = "cardCrack01_Sprite";

		yield return Coroutine.HalfSecond;

		AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeCrack02, Lib.Aud.f_mergeCrack02);

		ngui_CrackSprite.spriteName = "cardCrack02_Sprite";
		yield break;
	}

	/// <summary>
	/// Success plays the scale and alpha tweens forward, then shortens the alpha tween to 0.3 s and
	/// reverses it to fade the mark out. Failure fades the fail mark in over 0.5 s and leaves it
	/// showing.
	/// </summary>
	IEnumerator IE_SuccessMark(bool b_isSuccess)
	{
		if(b_isSuccess)
		{
			ngui_ResultSprite.spriteName = "success_Sprite";
			TweenScale ngui_TweenScale = ngui_ResultSprite.GetComponent<TweenScale>();
			TweenAlpha ngui_TweenAlpha = ngui_ResultSprite.GetComponent<TweenAlpha>();
			ngui_TweenScale.PlayForward();
			ngui_TweenAlpha.PlayForward();
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_cardGet, Lib.Aud.f_cardGet);

			yield return Coroutine.OneSecond;

			ngui_TweenAlpha.duration = 0.3f;

			ngui_TweenAlpha.PlayReverse();
		}
		else
		{
			ngui_ResultSprite.spriteName = "fail_Sprite";
			TweenAlpha ngui_TweenAlpha = ngui_ResultSprite.GetComponent<TweenAlpha>();
			ngui_TweenAlpha.duration = 0.5f;
			ngui_TweenAlpha.PlayForward();
			AudioManager.Instance.V_PlayClip(Lib.Aud.i_mergeFail, Lib.Aud.f_mergeFail);
		}
		yield break;
	}
}
