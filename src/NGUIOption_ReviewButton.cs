using UnityEngine;

public class NGUIOption_ReviewButton : MonoBehaviour 
{
    void OnClick()
    {
		OptionManager.Instance.V_ReviewButton();
    }
}
