/*
 * Runs the card pack opening screen. The panel fades in on Start, and a tap on the packs starts
 * each pack container's effect with its matching card, a tenth of a second apart. The OK and Retry
 * buttons fade in when V_FadeButtons(true) is called. b_effectActive blocks new effects until
 * those buttons have fully appeared, and b_isActive tracks whether the panel is fading in or out.
 * OK fades the panel out and destroys it, and with a single card a result container shows or hides
 * that card's description.
 */
using UnityEngine;
using System.Collections;

public class NGUICard_Effect : MonoBehaviour
{
	public Snake_Card[]					cs_CardArray;
	private bool							b_isActive;
	private bool							b_effectActive;
	private UIWidget						ngui_Widget;
	private UIWidget						ngui_OkWidget;
	private UIWidget 						ngui_RetryWidget;
	private TweenAlpha						ngui_StartTweenAlpha;
	private NGUICard_Effect_CardPackContainer[] cs_CardPackArray;
	private NGUICard_Effect_ResultContainer	cs_Result;

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Widget				= GetComponent<UIWidget>();
		ngui_StartTweenAlpha	= transform.FindChild("effectStart_Label").GetComponent<TweenAlpha>();
		ngui_OkWidget			= transform.FindChild("ok_Button").GetComponent<UIWidget>();
		ngui_RetryWidget		= transform.FindChild("retry_Button").GetComponent<UIWidget>();
		GameObject go_CardPack	= transform.FindChild("cardPacks_Button").gameObject;

		// There is one container per child of cardPacks_Button. The first and last are flagged,
		// and a lone child is also flagged single, so it carries all three flags.
		cs_CardPackArray		= new NGUICard_Effect_CardPackContainer[go_CardPack.transform.childCount];
		for(int i = 0; i < cs_CardPackArray.Length; i++)
		{
			cs_CardPackArray[i] = go_CardPack.transform.GetChild(i).GetComponent<NGUICard_Effect_CardPackContainer>();

			if (i == 0)
			{
				cs_CardPackArray[i].b_isFirst = true;
			}

			if (i == cs_CardPackArray.Length-1)
			{
				cs_CardPackArray[i].b_isLast = true;
			}
		}

		if (cs_CardPackArray.Length == 1)
		{
			cs_CardPackArray[0].b_isSingle = true;
		}
	}

	private void Start()
	{
		// Music is lowered while this screen is open and restored to the library level when OK is
		// pressed.
		AudioManager.Instance.V_ChangeBGMVolume(0.1f);
		ngui_OkWidget.alpha		= 0.0f;
		ngui_RetryWidget.alpha	= 0.0f;
		ngui_Widget.alpha		= 0.0f;

		StartCoroutine(IE_FadeEffect(true));
	}
	#endregion
	//--------------------------------------------------------------------
	#region Button
	public void V_CardPacksButton()
	{
		if (!b_effectActive)
		{
			b_effectActive = true;
			ngui_StartTweenAlpha.PlayForward();
			StartCoroutine(IE_StartCardEffects());
		}
	}

	public void V_Retry()
	{
		if (!b_effectActive)
		{
			b_effectActive = true;
			StartCoroutine(IE_AnotherCardEffects());
		}
	}
	#endregion
	//--------------------------------------------------------------------
	#region Coroutine
	private IEnumerator IE_StartCardEffects()
	{
		// Cards and containers are paired by index, so cs_CardArray must not be longer than the
		// number of pack children.
		for(int i = 0; i < cs_CardArray.Length; i++)
		{
			cs_CardPackArray[i].cs_Card = cs_CardArray[i];
			cs_CardPackArray[i].V_PackEffect();

			yield return Coroutine.TenthASecond;
		}
	}

	private IEnumerator IE_AnotherCardEffects()
	{
		// Hides the description and fades the buttons out before replaying results, so
		// b_effectActive stays set until V_FadeButtons(true) runs again.
		V_Description(null);
		V_FadeButtons(false);

		for(int i = 0; i < cs_CardArray.Length; i++)
		{
			cs_CardPackArray[i].cs_Card = cs_CardArray[i];
			cs_CardPackArray[i].V_ShowResult();
			
			yield return Coroutine.TenthASecond;
		}
	}

	public void V_OKButton()
	{
		// Ignored while the panel is fading out, and until the OK button has started to appear.
		if (b_isActive && ngui_OkWidget.alpha > 0.0f)
		{
			AudioManager.Instance.V_ChangeBGMVolume(Lib.Aud.f_bgm);
			StartCoroutine(IE_FadeEffect(false));
		}
	}

	public void V_RetryButton()
	{
		CardManager.Instance.V_Repick();
	}

	private IEnumerator IE_FadeEffect(bool b_isIn)
	{
		if (b_isIn)
		{
			b_isActive = true;
			// The loop also checks b_isActive, so a fade-out started meanwhile stops this fade-in
			// rather than fighting it. At 5 per second, a full fade takes about 0.2 seconds.
			while(ngui_Widget.alpha < 1.0f && b_isActive)
			{
				ngui_Widget.alpha += 5.0f * Time.deltaTime;
				yield return 0;
			}
			yield break;
		}

		b_isActive = false;
		while(ngui_Widget.alpha > 0.0f && !b_isActive)
		{
			ngui_Widget.alpha -= 5.0f * Time.deltaTime;
			yield return 0;
		}

		Destroy(this.gameObject);
	}

	public void V_FadeButtons(bool b_isIn)
	{
		StartCoroutine(IE_FadeButtons(b_isIn));
	}

	private IEnumerator IE_FadeButtons(bool b_isIn)
	{
		if (b_isIn)
		{
			if (TitleManager.b_firstPlay)
			{
				Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
			}

			while(ngui_OkWidget.alpha < 1.0f || ngui_RetryWidget.alpha < 1.0f)
			{
				ngui_OkWidget.alpha		+= 5.0f * Time.deltaTime;
				ngui_RetryWidget.alpha	+= 5.0f * Time.deltaTime;
				yield return 0;
			}

			// The last step can overshoot past 1, so both alphas are pinned before new effects are
			// allowed again.
			ngui_OkWidget.alpha		= 1.0f;
			ngui_RetryWidget.alpha	= 1.0f;
			b_effectActive			= false;
		}
		else
		{
			while(ngui_OkWidget.alpha > 0.0f || ngui_RetryWidget.alpha > 0.0f)
			{
				ngui_OkWidget.alpha		-= 5.0f * Time.deltaTime;
				ngui_RetryWidget.alpha	-= 5.0f * Time.deltaTime;
				yield return 0;
			}
			
			ngui_OkWidget.alpha = 0.0f;
			ngui_RetryWidget.alpha = 0.0f;
		}
	}

	public void V_Description(Snake_Card cs_Card)
	{
		// Only the single-card layout uses a result container, and it is looked up lazily on first
		// use.
		if (cs_CardArray.Length == 1)
		{
			if (!cs_Result)
			{
				cs_Result = transform.FindChild("result_Container").GetComponent<NGUICard_Effect_ResultContainer>();
			}

			if (cs_Card != null)
			{
				cs_Result.StartCoroutine(cs_Result.IE_ShowDescription(cs_Card));
			}
			else
			{
				cs_Result.V_HideResult();
			}
		}
	}
	#endregion
	//--------------------------------------------------------------------
}
