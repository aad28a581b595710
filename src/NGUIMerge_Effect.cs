/*
 * Plays the merge animation over two source cards. Start lowers the music and places the OK button
 * by whether a result card exists. It then fades the panel in, gives cs_CardArray to the two card
 * widgets and starts IE_StartCardEffects. That coroutine plays tween group 0 forward and back,
 * shows both backs, plays group 1, then passes cs_ResultCard to the effect container and hides the
 * source cards. OK works only after V_ShowOKButton has begun fading it in; it restores the music
 * and fades out, and the fade-out destroys the panel.
 */
using UnityEngine;
using System.Collections;

public class NGUIMerge_Effect : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PublicField
  public Snake_Card[] cs_CardArray;
  public Snake_Card cs_ResultCard;

  //////////PrivateField
  private bool b_isActive;

  //===========================Component==================================//
  private UIWidget ngui_Widget,
                   ngui_OkWidget;
  private NGUI_Card[] cs_NGUICardArray = new NGUI_Card[2];
  private NGUIMerge_Effect_CardEffectContainer cs_EffectContainer;
  private NGUIMerge_Effect_ResultInfoContainer cs_InfoContainer;
  private UIPlayTween ngui_PlayTween;

  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    ngui_Widget = GetComponent<UIWidget>();
    ngui_OkWidget = transform.FindChild("ok_Button").GetComponent<UIWidget>();
    cs_NGUICardArray[0] = transform.FindChild("cardPack_Container/card1_Widget").
                            GetComponent<NGUI_Card>();
    cs_NGUICardArray[1] = transform.FindChild("cardPack_Container/card2_Widget").
                            GetComponent<NGUI_Card>();
    cs_EffectContainer = transform.FindChild("cardPack_Container/cardEffect_Container").
                            GetComponent<NGUIMerge_Effect_CardEffectContainer>();
    cs_InfoContainer = transform.FindChild("resultInfo_Container").
                            GetComponent<NGUIMerge_Effect_ResultInfoContainer>();
    ngui_PlayTween = GetComponent<UIPlayTween>();
  }

  //cs_CardArray를 NGUI_Card에 할당 및 이펙트들을 실행시키는 함수를 실행
  private void Start()
  {
    AudioManager.Instance.V_ChangeBGMVolume(0.1f);

    //얻을 수 있는 카드가 있다면
    if(cs_ResultCard != null)
    {
      // With a result card OK sits right at (375, -150); without one it sits centred lower at (0,
      // -260).
      ngui_OkWidget.transform.localPosition = new Vector2(375, -150);
    }
    else
    {
      ngui_OkWidget.transform.localPosition = new Vector2(0, -260);
    }

    ngui_OkWidget.alpha = 0;
    ngui_Widget.alpha = 0;
    StartCoroutine(IE_FadeEffect(true));

    for(int i = 0; i < cs_NGUICardArray.Length; i++)
    {
      cs_NGUICardArray[i].CS_Card = cs_CardArray[i];
    }
    StartCoroutine(IE_StartCardEffects());
  }

  public void V_OKButton()
  {
    // Ignored while fading out or before the OK button starts to appear.
    if(b_isActive && ngui_OkWidget.alpha > 0)
    {
      AudioManager.Instance.V_ChangeBGMVolume(Lib.Aud.f_bgm);
      StartCoroutine(IE_FadeEffect(false));
    }
  }

  //정보창을 보여줌
  public void V_ShowDescription(Snake_Card cs_Card)
  {
    cs_InfoContainer.V_ShowDescription(cs_Card);
  }

  //각종 이펙트들을 실행시켜줌
  private IEnumerator IE_StartCardEffects()
  {
    yield return Coroutine.HalfSecond;
    AudioManager.Instance.V_PlayClip(AudioManager.E_Index.cardMergeEffect, Lib.Aud.f_mergeCardFlick);
    // UIPlayTween plays only tweens in the set group, so it is set before each Play.
    ngui_PlayTween.tweenGroup = 0;
    ngui_PlayTween.Play(true);

    yield return Coroutine.TenthASecond;
    yield return Coroutine.TenthASecond;
    for(int i = 0; i < cs_NGUICardArray.Length; i++)
    {
      // The backs are set after group 0 plays forward and before it plays in reverse.
      cs_NGUICardArray[i].V_ShowBack();
    }
    ngui_PlayTween.tweenGroup = 0;
    ngui_PlayTween.Play(false);

    yield return Coroutine.TenthASecond;
    yield return Coroutine.TenthASecond;
    ngui_PlayTween.tweenGroup = 1;
    ngui_PlayTween.Play(true);

    for(int i = 0; i < 3; i++)
    {
      yield return Coroutine.TenthASecond;
    }

    AudioManager.Instance.V_PlayClip(AudioManager.E_Index.cardMergeOpen, Lib.Aud.f_mergeCardSlide);
    yield return Coroutine.TenthASecond;

    // cs_ResultCard is passed even when null.
    cs_EffectContainer.V_Effect(cs_ResultCard);

    for(int i = 0; i < cs_NGUICardArray.Length; i++)
    {
      cs_NGUICardArray[i].V_Hide();
    }
  }

  //페이드 인, 아웃이펙트 보여주기
  private IEnumerator IE_FadeEffect(bool b_isIn)
  {
    if(b_isIn)
    {
      b_isActive = true;
      // Checking b_isActive each frame lets a fade-out started during the fade-in end this loop.
      while(ngui_Widget.alpha < 1 && b_isActive)
      {
        ngui_Widget.alpha += 5 * Time.deltaTime;
        yield return 0;
      }
    }
    else
    {
      b_isActive = false;
      while(ngui_Widget.alpha > 0 && (b_isActive == false))
      {
        ngui_Widget.alpha -= 5 * Time.deltaTime;
        yield return 0;
      }
      // The fade-out ends by destroying the panel.
      Destroy(this.gameObject);
    }
  } 

  public void V_ShowOKButton(float f_waitTime)
  {
    StartCoroutine(IE_FadeInOKButton(f_waitTime));
  }

  private IEnumerator IE_FadeInOKButton(float f_waitTime)
  {
    yield return new WaitForSeconds(f_waitTime);

    if(TitleManager.b_firstPlay)
    {
      Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
    }

    while(ngui_OkWidget.alpha < 1)
    {
      // At 1 alpha per second this fade is five times slower than the panel's; the final set
      // clamps the overshoot.
      ngui_OkWidget.alpha += Time.deltaTime;
      yield return 0;
    }
    ngui_OkWidget.alpha = 1;
  }
}
