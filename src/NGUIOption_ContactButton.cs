/*
 * Forwards a click on this object to OptionManager.V_ContactButton.
 */
using UnityEngine;

public class NGUIOption_ContactButton : MonoBehaviour 
{
    void OnClick()
    {
        OptionManager.Instance.V_ContactButton();
    }
}
