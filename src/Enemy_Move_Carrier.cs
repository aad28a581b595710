/*
 * Spawn sequence for a pawn-spawning enemy. After the shared fade-in it starts random circular
 * turning and a pawn factory. The factory first spawns a fixed number of pawns, then keeps
 * spawning while the live count stays under a cap. Each pawn receives the carrier's mutant flag
 * and a reference back to it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Move_Carrier : Enemy_Move
{
    /// <summary>
    /// Compared against the cap in IE_InstantiatePawn. This class only reads it.
    /// </summary>
    [HideInInspector] public int i_pawnCnt;

    IEnumerator Start()
    {
        V_SpeedLevelCheck(Lib.Bal.f_easyCarrier, Lib.Bal.f_normalCarrier, Lib.Bal.f_hardCarrier);

        Collider2D c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        SpriteRenderer[] sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        Color c_Color = sr_Renderers[0].color;

        if (SceneManager.GetActiveScene().buildIndex == Lib.Scn.i_02Play)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > Lib.Bal.f_hardCarrierTime)
            {
                b_isMut = true;
                c_Color.r = 0.76f;
                c_Color.g = 0.05f;
                c_Color.b = 0.13f;
            }

            c_Color.a = 0f;
        }

        while (c_Color.a < 1f)
        {
            c_Color.a += Time.deltaTime * Lib.Bal.f_enemyFadeSpeed;
            foreach (SpriteRenderer sr_Renderer in sr_Renderers)
                sr_Renderer.color = c_Color;
            yield return Coroutine.WaitPause;
        }

        b_isActive = true;
        c2d_Collider.enabled = true;

        // b_isMut is already decided by this point, so every pawn inherits the correct mutant
        // state.
        StartCoroutine(IE_InstantiatePawn());
        StartCoroutine(IE_CircularMove(1.5f, 3f));
        yield break;
    }

    IEnumerator IE_InstantiatePawn()
    {
        GameObject go_Pawn = Resources.Load<GameObject>(Lib.Dir.s_carrierPawn);

        // The initial pawns appear 0.5 s apart. Because the count is a float, the loop runs
        // ceil(count) times.
        for (int i = 0; i < Lib.Bal.f_carrierPawnFirstCnt; i++)
        {
            GameObject go_PawnClone = Instantiate(go_Pawn);
            Enemy_Move_CarrierPawn cs_PawnClone = go_PawnClone.GetComponent<Enemy_Move_CarrierPawn>();

            cs_PawnClone.b_isMut = b_isMut;
            cs_PawnClone.cs_Carrier = this;

            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.5f));
        }

        // Each pass spawns a pawn first and only then waits. It waits until the live count drops
        // below the cap, then waits the regeneration time before the next spawn.
        while (true)
        {
            GameObject go_PawnClone = Instantiate(go_Pawn);
            Enemy_Move_CarrierPawn cs_PawnClone = go_PawnClone.GetComponent<Enemy_Move_CarrierPawn>();

            cs_PawnClone.b_isMut = b_isMut;
            cs_PawnClone.cs_Carrier = this;

            yield return new WaitUntil(() => i_pawnCnt < Lib.Bal.f_carrierPawnCnt);
            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(Lib.Bal.f_carrierPawnRegenerateTime));
        }
    }
}
