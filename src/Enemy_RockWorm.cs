/*
 * Builds a segmented worm in which each segment follows the delayed path of the one in front of
 * it. The base class keeps a short history of its own positions and exposes the oldest one as
 * v2_TailPos. The head spawns tail segments one after another and regrows them when segments are
 * lost. Each tail moves onto its front body's v2_TailPos every physics step and then records its
 * own history for the segment behind it. A tail whose front body disappears destroys itself, so
 * losing one segment takes down every segment behind it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Coroutine;

public class Enemy_RockWormBody : MonoBehaviour
{
    public int i_tailDistance = 5;
    public Vector2 v2_TailPos;

    /// <summary>
    /// Index 0 holds the newest recorded position and the last index the oldest.
    /// </summary>
    private Vector2[] v2_PositionArray;

    /// <summary>
    /// Must run before V_SetTailPos, which relies on this array. Filling every slot with the
    /// current position keeps new segments on top of their spawn point until movement fills the
    /// history.
    /// </summary>
    public void V_StartPosRecording()
    {
        //Set and start position recording
        v2_PositionArray = new Vector2[i_tailDistance];

        for (int i = 0; i < v2_PositionArray.Length; i++)
        {
            v2_PositionArray[i] = transform.position;
        }

        v2_TailPos = v2_PositionArray[v2_PositionArray.Length - 1];
    }

    public void V_SetTailPos()
    {
        // A new entry is recorded only when the object has moved, so standing still does not use
        // up history; for example, with i_tailDistance 5, v2_TailPos is the position from four
        // moves back.
        if(v2_PositionArray[0] != (Vector2)transform.position)
        {
            for (int i = v2_PositionArray.Length - 1; i > 0; i--)
            {
                v2_PositionArray[i] = v2_PositionArray[i - 1];
            }

            v2_PositionArray[0] = transform.position;
            v2_TailPos = v2_PositionArray[v2_PositionArray.Length - 1];
        }
    }
}

public class Enemy_RockWormBody_Head : Enemy_RockWormBody
{
    private bool b_isMut;

    private GameObject go_TailClone;
    private Enemy_RockWormBody_Tail cs_TailClone;
    public List<Enemy_RockWormBody> cs_BodyList = new List<Enemy_RockWormBody>();

    /// <summary>
    /// The mutation flag is set once here, only in the play scene on Professional after the timer
    /// passes its threshold, and every tail added later copies it.
    /// </summary>
    private void Start()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if(PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardRockWormTime)
            {
                b_isMut = true;
            }
            else
            {
                b_isMut = false;
            }
        }

        V_StartPosRecording();
        StartCoroutine(IE_TailControl());
    }

    private void FixedUpdate()
    {
        if (PlayManager.b_isPause == false)
            V_SetTailPos();
    }
    private IEnumerator IE_TailControl()
    {
        var go_Tail = Resources.Load<GameObject>(Lib.Dir.s_rockWormTail);

        //Initial
        int i = 0;
        // Spawns the starting tails one at a time, 1 second apart in the play scene and 0.5
        // seconds apart elsewhere.
        while (i < Lib.Bal.f_rockWormTailCnt)
        {
            switch (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
            {
                case Lib.Scn.i_02Play:
                    {
                        yield return StartCoroutine(WaitForSecondsInPlay(1f));
                        break;
                    }
                default:
                    {
                        yield return StartCoroutine(WaitForSecondsInPlay(0.5f));
                        break;
                    }
            }

            V_AddTail(go_Tail);
            i++;
        }

        //Growth
        while (true)
        {
            // Regrowth waits until a segment's OnDisable has taken the list below its full size,
            // then waits the regenerate time before adding one.
            yield return new WaitWhile(() => cs_BodyList.Count >= Lib.Bal.f_rockWormTailCnt);
            yield return StartCoroutine(WaitForSecondsInPlay(Lib.Bal.f_rockWormTailRegenerateTime));
            V_AddTail(go_Tail);
        }
    }

    private void V_AddTail(GameObject go_Tail)
    {
        go_TailClone = (GameObject)Instantiate(go_Tail, v2_TailPos, transform.rotation);
        cs_TailClone = go_TailClone.GetComponent<Enemy_RockWormBody_Tail>();
        // A new tail follows the last segment in the list, or the head itself when the list is
        // empty.
        if(cs_BodyList.Count == 0)
        {
            cs_TailClone.cs_FrontBody = this;
        }
        else
        {
            cs_TailClone.cs_FrontBody = cs_BodyList[cs_BodyList.Count - 1];
        }
        // The spawn position is set again from the front body's current tail point, which can
        // differ from v2_TailPos at instantiation for a later segment.
        go_TailClone.transform.position = cs_TailClone.cs_FrontBody.v2_TailPos;
        cs_TailClone.b_isMut = b_isMut;
        cs_TailClone.cs_RockWormHead = this;
        cs_BodyList.Add(cs_TailClone);
    }
}

public class Enemy_RockWormBody_Tail : Enemy_RockWormBody
{
    [HideInInspector]
    public Enemy_RockWormBody_Head cs_RockWormHead;

    [HideInInspector]
    public Enemy_RockWormBody cs_FrontBody;

    private Rigidbody2D r2d_Rigidbody;

    private Vector2 v2_Point;
    private float f_rotation;

    public bool b_isMut;

    bool b_isActive = true;

    /// <summary>
    /// Tails are parented under the enemy storage in the play scene and under an object named
    /// enemyContainer in other scenes.
    /// </summary>
    private void Awake()
    {
        r2d_Rigidbody = GetComponent<Rigidbody2D>();

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            transform.parent = PlayManager.Instance.cs_EnemyManager.go_EnemyStorage.transform;
        }
        else
        {
            transform.parent = GameObject.Find("enemyContainer").transform;
        }
    }

    private IEnumerator Start()
    {
        V_StartPosRecording();

        //Start formation! 
        var c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        var sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        var c_Color = sr_Renderers[0].color;

        //Mutation transparency 
        if (b_isMut)
        {
            c_Color.r = 0.76f;
            c_Color.g = 0.05f;
            c_Color.b = 0.13f;
        }

        c_Color.a = 0f;
        while (c_Color.a < 1f)
        {
            c_Color.a += Time.deltaTime * Lib.Bal.f_enemyFadeSpeed;
            foreach (var sr_Renderer in sr_Renderers)
            {
                sr_Renderer.color = c_Color;
            }
            yield return WaitPause;
        }

        c2d_Collider.enabled = true;

        //Shoot when mutated
        if(b_isMut)
        {
            var cs_Action = gameObject.AddComponent<Enemy_Action>();
            cs_Action.StartCoroutine(cs_Action.IE_ShootBulletTwd(Lib.Bal.f_hardRockWormDistance, 1f, Lib.Bal.f_hardRockWormReloadTime));
        }
    }

    /// <summary>
    /// The check uses Unity's overloaded null, so a destroyed front body ends this segment;
    /// b_isActive keeps the destroy from being requested every frame.
    /// </summary>
    private void Update()
    {
        //Destroy when no target
        if (!cs_FrontBody && b_isActive)
        {
            b_isActive = false;
            GetComponent<Enemy_Control>().V_Destroy();
        }

    }

    private void FixedUpdate()
    {
        if (PlayManager.b_isPause == false)
        {
            if(cs_FrontBody!= null)
            { 
                //Assign position
                r2d_Rigidbody.MovePosition(cs_FrontBody.v2_TailPos);

                //Aquire string
                v2_Point = (transform.position - cs_FrontBody.transform.position);
                // Adding 90 to the angle of the vector from the front body to this segment points
                // this segment's up axis toward the front body.
                f_rotation = Mathf.Atan2(v2_Point.y, v2_Point.x) * Mathf.Rad2Deg + 90f;
                r2d_Rigidbody.rotation = f_rotation;
 
            }

            //Set tail pos on every fixed update
            V_SetTailPos();
            
        }
    }

    /// <summary>
    /// Leaving the head's list frees room for the head's regrowth loop to add a segment.
    /// </summary>
    void OnDisable()
    {
        if(cs_RockWormHead != null)
        {
            cs_RockWormHead.cs_BodyList.Remove(this);
        }
    }
}
