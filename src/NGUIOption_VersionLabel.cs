using UnityEngine;

public class NGUIOption_VersionLabel : MonoBehaviour 
{
	void Start () 
	{
        // Fixed text, not a localized lookup.
        GetComponent<NGUILabel_Localization>().V_SetText("v 1.00.03          (c) 2016. PrilaLix co.");
	}
}
