/*
 * Tracks the cards chosen for a merge: two main slots and a row of material slots, each mirrored
 * into a matching NGUI_Card display. V_AssociateCard ignores a card that is already placed.
 * Whichever main slot fills first takes any card, and the other main slot must share its rank.
 * Once both main slots are filled, cards of that rank go to the first free material slot.
 * V_DissociateCard removes a card, shifts later material cards left, and empties the materials
 * once both main slots are empty. Awake must run before Start, which blanks every display.
 */
using UnityEngine;

public class NGUIMerge_SelectPanel : MonoBehaviour 
{
	public Snake_Card cs_Card1;
	public Snake_Card cs_Card2;
	public Snake_Card[] cs_MaterialCardArray;

	private NGUI_Card cs_NGUICard1;
	private NGUI_Card cs_NGUICard2;
	private NGUI_Card[] cs_NGUIMaterialCardArray;

	void Awake()
	{
		// Display slots are found by fixed child paths, and material displays are indexed in
		// hierarchy order to line up with cs_MaterialCardArray indices.
		cs_NGUICard1 = transform.FindChild ("mergeCards_Container/selectedCard1_Button").GetComponent<NGUI_Card> ();
		cs_NGUICard2 = transform.FindChild ("mergeCards_Container/selectedCard2_Button").GetComponent<NGUI_Card> ();

		Transform trs_Container = transform.FindChild ("materialCards_Container");
		cs_NGUIMaterialCardArray = new NGUI_Card[trs_Container.childCount];
		for (int i = 0; i < trs_Container.childCount; i++) {
			cs_NGUIMaterialCardArray [i] = trs_Container.GetChild (i).GetComponent<NGUI_Card> ();
		}

		cs_Card1 = null;
		cs_Card2 = null;
		// Eight material entries; null marks a free slot, and filled entries stay packed at the
		// front because additions take the first null and removals shift left.
		cs_MaterialCardArray = new Snake_Card[8];
	}

	void Start()
	{
		cs_NGUICard1.CS_Card = null;
		cs_NGUICard2.CS_Card = null;
		foreach (NGUI_Card cs_NGUICard in cs_NGUIMaterialCardArray) {
			cs_NGUICard.CS_Card = null;
		}
	}

	/// <summary>
	/// Places the card in the next slot the rules allow; a card that fits nowhere is silently
	/// ignored.
	/// </summary>
	public void V_AssociateCard(Snake_Card cs_Card)
	{
		// 이미 메인 카드 슬롯에 선택된 카드라면 무시
		if (cs_Card1 != null && cs_Card == cs_Card1 || cs_Card2 != null && cs_Card == cs_Card2) {
			return;
		}

		// 이미 재료 카드 슬롯에 선택된 카드라면 무시
		foreach (Snake_Card cs_MaterialCard in cs_MaterialCardArray) {
			if (cs_Card == cs_MaterialCard) {
				return;
			}
		}

		// 메인 카드 슬롯은 동일 등급의 카드만 추가
		if (cs_Card1 == null) {
			if (cs_Card2 == null) {
				cs_Card1 = cs_Card;
				cs_NGUICard1.CS_Card = cs_Card;
			} else {
				// With only slot 2 filled, slot 1 needs an equal rank; because && binds tighter
				// than ||, the next check reads (rank 1 with a different first skill) or rank
				// above 1, so two rank-1 cards with the same first skill are rejected.
				if (cs_Card.i_cardInfoArray [(int)ECardInfo.Rank] == cs_Card2.i_cardInfoArray [(int)ECardInfo.Rank]) {
					// 선택은 기존 재료카드와 다른 스킬을 가진 스킬이나 2등급 이상 카드
					if (cs_Card2.i_cardInfoArray [(int)ECardInfo.Rank] == 1 && cs_Card.i_skillNoArray[0] != cs_Card2.i_skillNoArray[0] || cs_Card2.i_cardInfoArray [(int)ECardInfo.Rank] > 1) {
						cs_Card1  = cs_Card;
						cs_NGUICard1.CS_Card = cs_Card;
					}
				}
			}
			return;
		}
			
		// Slot 1 is filled, so a card of a different rank is dropped; material cards therefore
		// must also match cs_Card1's rank.
		if (cs_Card.i_cardInfoArray [(int)ECardInfo.Rank] == cs_Card1.i_cardInfoArray [(int)ECardInfo.Rank]) {
			if (cs_Card2 == null) {
				if (cs_Card1.i_cardInfoArray [(int)ECardInfo.Rank] == 1 && cs_Card.i_skillNoArray[0] != cs_Card1.i_skillNoArray[0] || cs_Card1.i_cardInfoArray [(int)ECardInfo.Rank] > 1) {
					cs_Card2  = cs_Card;
					cs_NGUICard2.CS_Card = cs_Card;
				}
			} else {
				// Both main slots are full: take the first null material slot, and ignore the card
				// when every slot is taken.
				for (int i = 0; i < cs_MaterialCardArray.Length; i++) {
					if (cs_MaterialCardArray [i] == null) {
						cs_MaterialCardArray [i] = cs_Card;
						cs_NGUIMaterialCardArray [i].CS_Card = cs_Card;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Checks the main slots first, then the materials; a card found nowhere changes nothing, but
	/// the material reset below can still run.
	/// </summary>
	public void V_DissociateCard(Snake_Card cs_Card)
	{
		if (cs_Card1 == cs_Card) {
			cs_Card1 = null;
			cs_NGUICard1.CS_Card = null;
		} else if (cs_Card2 == cs_Card) {
			cs_Card2 = null;
			cs_NGUICard2.CS_Card = null;
		} else {
			for (int i = 0; i < cs_MaterialCardArray.Length; i++) {
				if (cs_MaterialCardArray [i] == cs_Card) {
					V_CleanMaterialArray(i);
					break;
				}
			}
		}

		// 메인카드와 재료카드슬롯 둘다 empty일 경우엔 재료카드슬롯 초기화
		if (cs_Card1 == null && cs_Card2 == null) {
			V_EmptyMaterialArray ();
		}
	}

	// 배열 삭제로 재료카드슬롯에서 카드 삭제시 index 한칸씩 춤
	private void V_CleanMaterialArray(int i_emptyIndex)
	{
		// Example: removing index 2 copies 3→2, 4→3 … 7→6 in both arrays, then nulls the last
		// entry; the displays shift their own contents rather than being re-read from the card
		// array.
		for (int i = i_emptyIndex; i < cs_MaterialCardArray.Length - 1; i++) {
			cs_MaterialCardArray [i] = cs_MaterialCardArray [i + 1];
			cs_NGUIMaterialCardArray[i].CS_Card = cs_NGUIMaterialCardArray [i + 1].CS_Card;
		}
		int i_lastIndex = cs_MaterialCardArray.Length - 1;
		cs_MaterialCardArray [i_lastIndex] = null;
		cs_NGUIMaterialCardArray[i_lastIndex].CS_Card = null;
	}

	public void V_EmptyAllCards()
	{
		// Clears both main slots and every material slot, data and display together.
		cs_Card1 = null;
		cs_NGUICard1.CS_Card = null;
		cs_Card2 = null;
		cs_NGUICard2.CS_Card = null;
		for (int i = 0; i < cs_MaterialCardArray.Length; i++) {
			cs_MaterialCardArray [i] = null;
			cs_NGUIMaterialCardArray [i].CS_Card = null;
		}
	}

	// 재료카드슬롯 초기화
	private void V_EmptyMaterialArray()
	{
		// Unlike V_EmptyAllCards, this leaves the main slots untouched.
		for (int i = 0; i < cs_MaterialCardArray.Length; i++) {
			cs_MaterialCardArray [i] = null;
			cs_NGUIMaterialCardArray [i].CS_Card = null;
		}
	}
}
