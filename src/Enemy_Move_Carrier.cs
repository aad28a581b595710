using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Carrier that wanders slowly and keeps launching escorts; speed is the same on every difficulty.
/// </summary>
public class Enemy_Move_Carrier : Enemy_Move
{
    [HideInInspector] public int i_pawnCnt;

    IEnumerator Start()
    {
        V_SpeedLevelCheck(1f, 1f, 1f);

        Collider2D c2d_Collider = GetComponent<Collider2D>();
        c2d_Collider.enabled = false;

        SpriteRenderer[] sr_Renderers = GetComponentsInChildren<SpriteRenderer>();
        Color c_Color = sr_Renderers[0].color;

        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            if (PlayManager.i_level == LevelDifficulty.Professional && PlayManager.Instance.f_timer > 180f)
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
            c_Color.a += Time.deltaTime * 1f;
            foreach (SpriteRenderer sr_Renderer in sr_Renderers)
                sr_Renderer.color = c_Color;
            yield return Coroutine.WaitPause;
        }

        b_isActive = true;
        c2d_Collider.enabled = true;

        StartCoroutine(IE_InstantiatePawn());
        StartCoroutine(IE_CircularMove(1.5f, 3f));
        yield break;
    }

    /// <summary>
    /// Launches 2 escorts 0.5 seconds apart, then one every 3 seconds while i_pawnCnt stays below
    /// 8.
    /// </summary>
    IEnumerator IE_InstantiatePawn()
    {
        GameObject go_Pawn = Resources.Load<GameObject>("Prefabs/Enemies/Pawns/enemy2D_carrierPawn");

        for (int i = 0; i < 2f; i++)
        {
            GameObject go_PawnClone = Instantiate(go_Pawn);
            Enemy_Move_CarrierPawn cs_PawnClone = go_PawnClone.GetComponent<Enemy_Move_CarrierPawn>();

            cs_PawnClone.b_isMut = b_isMut;
            // Each escort keeps a link to this carrier and inherits its mutated state.
            cs_PawnClone.cs_Carrier = this;

            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(0.5f));
        }

        while (true)
        {
            GameObject go_PawnClone = Instantiate(go_Pawn);
            Enemy_Move_CarrierPawn cs_PawnClone = go_PawnClone.GetComponent<Enemy_Move_CarrierPawn>();

            cs_PawnClone.b_isMut = b_isMut;
            cs_PawnClone.cs_Carrier = this;

            // One escort is spawned before this wait, so the spawn can exceed the cap by one
            // before it blocks.
            yield return new WaitUntil(() => i_pawnCnt < 8f);
            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3f));
        }
    }
}
