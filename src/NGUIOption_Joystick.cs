/*
 * Cycles the control scheme between CJoystickType.ButtonMove and Rotate, wrapping at both ends,
 * and writes each change straight to OptionManager.I_Joystick. The arrow buttons call V_LeftArrow
 * and V_RightArrow, and V_SetSwitch then relabels set_Label from the stored setting.
 */
using UnityEngine;

public class NGUIOption_Joystick : MonoBehaviour 
{
    NGUIOption_Label        cs_SetLabel;

    int                     i_joystickIndex;

	void Awake ()
    {
        cs_SetLabel         = transform.FindChild("joystick_Background/set_Label").GetComponent<NGUIOption_Label>();
    }
    void Start()
    {
        // The local index starts from the stored setting, so the arrows step from whatever was
        // saved.
        i_joystickIndex     = OptionManager.I_Joystick;

        V_SetSwitch();
    }

    public void V_LeftArrow()
    {
        i_joystickIndex--;
        // Stepping left past ButtonMove wraps to Rotate, so repeated presses loop.
        if (i_joystickIndex < (int)CJoystickType.ButtonMove)
        {
            i_joystickIndex = (int)CJoystickType.Rotate;
        }

        OptionManager.I_Joystick = i_joystickIndex;

        V_SetSwitch();
    }

    public void V_RightArrow()
    {
        i_joystickIndex++;
        if (i_joystickIndex > (int)CJoystickType.Rotate)
        {
            i_joystickIndex = (int)CJoystickType.ButtonMove;
        }

        OptionManager.I_Joystick = i_joystickIndex;

        V_SetSwitch();
    }

    void V_SetSwitch()
    {
        if (OptionManager.I_Joystick == (int)CJoystickType.ButtonMove)
        {
            cs_SetLabel.V_SetText((int)ECommonText.C_ButtonMove);
        }
        else if (OptionManager.I_Joystick == (int)CJoystickType.JoystickMove)
        {
            cs_SetLabel.V_SetText((int)ECommonText.C_JoystickMove);
        }
        else
        {
            // Any value other than ButtonMove or JoystickMove, including one out of range, shows
            // the Rotate text.
            cs_SetLabel.V_SetText((int)ECommonText.C_Rotate);
        }
    }
}
