/*
 * Each physics step, eases this object toward the player's position with z held at -50, skipping
 * the move while paused or with no player.
 */
using UnityEngine;

public class Camera_Control : MonoBehaviour 
{
	public float dampTime = 0.15f;
    /// <summary>
    /// SmoothDamp reads and updates this between calls, so resetting it restarts the easing.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
	
    private Vector3 v3_Target;
	
	private float f_distance;
	private bool b_isMoving;

	void FixedUpdate () 
	{
		this.V_CameraMove();
	}
	
	/// <summary>
	/// 카메라 시점 이동
	/// </summary>
	void V_CameraMove()
	{
		if(PlayManager.Instance.cs_Player && PlayManager.b_isPause == false)
		{
			this.v3_Target = PlayManager.Instance.cs_Player.transform.position;
			this.v3_Target.z = -50.0f;
			
			transform.position = Vector3.SmoothDamp(transform.position, this.v3_Target, ref this.velocity, this.dampTime);
		}
	}
}
