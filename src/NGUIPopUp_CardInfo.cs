/*
 * Card detail popup. On Start it fills its info container from cs_Card, which must be assigned
 * before then, and fades in. A click disables the collider, fades out and destroys the object.
 * Both fade loops check b_isActive, so a newer fade in the other direction ends an older one's
 * loop.
 */
using UnityEngine;
using System.Collections;

public class NGUIPopUp_CardInfo : MonoBehaviour {
	public Snake_Card cs_Card;
	NGUI_CardInfoContainer cs_CardInfo;
	UIWidget ngui_Widget;
	Collider c_Collider;
	bool b_isActive;
	
	void Awake ()
	{
		cs_CardInfo = transform.FindChild ("cardInfo_Container").GetComponent<NGUI_CardInfoContainer>();
		ngui_Widget = GetComponent<UIWidget>();
		c_Collider = GetComponent<Collider>();
	}
	
	void Start ()
	{
		cs_CardInfo.V_ShowCardInfo(cs_Card);
		ngui_Widget.alpha = 0f;
		StartCoroutine(IE_FadeEffect(true));
	}

	public void OnClick ()
	{
		StartCoroutine(IE_FadeEffect(false));
	}

	void V_Destroy ()
	{
		Destroy(gameObject);
	}

	public IEnumerator IE_FadeEffect (bool b_isIn)
	{
		if (b_isIn) 
		{
			b_isActive = true;
			c_Collider.enabled = true;
			
			// At 5 alpha per second, a full fade takes about 0.2 s.
			while (ngui_Widget.alpha < 1f && b_isActive)
			{
				ngui_Widget.alpha += 5f * Time.deltaTime;
				yield return 0;
			}
			
			yield break;
		} 
		else 
		{
			b_isActive = false;
			c_Collider.enabled = false;

			while (ngui_Widget.alpha > 0f && !b_isActive) 
			{
				ngui_Widget.alpha -= 5f * Time.deltaTime;
				yield return 0;
			}

			// Destroys the popup even when a new fade-in cut the fade-out short.
			Destroy(gameObject);
			yield break;
		}
	}
}
