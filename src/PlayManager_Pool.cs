/*
 * Pre-builds and recycles instances of the bomb, blast, enemy bullet, enemy missile, enemy-destroy
 * and trail prefabs so gameplay can reuse them instead of instantiating each time. Awake creates a
 * poolContainer object with one storage child per kind and loads the prefabs from Resources. Start
 * then fills each list with inactive copies parented under their storage. Each CS_Pooled method
 * hands out the first inactive instance in its list after placing and activating it, and grows the
 * list by one when all are in use. An instance counts as free exactly when it is inactive in the
 * hierarchy, so whatever deactivates it returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayManager_Pool : MonoBehaviour
{
    [HideInInspector] public GameObject go_poolContainer;
    /// <summary>
    /// Sprites loaded from the object atlas folder; this class only stores them for other
    /// components to read.
    /// </summary>
    [HideInInspector] public Sprite[] s_BombImgArray;

    GameObject go_BombStorage;
    GameObject go_BlastStorage;
    GameObject go_ProjectileStorage;
    GameObject go_DestroyStorage;
    GameObject go_TrailStorage;

    GameObject go_Bomb;
    GameObject go_Blast;
    /// <summary>
    /// Slot 0 holds the bullet prefab and slot 1 the missile prefab; the b_isMissile flag of
    /// CS_PooledProjectile chooses between them.
    /// </summary>
    GameObject[] go_ProjectileArray;
    GameObject go_Destroy;
    GameObject go_Trail;

    /// <summary>
    /// One list per kind; list order is search order, so the earliest free entry is always reused
    /// first.
    /// </summary>
    List<Snake_Bomb> cs_BombList = new List<Snake_Bomb>();
    List<Snake_Blast> cs_BlastList = new List<Snake_Blast>();
    List<Enemy_Projectile> cs_EnemyBulletList = new List<Enemy_Projectile>();
    /// <summary>
    /// Bullets and missiles share one component type and one storage object but are kept in
    /// separate lists, so a request never returns the wrong prefab.
    /// </summary>
    List<Enemy_Projectile> cs_EnemyMissileList = new List<Enemy_Projectile>();
    List<Enemy_Destroy> cs_DestroyList = new List<Enemy_Destroy>();
    List<Obj_Trail> cs_TrailList = new List<Obj_Trail>();

    /// <summary>
    /// Starting size for both bombs and blasts; V_PoolBlasts uses this same count instead of having
    /// its own.
    /// </summary>
    int i_bombAmount = 100;
    int i_projectileAmount = 5;
    int i_destroyAmount = 10;
    int i_trailAmount = 5;

    void Awake()
    {
        go_poolContainer = new GameObject("poolContainer");

        go_BombStorage = new GameObject("bombStorage");
        go_BombStorage.transform.parent = go_poolContainer.transform;

        go_BlastStorage = new GameObject("blastStorage");
        go_BlastStorage.transform.parent = go_poolContainer.transform;

        go_ProjectileStorage = new GameObject("projectileStorage");
        go_ProjectileStorage.transform.parent = go_poolContainer.transform;

        go_DestroyStorage = new GameObject("destroyContainer");
        go_DestroyStorage.transform.parent = go_poolContainer.transform;

        go_TrailStorage = new GameObject("trailStorage");
        go_TrailStorage.transform.parent = go_poolContainer.transform;

        // Loading happens in Awake so the prefabs exist before Start prewarms the pools; a request
        // made before Start still works, because the grow path instantiates on demand.
        s_BombImgArray = Resources.LoadAll<Sprite>(Lib.Dir.s_objectAtlas);
        
        go_Bomb = Resources.Load<GameObject>(Lib.Dir.s_playerBomb);
        go_Blast = Resources.Load<GameObject>(Lib.Dir.s_playerBlast);

        go_ProjectileArray = new GameObject[2];
        go_ProjectileArray[0] = Resources.Load<GameObject>(Lib.Dir.s_bullet);
        go_ProjectileArray[1] = Resources.Load<GameObject>(Lib.Dir.s_missile);

        go_Destroy = Resources.Load<GameObject>(Lib.Dir.s_enemyDestroy);
        go_Trail = Resources.Load<GameObject>(Lib.Dir.s_trail);
    }

    void Start()
    {
        // Prewarm totals: 100 bombs, 100 blasts, 5 bullets, 5 missiles, 10 destroy effects and 5
        // trails.
        V_PoolBombs();
        V_PoolBlasts();
        V_PoolProjectiles();
        V_PoolDestroys();
        V_PoolTrails();
    }

    void V_PoolBombs()
    {
        for (int i = 0; i < i_bombAmount; ++i)
        {
            GameObject go_Bomb_ = Instantiate(go_Bomb);
            go_Bomb_.transform.parent = go_BombStorage.transform;
            // Deactivated right away so the copy counts as free and stays hidden until a CS_Pooled
            // call hands it out.
            go_Bomb_.SetActive(false);
            Snake_Bomb cs_SnakeBomb = go_Bomb_.GetComponent<Snake_Bomb>();
            cs_BombList.Add(cs_SnakeBomb);
        }
    }

    void V_PoolBlasts()
    {
        for (int i = 0; i < i_bombAmount; ++i)
        {
            GameObject go_Blast_ = Instantiate(go_Blast);
            go_Blast_.transform.parent = go_BlastStorage.transform;
            go_Blast_.SetActive(false);
            Snake_Blast cs_SnakeBlast = go_Blast_.GetComponent<Snake_Blast>();
            cs_BlastList.Add(cs_SnakeBlast);
        }
    }

    void V_PoolProjectiles()
    {
        // Two loops fill the bullet and missile lists with five copies each, each from its own
        // prefab.
        for (int i = 0; i < i_projectileAmount; ++i)
        {
            GameObject go_Projectile = Instantiate(go_ProjectileArray[0]);
            go_Projectile.transform.parent = go_ProjectileStorage.transform;
            go_Projectile.SetActive(false);
            Enemy_Projectile cs_EnemyProjectile = go_Projectile.GetComponent<Enemy_Projectile>();
            cs_EnemyBulletList.Add(cs_EnemyProjectile);
        }

        for (int i = 0; i < i_projectileAmount; ++i)
        {
            GameObject go_Projectile = Instantiate(go_ProjectileArray[1]);
            go_Projectile.transform.parent = go_ProjectileStorage.transform;
            go_Projectile.SetActive(false);
            Enemy_Projectile cs_EnemyProjectile = go_Projectile.GetComponent<Enemy_Projectile>();
            cs_EnemyMissileList.Add(cs_EnemyProjectile);
        }
    }

    void V_PoolDestroys()
    {
        for (int i = 0; i < i_destroyAmount; ++i)
        {
            GameObject go_Destroy_ = Instantiate(go_Destroy);
            go_Destroy_.transform.parent = go_DestroyStorage.transform;
            go_Destroy_.SetActive(false);
            Enemy_Destroy cs_EnemyDestroy = go_Destroy_.GetComponent<Enemy_Destroy>();
            cs_DestroyList.Add(cs_EnemyDestroy);
        }
    }

    void V_PoolTrails()
    {
        for (int i = 0; i < i_trailAmount; ++i)
        {
            GameObject go_Trail_ = Instantiate(go_Trail);
            go_Trail_.transform.parent = go_TrailStorage.transform;
            go_Trail_.SetActive(false);
            Obj_Trail cs_ObjTrail = go_Trail_.GetComponent<Obj_Trail>();
            cs_TrailList.Add(cs_ObjTrail);
        }
    }

    /// <summary>
    /// Position and blast radius are set while the bomb is still inactive, so both are already in
    /// place when it is switched on.
    /// </summary>
    public Snake_Bomb CS_PooledBomb(Vector2 v2_Pos, float f_blastRadius)
    {
        for (int i = 0; i < cs_BombList.Count; ++i)
        {
            // activeInHierarchy also depends on the parents; no storage object is deactivated in
            // this class, so here it reduces to the bomb's own active flag.
            if (!cs_BombList[i].gameObject.activeInHierarchy)
            {
                cs_BombList[i].f_blastRadius = f_blastRadius;
                cs_BombList[i].transform.position = v2_Pos;
                cs_BombList[i].gameObject.SetActive(true);

                return cs_BombList[i];
            }
        }

        // With no free bomb, one inactive copy is added to the end of the list. The recursive call
        // finds it on its second scan, since it is then the only inactive entry. Recursion
        // therefore goes one level deep, and the pool grows by one per exhausted request and never
        // shrinks.
        GameObject go_Bomb_ = Instantiate(go_Bomb);
        go_Bomb_.transform.parent = go_BombStorage.transform;
        go_Bomb_.SetActive(false);
        Snake_Bomb cs_SnakeBomb = go_Bomb_.GetComponent<Snake_Bomb>();
        cs_BombList.Add(cs_SnakeBomb);

        return CS_PooledBomb(v2_Pos, f_blastRadius);
    }

    public Snake_Blast CS_PooledExplosion(Vector2 v2_Pos)
    {
        for (int i = 0; i < cs_BlastList.Count; ++i)
        {
            if (!cs_BlastList[i].gameObject.activeInHierarchy)
            {
                cs_BlastList[i].transform.position = v2_Pos;
                cs_BlastList[i].gameObject.SetActive(true);

                return cs_BlastList[i];
            }
        }

        GameObject go_Blast_ = Instantiate(go_Blast);
        go_Blast_.transform.parent = go_BlastStorage.transform;
        go_Blast_.SetActive(false);
        Snake_Blast cs_SnakeBlast = go_Blast_.GetComponent<Snake_Blast>();
        cs_BlastList.Add(cs_SnakeBlast);

        return CS_PooledExplosion(v2_Pos);
    }

    public Enemy_Projectile CS_PooledProjectile(bool b_isMissile, Vector2 v2_Pos, Quaternion q_Rot)
    {
        // The flag picks which list to scan and which prefab to add when that list is exhausted;
        // unlike the other pools, rotation as well as position is applied here.
        if (b_isMissile)
        {
            for (int i = 0; i < cs_EnemyMissileList.Count; ++i)
            {
                if (!cs_EnemyMissileList[i].gameObject.activeInHierarchy)
                {
                    cs_EnemyMissileList[i].transform.position = v2_Pos;
                    cs_EnemyMissileList[i].transform.rotation = q_Rot;
                    cs_EnemyMissileList[i].gameObject.SetActive(true);

                    return cs_EnemyMissileList[i];
                }
            }

            GameObject go_Projectile = Instantiate(go_ProjectileArray[1]);
            go_Projectile.transform.parent = go_ProjectileStorage.transform;
            go_Projectile.SetActive(false);
            Enemy_Projectile cs_EnemyProjectile = go_Projectile.GetComponent<Enemy_Projectile>();
            cs_EnemyMissileList.Add(cs_EnemyProjectile);
        }
        else
        {
            for (int i = 0; i < cs_EnemyBulletList.Count; ++i)
            {
                if (!cs_EnemyBulletList[i].gameObject.activeInHierarchy)
                {
                    cs_EnemyBulletList[i].transform.position = v2_Pos;
                    cs_EnemyBulletList[i].transform.rotation = q_Rot;
                    cs_EnemyBulletList[i].gameObject.SetActive(true);

                    return cs_EnemyBulletList[i];
                }
            }

            GameObject go_Projectile = Instantiate(go_ProjectileArray[0]);
            go_Projectile.transform.parent = go_ProjectileStorage.transform;
            go_Projectile.SetActive(false);
            Enemy_Projectile cs_EnemyProjectile = go_Projectile.GetComponent<Enemy_Projectile>();
            cs_EnemyBulletList.Add(cs_EnemyProjectile);
        }

        // Reached only after one copy has been added to the chosen list, so this repeat call
        // returns that new copy.
        return CS_PooledProjectile(b_isMissile, v2_Pos, q_Rot);
    }

    /// <summary>
    /// Follows the same scan-then-grow pattern as the bomb pool and applies only the position to
    /// the instance.
    /// </summary>
    public Enemy_Destroy CS_PooledDestroy(Vector2 v2_Pos, float f_scale)
    {
        for (int i = 0; i < cs_DestroyList.Count; ++i)
        {
            if (!cs_DestroyList[i].gameObject.activeInHierarchy)
            {
                cs_DestroyList[i].transform.position = v2_Pos;
                cs_DestroyList[i].gameObject.SetActive(true);

                return cs_DestroyList[i];
            }
        }

        GameObject go_Destroy_ = Instantiate(go_Destroy);
        go_Destroy_.transform.parent = go_DestroyStorage.transform;
        go_Destroy_.SetActive(false);
        Enemy_Destroy cs_EnemyDestroy = go_Destroy_.GetComponent<Enemy_Destroy>();
        cs_DestroyList.Add(cs_EnemyDestroy);

        return CS_PooledDestroy(v2_Pos, f_scale);
    }

    /// <summary>
    /// Trails start with five copies, so a sixth simultaneous trail takes the grow path.
    /// </summary>
    public Obj_Trail CS_PooledTrail(Vector2 v2_Pos)
    {
        for (int i = 0; i < cs_TrailList.Count; ++i)
        {
            if (!cs_TrailList[i].gameObject.activeInHierarchy)
            {
                cs_TrailList[i].transform.position = v2_Pos;
                cs_TrailList[i].gameObject.SetActive(true);

                return cs_TrailList[i];
            }
        }

        GameObject go_Trail_ = Instantiate(go_Trail);
        go_Trail_.transform.parent = go_TrailStorage.transform;
        go_Trail_.SetActive(false);
        Obj_Trail cs_ObjTrail = go_Trail_.GetComponent<Obj_Trail>();
        cs_TrailList.Add(cs_ObjTrail);

        return CS_PooledTrail(v2_Pos);
    }
}
