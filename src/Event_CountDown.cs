using UnityEngine;
using System.Collections;

/// <summary>
/// 30-second countdown text drawn on the "Switch" sorting layer, with pause-aware fades.
/// </summary>
public class Event_CountDown : MonoBehaviour 
{	
	private TextMesh tm_Text = null;			// 텍스트 메쉬
	private Color c_Color;						// 색갈 조절
	
	private bool b_isActive = false;
	
	/// <summary>
	/// 1. 초기화
	/// </summary>
	void Awake()
	{
		this.tm_Text = GetComponent<TextMesh>();
		
		MeshRenderer c_EventMeshRenderer = GetComponent<MeshRenderer>();
		c_EventMeshRenderer.sortingLayerName = "Switch";
	}
	
	
	/// <summary>
	/// 카운트 다운
	/// </summary>
	IEnumerator IE_CountDown()
	{
		// The deadline is taken from the game timer, not from real time, so a paused timer also
		// freezes the count.
		float f_endTime = (float)PlayManager.Instance.f_timer + Lib.Bal.f_eventOnTime;
		
		while((float)PlayManager.Instance.f_timer < f_endTime)
		{
			// Rounding shows 30 at the start and 1 during the last half second, and then 0 is set
			// after the loop.
			this.tm_Text.text = Mathf.RoundToInt(f_endTime - (float)PlayManager.Instance.f_timer).ToString();
			
			yield return Coroutine.WaitPause;
		}
		this.tm_Text.text = "0";
	}
	
	
	// ------------------------------------------
	// ** Fade
	// ------------------------------------------
	/// <summary>
	/// 서서히 알파값 1이 될 때까지
	/// </summary>
	public IEnumerator IE_FadeIn()
	{
		// 이미지가 제시간에 등장할 수 있도록..
		StartCoroutine(this.IE_CountDown());
		
		this.b_isActive = true;
		this.c_Color = this.tm_Text.color;
		this.c_Color.a = 0.0f;
		while(this.c_Color.a < 1.0f)
		{
			// 일시정지 중에는 동작하지 않음
			if(PlayManager.b_isPause == false)
			{
				// Fading at fixedDeltaTime per step makes a full fade take about one second of
				// unpaused time.
				this.c_Color.a += Time.fixedDeltaTime;
				this.tm_Text.color = this.c_Color;
			}
			
			yield return Coroutine.FixedUpdate;
		}
	}
	
	/// <summary>
	/// 서서히 알파값 0이 될 때까지
	/// </summary>
	public IEnumerator IE_FadeOut()
	{
		// Only a text that has faded in can fade out; repeated calls do nothing until IE_FadeIn
		// runs again.
		if(this.b_isActive == true)
		{
			this.b_isActive = false;
			this.tm_Text = GetComponent<TextMesh>();
			this.c_Color = this.tm_Text.color;
			this.c_Color.a = 1.0f;
			while(this.c_Color.a > 0.0f)
			{
				// 일시정지 중에는 동작하지 않음
				if(PlayManager.b_isPause == false)
				{
					this.c_Color.a -= Time.fixedDeltaTime;
					this.tm_Text.color = this.c_Color;
				}
				
				yield return Coroutine.FixedUpdate;
			}
		}
	}
}
