/*
 * Forwards a click on this object to OptionManager.V_GameCenterButton.
 */
using UnityEngine;

public class NGUIOption_GameCenterButton : MonoBehaviour 
{
    void OnClick()
    {
        OptionManager.Instance.V_GameCenterButton();
    }
}
