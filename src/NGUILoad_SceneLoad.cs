/*
 * Drives a full-screen cover used between scenes. When a scene starts it fades the cover out; the
 * load methods fade it back in, load the next scene asynchronously and activate it once ready. The
 * static b_isWhite carries the chosen background color into the next scene's instance. The static
 * b_isLoading blocks a second load while one runs and cuts short the opening fade. The bar variant
 * also shows a loading ring and a random tip, and fills the ring before activation.
 */
using UnityEngine;
using System.Collections;

public class NGUILoad_SceneLoad : MonoBehaviour {
	/// <summary>
	/// Static, so the color picked before a load is still set when the next scene's instance runs
	/// Start.
	/// </summary>
	static bool b_isWhite;
	
	static bool b_isLoading;
	AsyncOperation ao_Async;

	// UI Sprite
	UIWidget ngui_Widget; 
	UISprite ngui_BackgroundSprite;
	UISprite ngui_OuterSprite;
	UISprite ngui_InnerSprite;
	
	// NGUILabel_Localization
	NGUILabel_Localization cs_LoadLabel;
	
	void Awake ()
	{
		ngui_Widget = GetComponent<UIWidget> ();
		ngui_BackgroundSprite = transform.FindChild ("sceneLoad_Background").GetComponent<UISprite> ();
		ngui_OuterSprite = transform.FindChild ("loading_Container/outerPart_Sprite").GetComponent<UISprite>();
		ngui_InnerSprite = transform.FindChild ("loading_Container/innerPart_Sprite").GetComponent<UISprite>();
		cs_LoadLabel = transform.FindChild ("loading_Container/tip_Label").GetComponent<NGUILabel_Localization>();
	}
	
	IEnumerator Start ()
	{
		// Clears the flag that the previous scene's load left set, since the static field outlives
		// the scene.
		b_isLoading = false;
		
		if (b_isWhite) {
			ngui_BackgroundSprite.color = Color.white;
		} else {
			ngui_BackgroundSprite.color = new Color (0.2f, 0.2f, 0.2f);
		}
		
		ngui_OuterSprite.alpha = 0f;
		ngui_InnerSprite.alpha = 0f;
		cs_LoadLabel.alpha = 0f;
		ngui_Widget.alpha = 1f;
		
		// A dark cover clears at 10 alpha per second (about 0.1 s) and a white one at 1 per second
		// (about 1 s).
		while (ngui_Widget.alpha > 0f && !b_isLoading) {
			if (!b_isWhite) {
				ngui_Widget.alpha -= 10f * Time.deltaTime;
			} else {
				ngui_Widget.alpha -= 1f * Time.deltaTime;
			}

			yield return 0;
		}

		// Snaps to fully clear, since the last step can leave alpha slightly off zero; a load request
		// that ended the fade keeps its cover.
		if (!b_isLoading) ngui_Widget.alpha = 0f;
		yield break;
	}
	
	public void V_LoadWithBlack (int i_nextSceneIndex)
	{
		// The color and flag change even if a load is already running; only the coroutine checks
		// b_isLoading.
		b_isWhite = false;
		ngui_BackgroundSprite.color = new Color (0.2f, 0.2f, 0.2f);
		StartCoroutine (IE_LoadWithBlack (i_nextSceneIndex));
	}
	
	IEnumerator IE_LoadWithBlack (int i_nextSceneIndex)
	{
		if (!b_isLoading) {
			b_isLoading = true;
			ao_Async = Util.Other.AO_AsyncScene (i_nextSceneIndex);
			while (ngui_Widget.alpha < 1f) {
				ngui_Widget.alpha += 10 * Time.deltaTime;
				yield return 0;
			}
			
			// Unity holds load progress at 0.9 while scene activation is off, so this waits for
			// that point and then releases the scene.
			while(ao_Async.progress < 0.9f)
			{
				yield return 0;
			}
			
			ao_Async.allowSceneActivation = true;
		}

		yield break;
	}
	
	public void V_LoadWithWhite (int i_nextSceneIndex)
	{
		b_isWhite = true;
		ngui_BackgroundSprite.color = Color.white;
		StartCoroutine (IE_LoadWithWhite (i_nextSceneIndex));
	}
	
	IEnumerator IE_LoadWithWhite (int i_nextSceneIndex)
	{
		if (!b_isLoading) {
			b_isLoading = true;
			ao_Async = Util.Other.AO_AsyncScene (i_nextSceneIndex);
			while (ngui_Widget.alpha < 1f) {
				ngui_Widget.alpha += 10 * Time.deltaTime;
				yield return 0;
			}
			
			while(ao_Async.progress < 0.9f)
			{
				yield return 0;
			}
			
			ao_Async.allowSceneActivation = true;
		}
		
		yield break;
	}
	
	public void V_LoadWithBar (int i_nextSceneIndex)
	{
		StartCoroutine (IE_LoadWithBar (i_nextSceneIndex));
	}
	
	IEnumerator IE_LoadWithBar (int i_nextSceneIndex)
	{
		if (!b_isLoading) {
			b_isLoading = true;
			ao_Async = Util.Other.AO_AsyncScene (i_nextSceneIndex);
			ngui_OuterSprite.alpha = 1f;
			ngui_InnerSprite.alpha = 1f;
			ngui_InnerSprite.fillAmount = 0f;
			cs_LoadLabel.alpha = 1f;
			// Random.Range with ints excludes the upper bound, so the tip is one of the text
			// numbers 50100 through 50125.
			cs_LoadLabel.V_SetTextNo(UnityEngine.Random.Range(50100, 50126));
			
			while (ngui_Widget.alpha < 1f) {
				ngui_Widget.alpha += 10 * Time.deltaTime;
				yield return 0;
			}
			
			// Runs once the cover is fully opaque, before the ring starts filling.
			V_MemoryAllocation();
			
			while (ngui_InnerSprite.fillAmount < 1f) {
				// The ring fills at 0.5 per second, taking about two seconds from empty regardless
				// of actual load progress.
				ngui_InnerSprite.fillAmount += 0.5f * Time.deltaTime;
				yield return 0;
			}
			
			while(ao_Async.progress < 0.9f)
			{
				yield return 0;
			}
			
			ao_Async.allowSceneActivation = true;
		}
		
		yield break;
	}
	
	void V_MemoryAllocation()
	{
		// Allocates 1024 byte arrays of 1024 bytes each (about 1 MiB) and drops every reference,
		// leaving it all as garbage.
		object[] obj = new object[1024];
		for (int i = 0; i < 1024; ++i) 
		{
			obj[i] = new byte[1024];
		}
		
		obj = null;
	}
}
