/*
 * Hands a card to the card-info container found under this panel so that container can show its
 * details.
 */
using UnityEngine;

public class NGUISelect_SelectPanel : MonoBehaviour {
	NGUI_CardInfoContainer cs_CardContainer;

	void Awake(){
		cs_CardContainer		= transform.FindChild("cardInfo_Container").GetComponent<NGUI_CardInfoContainer>();
	}

	public void V_ShowInfo(Snake_Card cs_Card){
		cs_CardContainer.V_ShowCardInfo(cs_Card);
	}

}
