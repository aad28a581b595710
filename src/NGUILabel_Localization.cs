/*
 * Wraps an NGUI UILabel to show localized text. It looks up strings in DataManager's text node
 * list by number, key number and OptionManager.S_Language, expands inline markers into line breaks
 * and color tags, and switches the bitmap font to match the language. Fonts are loaded from
 * Resources on first use and cached in static fields that every instance shares. Start applies a
 * per-language font size from i_fontSizeArray and shows i_textNo; the public setters replace the
 * text later. alpha and color pass straight through to the label.
 */
using UnityEngine;

public class NGUILabel_Localization : MonoBehaviour {
	/// <summary>
	/// When false, V_SetTextNo and V_SetText keep the label's own font, but the skill and quest
	/// description setters always swap the font.
	/// </summary>
	public bool b_changeFont = true;
	public int i_textNo;
	public int i_textKeyNo;
	/// <summary>
	/// Index 0 is the Korean size; with three entries, index 1 serves English, Japanese and
	/// Vietnamese and index 2 the rest. With any other length, every non-Korean language reads
	/// index 1.
	/// </summary>
	public int[] i_fontSizeArray;
	UILabel ngui_Label;
	
	/* Font Resource */
	static UIFont f_KoreanFont;
	static UIFont f_EnglishFont;
	static UIFont f_VietnameseFont;
	static UIFont f_OtherFont;
	
	/// <summary>
	/// Loaded from Resources on first read and reused afterward; if the load returns null, the next
	/// read tries again.
	/// </summary>
	public static UIFont F_Korean
	{
		get{
			if(f_KoreanFont == null)
			{
				f_KoreanFont = Resources.Load<UIFont>(Lib.Dir.s_koreanFont);
			}
			
			return f_KoreanFont;
		}
	}
	
	public static UIFont F_English
	{
		get{
			if(f_EnglishFont == null)
			{
				f_EnglishFont = Resources.Load<UIFont>(Lib.Dir.s_englishFont);
			}
			
			return f_EnglishFont;
		}
	}
	
	public static UIFont F_Vietnamese
	{
		get{
			if(f_VietnameseFont == null)
			{
				f_VietnameseFont = Resources.Load<UIFont>(Lib.Dir.s_vietnameseFont);
			}
			
			return f_VietnameseFont;
		}
	}
	
	public static UIFont F_Other
	{
		get{		
			if(f_OtherFont == null)
			{
				f_OtherFont = Resources.Load<UIFont>(Lib.Dir.s_otherFont);
			}
			
			return f_OtherFont;
		}
	}
	
	// Use this for initialization
	void Awake () {
		ngui_Label = GetComponent<UILabel>();
	}

	void Start () {
		// An empty array leaves the label's own font size untouched.
		if (i_fontSizeArray.Length != 0) 
		{
			if (OptionManager.S_Language == "Korean") 
			{ // Korean
				ngui_Label.fontSize = i_fontSizeArray[0]; // Default Font Size
			} 
			else if(i_fontSizeArray.Length == 3) 
			{
				if(OptionManager.S_Language == "English" ||
				   OptionManager.S_Language == "Japanese" ||
				   OptionManager.S_Language == "Vietnamese")
				{ // English, Japanese, Vietnamese
					ngui_Label.fontSize = i_fontSizeArray [1];
				}
				else
				{ // Other
					ngui_Label.fontSize = i_fontSizeArray [2];
				}
			} 
			else 
			{
				ngui_Label.fontSize = i_fontSizeArray [1];
			}
		}

		// Runs after the size is set; a zero i_textNo leaves whatever text the label already has.
		V_SetTextNo (i_textNo, i_textKeyNo);
	}

	public void V_SetSkillDescription (int i_skillNo, float f_skillValue, string s_floatPoint, float f_skillMaxValue, float f_skillMinValue)
	{
		// Skill descriptions always use key number 1.
		string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_skillNo, "KEYNO", 1, OptionManager.S_Language);
		// The %d value is expanded before S_ReplaceChar, so color tags from both steps end up in
		// the final string.
		s_text = S_ReplaceSkillValue (s_text, f_skillValue.ToString (s_floatPoint), f_skillMaxValue, f_skillMinValue);
		s_text = S_ReplaceChar (s_text);
		
		ngui_Label.bitmapFont = F_Font ();
		ngui_Label.text = s_text;
	}
	
	public void V_SetSkillNameNValue (int i_textNo, string s_valueText)
	{
		if (i_textNo != 0) {
			// This lookup passes no key number, unlike the other setters.
			string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_textNo, OptionManager.S_Language);
			s_text = s_text + " " + s_valueText;
			s_text = S_ReplaceChar (s_text);
			
			ngui_Label.bitmapFont = F_Font ();
			ngui_Label.text = s_text;
		}
	}
	
	public void V_SetQuestDescription (int i_textNo, string s_progressText)
	{
		if (i_textNo != 0) {
			string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_textNo, "KEYNO", 1, OptionManager.S_Language);
			s_text = s_text + " " + s_progressText;
			s_text = S_ReplaceChar (s_text);
			
			ngui_Label.bitmapFont = F_Font ();
			ngui_Label.text = s_text;
		}
	}
	
	public void V_SetTextNo (int i_textNo, int i_textKeyNo)
	{
		if (i_textNo != 0) {
			string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_textNo, "KEYNO", i_textKeyNo, OptionManager.S_Language);
			s_text = S_ReplaceChar (s_text);
			
			if (b_changeFont) {
				ngui_Label.bitmapFont = F_Font ();
			}
			
			ngui_Label.text = s_text;
		}
	}
	
	public void V_SetTextNo (int i_textNo)
	{
		if (i_textNo != 0) {
			// The single-argument overload always reads key number 0.
			string s_text = Util.Other.S_FindText (DataManager.XNL_TextNodeList, "NO", i_textNo, "KEYNO", 0, OptionManager.S_Language);
			s_text = S_ReplaceChar (s_text);
			
			if (b_changeFont) {
				ngui_Label.bitmapFont = F_Font ();
			}
			
			ngui_Label.text = s_text;
		}
	}
	
	public void V_SetText (string s_text)
	{
		s_text = S_ReplaceChar (s_text);
		
		if (b_changeFont) {
			ngui_Label.bitmapFont = F_Font ();
		}
		
		ngui_Label.text = s_text;
	}

	public void V_EmptyText ()
	{
		ngui_Label.text = string.Empty;
	}
	
	/// <summary>
	/// %n becomes a line break, %r red and %b black as NGUI color codes. For example, "Hit %rten%b
	/// times" becomes "Hit [FF0000]ten[000000] times".
	/// </summary>
	string S_ReplaceChar (string s_text)
	{
		s_text = s_text.Replace ("%n", "\n");
		s_text = s_text.Replace ("%r", "[FF0000]");
		s_text = s_text.Replace ("%b", "[000000]");
		
		return s_text;
	}

	/// <summary>
	/// Tints the label white and prefixes [FFFFFF] so untagged text stays white. Each %d becomes
	/// the red value, a gray subscript range, then white again. For example, value "12.5" with min
	/// 10 and max 20 turns "Heal %d" into "[FFFFFF]Heal
	/// [FF0000]12.5[808080][sub](10-20)[/sub][FFFFFF]".
	/// </summary>
	string S_ReplaceSkillValue (string s_text, string s_skillValue, float f_skillMaxValue, float f_skillMinValue)
	{
		ngui_Label.color = Color.white;
		s_text = "[FFFFFF]" + s_text;
		s_text = s_text.Replace ("%d", "[FF0000]"+ s_skillValue +"[808080][sub](" + f_skillMinValue +"-"+ f_skillMaxValue +")[/sub][FFFFFF]");
		
		return s_text;
	}
	
	/* Font Function */
	UIFont F_Font ()
	{
		// Japanese, which Start sizes with English, falls through to the Other font here.
		if(OptionManager.S_Language == "Korean") {
			return F_Korean;
		}
		else if(OptionManager.S_Language == "English") {
			return F_English;
		}
		else if(OptionManager.S_Language == "Vietnamese") {
			return F_Vietnamese;
		}
		else {
			return F_Other;
		}
	}
	
	public float alpha
	{
		get{
			return ngui_Label.alpha;
		}
		set{
			ngui_Label.alpha = value;
		}
	}

	public Color color
	{
		get{
			return ngui_Label.color;
		}
		set{
			ngui_Label.color = value;
		}
	}
}
