/*
 * Wraps a UILabel to show text looked up in DataManager.XNL_TextNodeList by text number and key
 * number, skipping ECommonText.Blank. When b_changeFont is set, it also swaps the bitmap font to
 * the Korean, Vietnamese or fallback font. If i_fontSizeArray has entries, it takes the size from
 * there. The one-argument V_SetText always uses key 0 and OptionManager.S_Language. The
 * three-argument form takes any language, which the language picker uses to preview a pending
 * choice.
 */
using UnityEngine;

public class NGUIOption_Label : MonoBehaviour 
{
	public bool         	b_changeFont;
	public int				i_textNo;
	public int				i_textKeyNo;
	public int[]			i_fontSizeArray;

	/// <summary>
	/// Assigned in Awake; V_SetText and color use it, so they need this component awake first.
	/// </summary>
	UILabel                	ngui_Label;

	void Awake()
	{
        ngui_Label          = GetComponent<UILabel>();
	}

    void Start()
    {
        V_SetText(i_textNo, i_textKeyNo, OptionManager.S_Language);
    }

    public void V_SetText(int i_textNo)
    {
        // Blank leaves the current text, font and size unchanged.
        if (i_textNo != (int)ECommonText.Blank)
        {
			string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_textNo, "KEYNO", 0, OptionManager.S_Language);
			
			ngui_Label.text = s_text;
			
			if (b_changeFont)
			{
				if (OptionManager.S_Language == "Korean") {
					ngui_Label.bitmapFont = NGUILabel_Localization.F_Korean;
					
					// An empty size array keeps the label's existing font size.
					if (i_fontSizeArray.Length != 0) {
						ngui_Label.fontSize = i_fontSizeArray [(int)CLanguageFont.KoreanIndex];
					}
				} else if (OptionManager.S_Language == "Vietnamese") {
					ngui_Label.bitmapFont = NGUILabel_Localization.F_Vietnamese;
					
					if (i_fontSizeArray.Length != 0) {
						ngui_Label.fontSize = i_fontSizeArray [(int)CLanguageFont.VietnameseIndex];
					}
				} else {
					ngui_Label.bitmapFont = NGUILabel_Localization.F_Other;
					
					if (i_fontSizeArray.Length != 0) {
						ngui_Label.fontSize = i_fontSizeArray [(int)CLanguageFont.VietnameseIndex];
					}
				}
			}
        }
    }


	public void V_SetText(int i_textNo ,int i_textKeyNo, string s_language)
	{
		if (i_textNo != (int)ECommonText.Blank)
		{
			string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_textNo, "KEYNO", i_textKeyNo, s_language);

			ngui_Label.text = s_text;

			if (b_changeFont)
			{
				if (s_language == "Korean") {
					ngui_Label.bitmapFont = NGUILabel_Localization.F_Korean;

					if (i_fontSizeArray.Length != 0) {
						ngui_Label.fontSize = i_fontSizeArray [(int)CLanguageFont.KoreanIndex];
					}
				} else if (s_language == "Vietnamese") {
					ngui_Label.bitmapFont = NGUILabel_Localization.F_Vietnamese;

					if (i_fontSizeArray.Length != 0) {
						ngui_Label.fontSize = i_fontSizeArray [(int)CLanguageFont.VietnameseIndex];
					}
				} else {
					ngui_Label.bitmapFont = NGUILabel_Localization.F_Other;

					if (i_fontSizeArray.Length != 0) {
						ngui_Label.fontSize = i_fontSizeArray [(int)CLanguageFont.VietnameseIndex];
					}
				}
			}
		}
	}

	/// <summary>
	/// Passes the colour through to the wrapped UILabel, so toggle buttons can tint the text.
	/// </summary>
	public Color color
	{
		set 
		{
			ngui_Label.color = value;
		}

		get
		{			
			return ngui_Label.color ;
		}
	}
}
