/*
 * Plays the click sound, then moves the grandparent NGUIOption_Language one step left or right
 * according to b_isLeft.
 */
using UnityEngine;

public class NGUIOption_Language_ArrowButton : MonoBehaviour 
{
	public bool             b_isLeft;

	NGUIOption_Language     cs_LanguageOption;

	void Awake()
	{
		cs_LanguageOption   = transform.parent.parent.GetComponent<NGUIOption_Language>();
	}

	void OnClick()
	{
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);

        if (b_isLeft)
		{
			cs_LanguageOption.V_LeftArrow();
		}
		else
		{
			cs_LanguageOption.V_RightArrow();
		}
	}
}
