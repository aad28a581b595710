/*
 * Finds where OptionManager.S_Language sits in s_languageArray. Arrow presses then step through
 * that array with wrap-around and store the choice in OptionManager.Instance.s_preLanguage, not in
 * S_Language. The label is rendered in the pending language, so it previews that language.
 */
using UnityEngine;

public class NGUIOption_Language : MonoBehaviour 
{
	NGUIOption_Label		cs_LabelControl;
	int						i_languageIndex;

	void Awake()
	{
		cs_LabelControl = transform.FindChild("language_Background/set_Label").GetComponent<NGUIOption_Label>();
	}

	void Start ()
	{
		// If S_Language is not in the array, the index stays at its default of 0.
		for (int i = 0 ; i < OptionManager.s_languageArray.Length ; i++) {
			if (OptionManager.S_Language == OptionManager.s_languageArray[i]) {
				i_languageIndex = i;
				break;
			}
		}

		cs_LabelControl.V_SetText ((int)ECommonText.C_Language, 0, OptionManager.Instance.s_preLanguage);
	}
	public void V_LeftArrow()
	{
		i_languageIndex--;

		if (i_languageIndex < 0) {
			i_languageIndex = OptionManager.s_languageArray.Length - 1;
		}

		OptionManager.Instance.s_preLanguage = OptionManager.s_languageArray[i_languageIndex];

		V_SetSwitch();
	}

	public void V_RightArrow()
	{
		i_languageIndex++;

		if (i_languageIndex > OptionManager.s_languageArray.Length - 1) {
			i_languageIndex = 0;
		}

		OptionManager.Instance.s_preLanguage = OptionManager.s_languageArray[i_languageIndex];

		V_SetSwitch();
	}

	void V_SetSwitch()
	{
		cs_LabelControl.V_SetText ((int)ECommonText.C_Language, 0, OptionManager.Instance.s_preLanguage);
	}
}
