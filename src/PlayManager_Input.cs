using UnityEngine;
using Util;
/// <summary>
/// <para>사용자가 설정한 조이스틱 방식에 따라 조작 방식 달라짐</para>
/// <para>고정형, 이동형, 따라오기형 가능</para>
/// </summary>
public class PlayManager_Input : MonoBehaviour
{
	public static bool b_isMovable; //!<이동형 조이스틱이 설정되어 있는 경우 true값
	public static bool b_isLeft;	//!<이동형 조이스틱, 따라오기형 조이스틱이 설정 되어 있고 마지막 조작에 화면 왼쪽에서 터치가 들어온 경우 true값

	JoystickMove cs_Joystick;

	void Awake()
	{
        // Joystick option 2 selects the floating joystick; every other value uses the fixed
        // joystick.
        if (OptionManager.I_Joystick == 2)
            b_isMovable = true;
        else
            b_isMovable = false;
    }
	/// <summary>
	/// Start comes after Awake, so b_isMovable is already set when the joystick is built.
	/// </summary>
	void Start()
	{
		cs_Joystick = new JoystickMove(b_isMovable);
	}
	void Update()
	{
		if (PlayManager.Instance.cs_Player)
		{
			// Input is read every frame, but movement is applied in FixedUpdate.
			cs_Joystick.V_TouchInput(b_isMovable);
		}
	}
	void FixedUpdate()
	{
		if (PlayManager.Instance.cs_Player)
		{
			cs_Joystick.V_TouchMove(b_isMovable);
		}
	}
}
