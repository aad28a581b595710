/*
 * On-screen joystick. Start places it 170 units in from the bottom-left or bottom-right corner,
 * depending on the joystick option, or fades it in for option 2. Input code moves the knob with
 * V_SetJoystickPos and pulls it back with V_RecoilJoystickPos. V_Move turns the knob's offset into
 * a direction and speed for the snake head. The joystick fades out and destroys itself when the
 * player is gone or, under option 2, when it is no longer active.
 */
using UnityEngine;
using System.Collections;

public class NGUIPlay_Joystick : MonoBehaviour
{
	public bool			b_isActive;
	private UIWidget	ngui_Widget;
	private GameObject  go_JoystickPoint;
    private Vector2     v2_TargetDir;
    private float           f_speed;

	//--------------------------------------------------------------------
	#region MonoBehaviour
	private void Awake()
	{
		ngui_Widget = GetComponent<UIWidget>();
		go_JoystickPoint = transform.FindChild("joystick_Point").gameObject;
	}

	private void Start()
	{
		if (OptionManager.I_Joystick == 0)
		{
			// The viewport corner is converted into the parent's local space, so the 170 offset is
			// in the same units as localPosition.
			Vector2 v2_joystickPos	= transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(Vector2.zero));
			v2_joystickPos.x += 170.0f;
			v2_joystickPos.y += 170.0f;
			transform.localPosition = new Vector3(v2_joystickPos.x,v2_joystickPos.y,0.0f);
		}
		else if (OptionManager.I_Joystick == 1)
		{
			Vector2 v2_joystickPos = transform.parent.InverseTransformPoint(NGUITools.FindCameraForLayer(5).ViewportToWorldPoint(new Vector2(1.0f,0.0f)));
			v2_joystickPos.x -= 170.0f;
			v2_joystickPos.y += 170.0f;
			transform.localPosition = new Vector3(v2_joystickPos.x,v2_joystickPos.y,0.0f);
		}
		else
		{
			StartCoroutine(IE_Appear());
		}
	}

	private void FixedUpdate()
	{
		if (!PlayManager.Instance.cs_Player || ((OptionManager.I_Joystick == 2) && !b_isActive))
		{
			if (ngui_Widget.alpha > 0.0f)
			{
				ngui_Widget.alpha -= 5.0f * Time.fixedDeltaTime;
				V_RecoilJoystickPos(1.0f);
			}
			else
			{
				Destroy(this.gameObject);
			}
		}
	}
	#endregion
	//--------------------------------------------------------------------
	#region PoolInput
	public void V_SetJoystickPos(Vector2 v2_TouchPos)
	{
		go_JoystickPoint.transform.position = NGUITools.FindCameraForLayer(5).ScreenToWorldPoint(v2_TouchPos);
		// The knob is placed at the touch, then its local offset is clamped, e.g. a touch 300
		// units away with a maximum of 100 ends up 100 units away in the same direction.
		go_JoystickPoint.transform.localPosition = Vector2.ClampMagnitude(go_JoystickPoint.transform.localPosition,Lib.Bal.f_joystickMaxDistance);
	}

	public void V_RecoilJoystickPos(float f_recoilSpeed)
    {
		go_JoystickPoint.transform.position = Vector2.MoveTowards(go_JoystickPoint.transform.position,transform.position,f_recoilSpeed * Time.deltaTime);
    }
	#endregion
	//--------------------------------------------------------------------
	#region Move
	public void V_Move(Snake_Body_Head cs_Head)
	{
		float f_Distance	= (Vector2.Distance(go_JoystickPoint.transform.localPosition,Vector2.zero));

		// Offsets of 0.1 or less act as a dead zone and leave the head's direction and speed
		// unchanged.
		if (f_Distance > 0.1f)
		{
			// Clamping to length 1 only shortens longer vectors, so an offset shorter than 1 keeps
			// its length.
			v2_TargetDir	= Vector2.ClampMagnitude(go_JoystickPoint.transform.localPosition,1);
			f_speed			= f_Distance * Lib.Bal.f_joystickSensitivity;
			
			cs_Head.V_DirectionNSpeed(v2_TargetDir,f_speed);
		}
	}
	#endregion
	//--------------------------------------------------------------------
	#region Coroutine

	public IEnumerator IE_Appear()
	{
		ngui_Widget.alpha = 0.0f;
		GetComponent<BoxCollider>().enabled = false;

		while (ngui_Widget.alpha < 1.0f)
		{
			ngui_Widget.alpha += 2.0f * Time.deltaTime;
			yield return 0;
		}
	}

	public IEnumerator IE_Disappear()
	{
		while (ngui_Widget.alpha > 0.0f)
		{
			ngui_Widget.alpha -= Time.fixedDeltaTime;
			V_RecoilJoystickPos(Lib.Bal.f_joystickRecoilSpeed);
			yield return Coroutine.FixedUpdate;
		}
		
		Destroy(this.gameObject);
	}
	#endregion
}
