using UnityEngine;
/// <summary>
/// <para>드래그 방식의 조작에 따라 이동 컴포넌트 수정 스크립트</para>
/// </summary>
public class PositionMove
{
	Vector2 v2_InputPos;
	Vector2 v2_Direction;
	float f_speed;
	float f_distance;
	float f_rotation;

	bool b_isMoving;
	/// <summary>
	/// -1 means no finger is being tracked.
	/// </summary>
	int i_fingerID = -1;

    /// <summary>
    /// <para>InputManager에서 사용하는 이동 조작 방식</para>
    /// <para>드래그 형태의 이동을 위해 마우스 버튼이 눌린 시간을 체크하는 스크립트</para>
    /// </summary>
    public void V_MouseInput()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Layer 5 is the UI layer; a press on a UI widget does not start a drag, except on the
			// UI root itself.
			if (UICamera.selectedObject.layer != 5 || UICamera.selectedObject.name == "UI Root")
			{
				b_isMoving = true;
			}
		}

		if (Input.GetMouseButton(0))
		{
			v2_InputPos = Input.mousePosition;
			v2_InputPos = Camera.main.ScreenToWorldPoint(v2_InputPos);
		}

		if (Input.GetMouseButtonUp(0))
		{
			b_isMoving = false;
		}
	}
    /// <summary>
    /// <para>터치 방식 조작에 사용되는 스크립트.</para>
    /// <para>마우스 방식과 작동 방식 동일</para>
    /// </summary>
    public void V_TouchInput()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if (UICamera.selectedObject.layer != 5 || UICamera.selectedObject.name == "UI Root")
					{
						i_fingerID = Input.GetTouch(i).fingerId;
						b_isMoving = true;
					}
				}
				
				// Began and Ended are checked in the same pass, so a touch that starts and ends in
				// one frame stops right away.
				if (Input.GetTouch(i).fingerId == i_fingerID)
				{
					v2_InputPos = Input.GetTouch(i).position;
					v2_InputPos = Camera.main.ScreenToWorldPoint(v2_InputPos);
					
					if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
					{
						i_fingerID = -1;
						b_isMoving = false;
					}
				}
			}
		}
	}
    /// <summary>
    /// <para>사용자로부터 들어온 조작을 바탕으로 캐릭터의 방향과 속도 값 계산</para>
    /// </summary>
    /// <param name="cs_Head">방향과 속도 값 재설정 위치 지표</param>
    public void V_Move(Snake_Body_Head cs_Head)
	{
		if (b_isMoving == true)
		{
			f_distance = Vector2.Distance(cs_Head.transform.position, v2_InputPos);

			// Below 0.1 units the last speed and direction are kept, which stops jitter around the
			// touch point.
			if (f_distance > 0.1f)
			{
				v2_Direction = Vector2.ClampMagnitude((v2_InputPos - (Vector2)cs_Head.transform.position), 1);
				// Speed grows with distance up to 5 units; for example, 2.5 units gives 10.5*0.5 =
				// 5.25.
				f_speed = Lib.Bal.f_touchSpeed * F_Percentage(f_distance, 0, Lib.Bal.f_touchMaxSpeedDistance);
				f_speed = Mathf.Clamp(f_speed, 0, Lib.Bal.f_touchSpeed);

				cs_Head.V_DirectionNSpeed(v2_Direction, f_speed);
			}
		}
		else
		{
			if (f_speed > 0)
			{
				// After release the speed drops by 10 per second, so coming down from full speed
				// takes about 1.05 seconds.
				f_speed -= 10 * Time.fixedDeltaTime;
				f_speed = Mathf.Clamp(f_speed, 0, Lib.Bal.f_touchSpeed);

				cs_Head.V_DirectionNSpeed(v2_Direction, f_speed);
			}
		}
	}

    /// <summary>
    /// <para>마우스 또는 터치 방식에 관계 없이 입력한 거리에 따라 캐릭터 속도 조절</para>
    /// <para>return값 = 주어진 범위에 따른 현 거리 위치 백분율</para>
    /// </summary>
    /// <param name="f_value">현 캐릭터 설정 위치에서 조작에 의해 들어온 거리 수치</param>
    /// <param name="f_min">계산하고 싶은 최소 범위</param>
    /// <param name="f_max">계산하고 싶은 최대 범위</param>
    /// <returns>return값 = 주어진 범위에 따른 현 거리 위치 백분율</returns>
    float F_Percentage(float f_value, float f_min, float f_max)
	{
		float f_range   = f_max - f_min;
		float f_current = f_value - f_min;
		float f_result  = f_current / f_range;

		// The clamp keeps the result between 0 and 1, even when the value falls outside the min to
		// max range.
		f_result = Mathf.Clamp(f_result, 0, 1);

		return f_result;
	}
}
