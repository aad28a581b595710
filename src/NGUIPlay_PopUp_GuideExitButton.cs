/*
 * Exit button inside the guide pop-up. A click tells the NGUIPlay_PopUp_Guide on its parent to
 * fade out and destroy itself.
 */
using UnityEngine;

public class NGUIPlay_PopUp_GuideExitButton : MonoBehaviour
{
	private NGUIPlay_PopUp_Guide	cs_Guide;
	
	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		cs_Guide = transform.parent.GetComponent<NGUIPlay_PopUp_Guide>();
	}
	#endregion
	//--------------------------------------------------------------------
	private void OnClick()
	{
		cs_Guide.V_ExitButton();
	}
}
