/*
 * Purchase confirmation popup that fades in on Start and destroys itself once it has faded out.
 * b_isActive gates both buttons and halts a running fade when the opposite fade begins. Yes starts
 * the coin purchase through StoreManager, waits for it to finish, fades out, and opens either a
 * reward popup for coins plus extra or a failure popup. No only fades out.
 */
using UnityEngine;
using System.Collections;

public class NGUIStore_PopUp_ProductPack : MonoBehaviour
{
	UIWidget	            ngui_Widget;
	bool		            b_isActive = false;

	void Awake ()
    {
		ngui_Widget = GetComponent<UIWidget> ();
	}

	void Start ()
    {
		ngui_Widget.alpha = 0f;
		StartCoroutine(IE_FadeEffect(true));
	}

	public void V_YesButton()
	{
		if (b_isActive)
        {
            StoreManager.Instance.V_BuyCoins ();
			StartCoroutine(IE_WaitPurchase ());
		}
	}

	public void V_NoButton()
	{
        if (b_isActive)
        {
            StartCoroutine(IE_FadeEffect(false));
        }
	}

	public IEnumerator IE_FadeEffect(bool b_isIn)
	{
		// 화면에 나타날때
		if (b_isIn) {
			b_isActive = true;
			while( ngui_Widget.alpha < 1f && b_isActive ) {
				// At 5 alpha per second a full fade takes about 0.2 s; at 60 fps each frame adds
				// about 0.083.
				ngui_Widget.alpha += 5f * Time.deltaTime;
				yield return 0;
			}

			yield break;
		}

		// 화면에서 사라질때
		b_isActive = false;
		while (ngui_Widget.alpha > 0f && b_isActive == false) {
			ngui_Widget.alpha -= 5f * Time.deltaTime;
			yield return 0;
		}

		Destroy (gameObject);

		yield break;
	}

	IEnumerator IE_WaitPurchase()
	{
		// Clearing the flag blocks further Yes/No presses while the purchase is pending.
		b_isActive = false;

		yield return new WaitUntil (() => StoreManager.b_isPurchasing == false);

		StartCoroutine (IE_FadeEffect (false));

		if (StoreManager.b_isSuccessfullyPurchased) {
			Util.CreateNGUI.CS_RewardPopUp (GameObject.Find ("popUp_Panel") , (int)ECommonText.B_OkBuyCoin, (int)StoreManager.Instance.cs_SelectedProductPack.i_coinAmount + (int)StoreManager.Instance.cs_SelectedProductPack.i_extraAmount);
		} else {
			Util.CreateNGUI.CS_InfoPopUp (GameObject.Find ("popUp_Panel") , (int)ECommonText.B_PurchaseFailed , null);
		}
	}
}
