/*
 * Shop button for one card pack. Start uses the inspector-set price, level, amount and text
 * numbers to set the button's look. A click passes the whole component to CardManager, which can
 * then read those values. During a first play, a click also opens the tutorial pop-up on the
 * popUp_Panel object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGUICard_CardPackButton : MonoBehaviour
{
	public ObscuredInt			i_price;
	public ObscuredInt			i_cardLevel;
	public ObscuredInt			i_cardAmount;
	public int					i_packNo;
	public int					i_descriptionNo;
	
	private UISprite			ngui_packSprite;
	private NGUILabel_Localization	cs_packNameLabel;
	private NGUILabel_Localization	cs_DescriptionLabel;
	private NGUILabel_Localization	cs_CoinLabel;

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_packSprite			= transform.FindChild("pack_Background").GetComponent<UISprite>();
		cs_packNameLabel		= transform.FindChild("packName_Label").GetComponent<NGUILabel_Localization>();
		cs_DescriptionLabel		= transform.FindChild("packDescription_Label").GetComponent<NGUILabel_Localization>();
		cs_CoinLabel			= transform.FindChild("coin_Label").GetComponent<NGUILabel_Localization>();
	}

	private void Start()
	{
		// The background sprite name is built from level and amount, e.g. level 2 and amount 5
		// give CardPack_Background_2_5, so a sprite with that name must exist.
		ngui_packSprite.spriteName	= "CardPack_Background_" + i_cardLevel + "_" + i_cardAmount;

		cs_packNameLabel.V_SetTextNo(i_packNo);
		cs_DescriptionLabel.V_SetTextNo(i_descriptionNo);
		cs_CoinLabel.V_SetText("x " + i_price);
	}

	public void OnClick()
	{
		CardManager.Instance.V_CardPackButton(this);

		if (TitleManager.b_firstPlay)
		{
			Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
		}
	}
	#endregion
	//--------------------------------------------------------------------
}
