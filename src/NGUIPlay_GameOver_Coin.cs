/*
 * Shows the store's coin balance. Given a nonzero amount, it credits that amount to the store
 * inventory, waits if asked, shows a "+amount" label tween, and counts the shown balance up to the
 * new total.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class NGUIPlay_GameOver_Coin : MonoBehaviour {

	NGUILabel_Localization	cs_CoinLabel;
	UILabel			ngui_AddLabel;

	void	Awake(){
		cs_CoinLabel	= transform.FindChild ("coin_Label").GetComponent<NGUILabel_Localization> ();
		ngui_AddLabel	= transform.FindChild ("coin_AddCnt").GetComponent<UILabel> ();
	}
	
	void	Start(){
		ngui_AddLabel.alpha		= 0f;
	}

	public	void	V_SetCoin(int	i_newCoin){
		StartCoroutine(IE_SetCoin(i_newCoin, 0f));
	}

	public	void	V_SetCoin(int	i_newCoin, float f_wait){
		StartCoroutine(IE_SetCoin(i_newCoin, f_wait));
	}

	IEnumerator	IE_SetCoin(int	i_newCoin, float f_wait){
		int	i_trueCoin	= StoreInventory.GetItemBalance("currency_coin");
		cs_CoinLabel.V_SetText(i_trueCoin.ToString());

		if(i_newCoin != 0){
			// The credit happens before any wait or animation, so the label's count-up only
			// catches the display up to the balance.
			StoreInventory.GiveItem("currency_coin", i_newCoin);
			
			if(f_wait != 0){
				yield return new WaitForSeconds(f_wait);
			}

			ngui_AddLabel.text	= "+"+i_newCoin.ToString();
			GetComponent<UIPlayTween>().Play(true);

			float f_visibleCoin = i_trueCoin;
			i_trueCoin += i_newCoin;
			
			while(f_visibleCoin < i_trueCoin){
				// Speed is the remaining gap per second, but never below 25: with 200 left it
				// starts near 200 per second and slows to 25 near the end.
				f_visibleCoin   += Mathf.Clamp((i_trueCoin - f_visibleCoin), 25f, Mathf.Infinity) * Time.deltaTime;
				
				cs_CoinLabel.V_SetText(f_visibleCoin.ToString("f0"));
				yield return 0;
			}
			f_visibleCoin = i_trueCoin;
			cs_CoinLabel.V_SetText(f_visibleCoin.ToString("f0"));
		}
		yield break;
	}

}
