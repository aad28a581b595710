using UnityEngine;

/// <summary>
/// <para>사용자가 설정한 조이스틱 방식에 따라 조작 방식 달라짐</para>
/// <para>고정형, 이동형, 따라오기형 가능</para>
/// </summary>
public class JoystickMove
{
	Vector2 v2_InputPos;
	GameObject go_Joystick;
	NGUIPlay_Joystick cs_Joystick;
	int i_fingerID = -1;

    //< 조이스틱 이동 관리 스크립트는 조이스틱 오브젝트 데이터를 가지고 있음
	GameObject go_JoystickPrefab = Resources.Load<GameObject>(Lib.Dir.s_NGUIJoystick);

    #region 생성자(이동, 고정 조이스틱 설정에 따라 조이스틱 오브젝트 생성)
    /// <summary>
    /// A fixed joystick is created once here; a floating one is created on each press.
    /// </summary>
    public JoystickMove(bool b_isMovable)
	{
		if (!b_isMovable)
		{
			V_CreateJoystick();
		}
	}
    #endregion
    
    #region 터치 표시 위치 수정
    /// <summary>
    /// <para>마우스 방식을 사용했을 때 이동, 고정 조이스틱 방식에 따라 조이스틱 컴포넌트 조절</para>
    /// </summary>
    /// <param name="b_isMovable">조이스틱 방식(이동-true, 고정-false)</param>
    public void V_MouseInput(bool b_isMovable)
	{
		//< 이동형 조이스틱 설정 시
		if (b_isMovable)
		{
			if (Input.GetMouseButtonDown(0))
			{
				//< 조이스틱 오브젝트 생성 조건
				if (UICamera.selectedObject.layer != 5 ||
					UICamera.selectedObject.name == "UI Root")
				{
                    //< 오브젝트 생성
					V_CreateJoystick(Input.mousePosition);
				}
				//< 조이스틱 비활성화 조건
				else if (cs_Joystick)
				{
					cs_Joystick.b_isActive = false;
				}
			}

			if (Input.GetMouseButtonUp(0) && cs_Joystick)
			{
				cs_Joystick.StartCoroutine(cs_Joystick.IE_Disappear());
			}
		}
		//< 고정형 조이스틱일 시
		else
		{
			// Detects a press on the fixed joystick by its instantiated clone name, so a rename of
			// the prefab would break this check.
			if (Input.GetMouseButtonDown(0) && UICamera.selectedObject.name == "joystick_Widget(Clone)")
			{
				cs_Joystick.b_isActive = true;
			}

			if (Input.GetMouseButtonUp(0))
			{
				cs_Joystick.b_isActive = false;
			}
		}
	}
    #endregion

    #region 조이스틱 이동
    /// <summary>
    /// <para>조이스틱과 별개로 조종 가능한 캐릭터의 이동 방식 설정</para>
    /// </summary>
    /// <param name="b_isMovable">조이스틱 방식(이동-true, 고정-false)</param>
    public void V_MouseMove(bool b_isMovable)
	{
		//< 이동형 조이스틱일 시
		if (b_isMovable)
		{
			if (cs_Joystick && cs_Joystick.b_isActive)
			{
				if (Input.GetMouseButton(0))
				{
					cs_Joystick.V_SetJoystickPos(Input.mousePosition);
				}

				cs_Joystick.V_Move(PlayManager.Instance.cs_Player);
			}
		}
		//< 고정형 조이스틱일 시
		else
		{
			if (Input.GetMouseButton(0))
			{
				v2_InputPos = Input.mousePosition;
			}

			if (cs_Joystick.b_isActive)
			{
				cs_Joystick.V_SetJoystickPos(v2_InputPos);
			}
			else
			{
				// When released, the fixed joystick springs back toward center by the given
				// factor.
				cs_Joystick.V_RecoilJoystickPos(Lib.Bal.f_joystickRecoilSpeed);
			}

			cs_Joystick.V_Move(PlayManager.Instance.cs_Player);
		}
	}
    #endregion
    
    #region 터치 표시 위치 수정
    /// <summary>
    /// <para>터치 방식을 사용했을 때 이동, 고정 조이스틱 방식에 따라 조이스틱 컴포넌트 조절</para>
    /// </summary>
    /// <param name="b_isMovable">조이스틱 방식(이동-true, 고정-false)</param>
    public void V_TouchInput(bool b_isMovable)
	{
		//< 이동형 조이스틱일 시
		if (b_isMovable)
		{
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					//< 같은 터치영역 내 여러 입력에 대한 조종 방지
					if (i_fingerID == -1)
					{
						//< 조이스틱 오브젝트 생성 조건
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						{
							if (UICamera.selectedObject.layer != 5 || UICamera.selectedObject.name == "UI Root")
							{
								i_fingerID = Input.GetTouch(i).fingerId;

                                //< 오브젝트 생성
								V_CreateJoystick(Input.GetTouch(i).position);
							}
						}
					}

					//< 생성된 조이스틱 비활성화 조건
					if (Input.GetTouch(i).fingerId == i_fingerID)
					{
						if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
						{
							i_fingerID = -1;
							// The old widget fades out, and the next press creates a new one.
							cs_Joystick.StartCoroutine(cs_Joystick.IE_Disappear());
						}
					}
				}
			}
		}
		//< 고정형 조이스틱일 시
		else
		{
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					// Only a touch that begins on the joystick widget takes control of the fixed
					// joystick.
					if (Input.GetTouch(i).phase == TouchPhase.Began && UICamera.selectedObject.name == "joystick_Widget(Clone)")
					{
						i_fingerID = Input.GetTouch(i).fingerId;
						cs_Joystick.b_isActive = true;
					}

					if (Input.GetTouch(i).fingerId == i_fingerID)
					{
						if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
						{
							i_fingerID = -1;
							cs_Joystick.b_isActive = false;
						}
					}
				}
			}
		}
	}
    #endregion

    #region 조이스틱 이동
    /// <summary>
    /// <para>조이스틱과 별개로 조종 가능한 캐릭터의 이동 방식 설정</para>
    /// </summary>
    /// <param name="b_isMovable">조이스틱 방식(이동-true, 고정-false)</param>
    public void V_TouchMove(bool b_isMovable)
	{
		//< 이동형 조이스틱일 시
		if (b_isMovable)
		{
			if (cs_Joystick && cs_Joystick.b_isActive)
			{
				if (Input.touchCount > 0)
				{
					for (int i = 0; i < Input.touchCount; i++)
					{
						if (Input.GetTouch(i).fingerId == i_fingerID)
						{
							cs_Joystick.V_SetJoystickPos(Input.GetTouch(i).position);
						}
					}
				}

				cs_Joystick.V_Move(PlayManager.Instance.cs_Player);
			}
		}
		//< 고정형 조이스틱일 시
		else
		{
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (Input.GetTouch(i).fingerId == i_fingerID)
					{
						// Keeps the last tracked position, so a finger that stops moving still
						// holds its direction.
						v2_InputPos = Input.GetTouch(i).position;
					}
				}
			}

			if (cs_Joystick.b_isActive)
			{
				cs_Joystick.V_SetJoystickPos(v2_InputPos);
			}
			else
			{
				cs_Joystick.V_RecoilJoystickPos(Lib.Bal.f_joystickRecoilSpeed);
			}

			cs_Joystick.V_Move(PlayManager.Instance.cs_Player);
		}
	}
    #endregion

    #region 조이스틱 오브젝트 생성
    /// <summary>
    /// <para>고정형 조이스틱 오브젝트 생성</para>
    /// </summary>
    void V_CreateJoystick()
	{
		go_Joystick = NGUITools.AddChild(GameObject.Find("game_Panel"), go_JoystickPrefab);
		cs_Joystick = go_Joystick.GetComponent<NGUIPlay_Joystick>();
	}
    /// <summary>
    /// <para>입력 위치에 이동형 조이스틱 오브젝트 생성</para>
    /// </summary>
    /// <param name="v2_Pos">조이스틱 오브젝트 생성 위치</param>
    void V_CreateJoystick(Vector2 v2_Pos)
	{
		if (cs_Joystick)
		{
			// Deactivates the previous floating joystick before a new one replaces the references.
			cs_Joystick.b_isActive = false;
		}

		go_Joystick = NGUITools.AddChild(GameObject.Find("game_Panel"), go_JoystickPrefab);
		// Converts screen coordinates to the world space of the UI camera (layer 5).
		go_Joystick.transform.position = NGUITools.FindCameraForLayer(5).ScreenToWorldPoint(v2_Pos);
		cs_Joystick = go_Joystick.GetComponent<NGUIPlay_Joystick>();
		cs_Joystick.b_isActive = true;
	}
    #endregion
}
