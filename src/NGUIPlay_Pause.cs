/*
 * Pause menu panel. Fading in sets the global pause flag and enables the collider, and fading out
 * clears both and then destroys the panel. Child buttons call V_Button with an index: 0 opens the
 * guide, 1 asks for confirmation before returning to the title screen, and 2 resumes. The menu
 * also closes itself if the player disappears while it is open.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_Pause : MonoBehaviour
{
	public bool				b_fadeEffect;
	private UIWidget		ngui_Widget;
	private Collider		c_Collider;
	private bool 			b_isActive;
		
	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Widget	= GetComponent<UIWidget>();
		c_Collider	= GetComponent<Collider>();
	}

	private void Start()
	{
		if (b_fadeEffect)
		{
			ngui_Widget.alpha = 0.0f;
		}

		StartCoroutine(IE_FadeEffect(true));
	}

	private void Update()
	{
		// b_isActive is cleared as soon as the fade-out starts, so only one fade-out coroutine is
		// started here.
		if (b_isActive && !PlayManager.Instance.cs_Player)
		{
			StartCoroutine(IE_FadeEffect(false));
		}
	}
	#endregion
	//--------------------------------------------------------------------
	#region Button
	public void V_Button(int i_buttonIndex)
	{
		if (b_isActive)
		{
			switch(i_buttonIndex)
			{
				case 0:
					Util.CreateNGUI.CS_GuidePopUp(GameObject.Find("popUp_Panel"));
				break;
				case 1:
					EventDelegate ed_Event = new EventDelegate(this,"V_ToTitle");
					Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"),50020,ed_Event);
				break;
				case 2:
					StartCoroutine(IE_FadeEffect(false));
				break;

				default :
					Debug.Log("Wrong Index");
				break;
			}
		}
	}
	#endregion
	//--------------------------------------------------------------------
	#region SceneManager
	private void V_ToTitle()
	{
		// The pause flag is static, so it is cleared before loading the title scene to keep it
		// from carrying over.
		PlayManager.b_isPause = false;
		PlayManager.Instance.V_LoadScene(Lib.Scn.i_00Title);
	}
	#endregion
	//--------------------------------------------------------------------
	#region Coroutine
	public IEnumerator IE_FadeEffect(bool b_isIn)
	{
		if (b_isIn)
		{
			b_isActive			= true;
			c_Collider.enabled	= true;
			PlayManager.b_isPause		= true;
			
			while(ngui_Widget.alpha < 1.0f && b_isActive)
			{
				ngui_Widget.alpha += 5.0f * Time.deltaTime;
				yield return 0;
			}

			yield break;
		}
		
		b_isActive			= false;
		c_Collider.enabled 	= false;
		PlayManager.b_isPause		= false;

		while(ngui_Widget.alpha > 0.0f && !b_isActive)
		{
			ngui_Widget.alpha -= 5.0f * Time.deltaTime;
			yield return 0;
		}

		Destroy(this.gameObject);
	}
	#endregion
}
