/*
 * Shows the coin count in a label placed near the top-left of the UI camera view; it counts up by
 * one per physics step toward PlayManager's total and snaps straight down if the total falls.
 */
using UnityEngine;

public class NGUIPlay_Coin : MonoBehaviour {
	private int	i_coin;
	UILabel	ngui_Label;

	void	Awake(){
		ngui_Label	= GetComponent<UILabel>();
	}

	void	Start(){
		Vector2 v2_LeftTop	=	NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(new Vector2(0f, 1f));
		v2_LeftTop			=	transform.parent.InverseTransformPoint(v2_LeftTop);
		v2_LeftTop.x					=	-600f;
		v2_LeftTop.y					-=	95f;
		transform.localPosition	=	v2_LeftTop;
	}

	void	FixedUpdate () {
		if(i_coin < (int)PlayManager.Instance.i_coins){
			i_coin++;
			ngui_Label.text = "COIN: "+i_coin;

		}else if(i_coin > (int)PlayManager.Instance.i_coins){
			i_coin = (int)PlayManager.Instance.i_coins;
			ngui_Label.text = "COIN: "+i_coin;
		}
	}
}
