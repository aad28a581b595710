/*
 * Forwards a click on this object to OptionManager.V_FacebookButton.
 */
using UnityEngine;

public class NGUIOption_FacebookButton : MonoBehaviour 
{
    void OnClick()
    {
        OptionManager.Instance.V_FacebookButton();
    }
}
