/*
 * Spins the object about z at f_rotSpeed degrees per second, in a direction picked at random in
 * Start. The angle builds up in f_rotation and is applied on each fixed step.
 */
using UnityEngine;

public class Obj_Rotate : MonoBehaviour
{
    public float        f_rotSpeed      =   0f;        // 회전속도

    private float        f_rotation      =   0f;
    private int          i_dir           =   1;         // 회전방향


    void Start()
    {
        // 50% 확률로 정방향 / 역방향 회전
        float   f_rand      =   Random.Range(0f, 100f);
        if (50f < f_rand)  this.i_dir     =   1;        // 정방향
        else                this.i_dir     =   -1;       // 역방향
    }

    void FixedUpdate()
    {
        // 지정한 방향대로 회전
        this.f_rotation     +=  f_rotSpeed * i_dir * Time.fixedDeltaTime;

        // Keeps the angle from growing upward; for example, 179 + 2 = 181 becomes -179.
        if (180f < this.f_rotation)
            this.f_rotation =   this.f_rotation - 360;

        // 회전시키기
        transform.rotation = Quaternion.Euler(0, 0, this.f_rotation);
    }
}
