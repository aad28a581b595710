/*
 * Spawns random pickups and two kinds of coins at random wall-free points within 20 units of the
 * origin for as long as the player exists. Start fills the per-level tables with V_CoinBalance and
 * then launches three independent spawn coroutines. Update moves a shared time-band index forward
 * as the play timer passes 60, 120 and 180 seconds, and the coin coroutines read their spawn
 * chance from that band's row. Each coroutine samples a new point every frame until one is clear
 * of walls, acts on it, and then waits before the next attempt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayManager_Item : MonoBehaviour
{
    [HideInInspector] public GameObject go_ItemContainer;
    [HideInInspector] public List<Item_General> cs_ActiveItemList = new List<Item_General>();

    public GameObject[] go_ItemArray;
    public GameObject[] go_CoinArray;

    /// <summary>
    /// Current time band, 0 to 3; only Update advances it, and it never goes back within a run.
    /// </summary>
    int i_spawnAreaIndex;
    /// <summary>
    /// Timer thresholds in seconds that close bands 0, 1 and 2; band 3 has no upper bound.
    /// </summary>
    float[] f_spawnAreaArray = new float[3];
    /// <summary>
    /// One row per time band (index 0 to 3); column 0 feeds the three-coin chance, column 1 the
    /// nine-coin chance, each scaled by 0.05.
    /// </summary>
    float[][] f_coinInfoArray = new float[4][];

    void Awake()
    {
        go_ItemContainer = new GameObject();
        go_ItemContainer.name = "itemContainer";

        // Every GameObject in the item folder becomes a candidate, and each spawn picks one
        // uniformly, so the folder must not be empty.
        go_ItemArray = Resources.LoadAll<GameObject>(Lib.Dir.s_item);

        // The three-coin spawner uses element 0 and the nine-coin spawner element 1, so this
        // folder needs at least two prefabs.
        go_CoinArray = Resources.LoadAll<GameObject>(Lib.Dir.s_coin);
    }

    void Start()
    {
        // Must run before the coin coroutines read f_coinInfoArray, which is why it precedes the
        // StartCoroutine calls.
        V_CoinBalance();

        StartCoroutine(IE_ItemSpawn());
        StartCoroutine(IE_3CoinSpawn());
        StartCoroutine(IE_9CoinsSpawn());
    }

    void Update()
    {
        // Stops at 3 because f_spawnAreaArray has only three thresholds; index 3 is still a valid
        // row of the four-row coin table.
        if (i_spawnAreaIndex < 3)
        {
            if ((float)PlayManager.Instance.f_timer > f_spawnAreaArray[i_spawnAreaIndex])
            {
                // Moves at most one step per frame: a timer already at 130 seconds moves the index
                // from 0 to 1 on one frame and from 1 to 2 on the next.
                i_spawnAreaIndex++;
            }
        }
    }

    IEnumerator IE_ItemSpawn()
    {
        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3.0f));

        // The loop ends once the player reference is null or destroyed, both of which Unity's bool
        // conversion of an Object reports as false.
        while (PlayManager.Instance.cs_Player)
        {
            // Uniform point in a disc of radius 20 around the world origin.
            Vector2 v2_Pos = Random.insideUnitCircle * 20.0f;

            // Four 1-unit rays (up, down, right, left) on the wall layer must all miss; if any
            // hits, the point is dropped and a new one is tried on the next frame through the
            // yield at the end of the loop.
            if (Physics2D.Raycast(v2_Pos, Vector2.up, 1.0f, Lib.Layer.i_wallLayer).collider == null)
            {
                if (Physics2D.Raycast(v2_Pos, Vector2.down, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                {
                    if (Physics2D.Raycast(v2_Pos, Vector2.right, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                    {
                        if (Physics2D.Raycast(v2_Pos, Vector2.left, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                        {
                            Instantiate(go_ItemArray[Random.Range(0, go_ItemArray.Length)], v2_Pos, Quaternion.identity);
                            // The wait follows only a successful spawn, so rejected points cost
                            // one frame each while accepted ones set the pace.
                            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1.5f, 2.5f));
                        }
                    }
                }
            }

            yield return null;
        }
    }

    IEnumerator IE_3CoinSpawn()
    {
        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(4.0f));

        while (PlayManager.Instance.cs_Player)
        {
            Vector2 v2_Pos = Random.insideUnitCircle * 20.0f;
            // The chance comes from column 0 of the current band: for level 0 in band 0 it is 5 ×
            // 0.05 = 0.25, a one-in-four roll per clear point.
            float f_spawnPercent = f_coinInfoArray[i_spawnAreaIndex][0] * 0.05f;

            if (Physics2D.Raycast(v2_Pos, Vector2.up, 1.0f, Lib.Layer.i_wallLayer).collider == null)
            {
                if (Physics2D.Raycast(v2_Pos, Vector2.down, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                {
                    if (Physics2D.Raycast(v2_Pos, Vector2.right, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                    {
                        if (Physics2D.Raycast(v2_Pos, Vector2.left, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                        {
                            // The wait below runs after every clear point whether or not the roll
                            // succeeds, so a failed roll still uses up a spawn slot.
                            if (Random.Range(0.0f, 1.0f) < f_spawnPercent)
                            {
                                Instantiate(go_CoinArray[0], v2_Pos, Quaternion.identity);
                            }
                            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(2.5f, 3.5f));
                        }
                    }
                }
            }

            yield return null;
        }
    }

    IEnumerator IE_9CoinsSpawn()
    {
        yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(4.0f));

        while (PlayManager.Instance.cs_Player)
        {
            Vector2 v2_Pos = Random.insideUnitCircle * 20.0f;
            // Column 1 holds zero in the early bands of levels 0 and 1, giving a threshold of 0;
            // the roll is never below 0, so no nine-coin drop can happen there.
            float f_spawnPercent = f_coinInfoArray[i_spawnAreaIndex][1] * 0.05f;

            if (Physics2D.Raycast(v2_Pos, Vector2.up, 1.0f, Lib.Layer.i_wallLayer).collider == null)
            {
                if (Physics2D.Raycast(v2_Pos, Vector2.down, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                {
                    if (Physics2D.Raycast(v2_Pos, Vector2.right, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                    {
                        if (Physics2D.Raycast(v2_Pos, Vector2.left, 1.0f, Lib.Layer.i_wallLayer).collider == null)
                        {
                            if (Random.Range(0.0f, 1.0f) < f_spawnPercent)
                            {
                                Instantiate(go_CoinArray[1], v2_Pos, Quaternion.identity);
                            }
                            yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(2.5f, 3.5f));
                        }
                    }
                }
            }

            yield return null;
        }
    }

    void V_CoinBalance()
    {
        // Any level other than 0 or 1 falls through to the last, richest table.
        int i_level = PlayManager.i_level;

        // These thresholds are the same for every level; only the coin chances differ.
        f_spawnAreaArray[0] = 60.0f;
        f_spawnAreaArray[1] = 120.0f;
        f_spawnAreaArray[2] = 180.0f;

        if (i_level == 0)
        {
            f_coinInfoArray[0] = new float[2];
            f_coinInfoArray[0][0] = 5.0f;
            f_coinInfoArray[0][1] = 0.0f;

            f_coinInfoArray[1] = new float[2];
            f_coinInfoArray[1][0] = 6.0f;
            f_coinInfoArray[1][1] = 0.0f;

            f_coinInfoArray[2] = new float[2];
            f_coinInfoArray[2][0] = 6.0f;
            f_coinInfoArray[2][1] = 1.0f;

            f_coinInfoArray[3] = new float[2];
            f_coinInfoArray[3][0] = 6.0f;
            f_coinInfoArray[3][1] = 1.0f;
        }
        else if (i_level == 1)
        {
            f_coinInfoArray[0] = new float[2];
            f_coinInfoArray[0][0] = 6.0f;
            f_coinInfoArray[0][1] = 0.0f;

            f_coinInfoArray[1] = new float[2];
            f_coinInfoArray[1][0] = 6.0f;
            f_coinInfoArray[1][1] = 1.0f;

            f_coinInfoArray[2] = new float[2];
            f_coinInfoArray[2][0] = 7.0f;
            f_coinInfoArray[2][1] = 1.0f;

            f_coinInfoArray[3] = new float[2];
            f_coinInfoArray[3][0] = 7.0f;
            f_coinInfoArray[3][1] = 2.0f;
        }
        else
        {
            // The highest chances: the three-coin roll climbs from 10 × 0.05 = 0.5 in band 0 to 13
            // × 0.05 = 0.65 in band 3, and the nine-coin roll from 0.1 to 0.2.
            f_coinInfoArray[0] = new float[2];
            f_coinInfoArray[0][0] = 10.0f;
            f_coinInfoArray[0][1] = 2.0f;

            f_coinInfoArray[1] = new float[2];
            f_coinInfoArray[1][0] = 11.0f;
            f_coinInfoArray[1][1] = 2.0f;

            f_coinInfoArray[2] = new float[2];
            f_coinInfoArray[2][0] = 12.0f;
            f_coinInfoArray[2][1] = 3.0f;

            f_coinInfoArray[3] = new float[2];
            f_coinInfoArray[3][0] = 13.0f;
            f_coinInfoArray[3][1] = 4.0f;
        }
    }
}
