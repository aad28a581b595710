/*
 * Plays one card pack's opening and card reveal. Awake caches the tweens, the blurred sprite and
 * the card widget from fixed child paths, and the NGUICard_Effect two levels up. Start sets the
 * pack art and hides the flash and the card. V_PackEffect plays the tweens, and when the card-back
 * tween finishes, V_ShowResult runs a coroutine. That coroutine flashes the blurred sprite,
 * destroys the card back and shows cs_Card; for a container flagged b_isLast it then brings in the
 * buttons and the description.
 */
using UnityEngine;
using System.Collections;


public class NGUICard_Effect_CardPackContainer : MonoBehaviour
{
  //==========================================//
  //                 Field                    //
  //==========================================//
  //////////PublicField
  public Snake_Card cs_Card;
  /// <summary>
  /// Set from outside: only a container with b_isFirst plays a reveal sound, and b_isSingle picks
  /// the single or multiple clip; b_isLast marks the container whose reveal hands control back to
  /// NGUICard_Effect.
  /// </summary>
  public bool b_isSingle,
              b_isLast,
              b_isFirst;

  //////////PrivateField
  private TweenPosition ngui_CardPackTweenPos,
                        ngui_CardBackTweenPos;
  private TweenRotation ngui_CardPackHeadTweenRot;
  private UISprite ngui_CardBlurredSprite;

  private NGUICard_Effect_CardWidget cs_CardWidget;
  private NGUICard_Effect cs_Effect;

  //==========================================//
  //                 Method                   //
  //==========================================//
  private void Awake()
  {
    ngui_CardPackTweenPos = transform.FindChild("cardPack_Container").GetComponent<TweenPosition>();
    ngui_CardPackHeadTweenRot = transform.FindChild("cardPack_Container/cardPackHead_Sprite").
                                  GetComponent<TweenRotation>();
    ngui_CardBackTweenPos = transform.FindChild("cardBack_Sprite").GetComponent<TweenPosition>();
    ngui_CardBlurredSprite = transform.FindChild("cardBlurred_Sprite").GetComponent<UISprite>();
    cs_CardWidget = transform.FindChild("card_Widget").GetComponent<NGUICard_Effect_CardWidget>();
    // Expects the effect controller on the grandparent; any other layout leaves this null for the
    // b_isLast step.
    cs_Effect = transform.parent.parent.GetComponent<NGUICard_Effect>();
  }
  
  private void Start()
  {
    V_SetPackColor();
    ngui_CardBlurredSprite.alpha = 0;
    cs_CardWidget.V_HideCard();
  }

  //각자 맡은 카드팩에 맞는 컬러를 세팅해줌
  public void V_SetPackColor()
  {
    // Level 1 gets the _1 sprites and every other level gets the _2 sprites; it reads the pack
    // selected in CardManager, so one must be selected before Start.
    if(CardManager.Instance.cs_SelectedCardPack.i_cardLevel == 1)
    {
      transform.FindChild("cardPack_Container/cardPackHead_Sprite").GetComponent<UISprite>().
        spriteName = "cardRap_1_Head";
      transform.FindChild("cardPack_Container/cardPackBody_Sprite").GetComponent<UISprite>().
        spriteName = "cardRap_1_Body";
    }
    else
    {
      transform.FindChild("cardPack_Container/cardPackHead_Sprite").GetComponent<UISprite>().
        spriteName = "cardRap_2_Head";
      transform.FindChild("cardPack_Container/cardPackBody_Sprite").GetComponent<UISprite>().
        spriteName = "cardRap_2_Body";
    }
  }

  //카드팩 이펙트 플레이
  public void V_PackEffect()
  {
    // EventDelegate.Set replaces earlier onFinished handlers, so replays don't stack V_ShowResult;
    // the reveal waits for the card-back tween, not the pack tweens.
    EventDelegate.Set(ngui_CardBackTweenPos.onFinished, new EventDelegate.Callback(V_ShowResult));
    ngui_CardBackTweenPos.PlayForward();
    ngui_CardPackTweenPos.PlayForward();
    ngui_CardPackHeadTweenRot.PlayForward();
    // Invoke looks the method up by name, so renaming V_PlayClip silently drops the open sound.
    Invoke("V_PlayClip", 0.8f);
  }

  //카드가 나오는 이펙트
  public void V_ShowResult()
  {
    StartCoroutine(IE_ShowResult());
  }

  //카드가 나오는데 코루틴이라 동기화해서 불러오기 위해
  private IEnumerator IE_ShowResult()
  {
    yield return Coroutine.QuarterSecond;

    Vector2 v2_Size = Vector2.one;
    // At 5 alpha per second the flash rises in about 0.2 s, roughly 12 frames of 0.083 at 60 fps,
    // while the scale grows only about 0.04.
    while(ngui_CardBlurredSprite.alpha < 1)
    {
      ngui_CardBlurredSprite.alpha += 5 * Time.deltaTime;
      v2_Size.x += 0.2f * Time.deltaTime;
      v2_Size.y += 0.2f * Time.deltaTime;
      ngui_CardBlurredSprite.transform.localScale = v2_Size;
      yield return 0;
    }

    yield return Coroutine.HalfSecond;

    //카드팩을 없애줌
    if(ngui_CardBackTweenPos)
    {
      Destroy(ngui_CardBackTweenPos.gameObject);
    }

    if(b_isFirst)
    {
      if(b_isSingle)
      {
        AudioManager.Instance.V_PlayClip(AudioManager.E_Index.cardEffect, Lib.Aud.f_cardGet);
      }
      else
      {
        AudioManager.Instance.V_PlayClip(AudioManager.E_Index.cardMultiple, Lib.Aud.f_cardsGet);
      }
    }
    // The face is set at full flash so the fading blur covers the swap.
    cs_CardWidget.V_ShowFront(cs_Card);
    // v2_Size carries on from the fade-in, so the flash keeps expanding as it fades.
    while(ngui_CardBlurredSprite.alpha > 0)
    {
      ngui_CardBlurredSprite.alpha -= 5 * Time.deltaTime;
      v2_Size.x += 0.2f * Time.deltaTime;
      v2_Size.y += 0.2f * Time.deltaTime;
      ngui_CardBlurredSprite.transform.localScale = v2_Size;
      yield return 0;
    }

    // The last step can overshoot below zero.
    ngui_CardBlurredSprite.alpha = 0;
    if(b_isLast)
    {
      cs_Effect.V_FadeButtons(true);
      cs_Effect.V_Description(cs_Card);
    }
  }

  private void V_PlayClip()
  {
    AudioManager.Instance.V_PlayClip(AudioManager.E_Index.cardPackOpen, Lib.Aud.f_cardWrapOff);
  }
}
