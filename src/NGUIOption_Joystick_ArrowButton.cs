/*
 * Plays the click sound, then steps the NGUIOption_Joystick on its grandparent left or right
 * according to b_isLeft.
 */
using UnityEngine;

public class NGUIOption_Joystick_ArrowButton : MonoBehaviour 
{
    public bool         b_isLeft;

    NGUIOption_Joystick cs_JoystickOption;

	void Awake()
	{
        cs_JoystickOption   = transform.parent.parent.GetComponent<NGUIOption_Joystick>();
	}

    void OnClick()
    {
        AudioManager.Instance.V_PlayClip(Lib.Aud.i_button, Lib.Aud.f_button);

        if (b_isLeft)
        {
            cs_JoystickOption.V_LeftArrow();
        }
        else
        {
            cs_JoystickOption.V_RightArrow();
        }
    }
}
