using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;
/// <summary>
/// <para>1.예상 조작 구간</para>
/// <para>2.예상 밸런스 조율 구간</para>
/// </summary>
public class PlayManager_Enemy : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake as a child of a separate "enemyContainer" root, so both objects carry the
	/// same name.
	/// </summary>
	[HideInInspector]public GameObject go_EnemyStorage;                                      //!<적 투척무기 리스트 컨테이너 오브젝트
	public GameObject[] go_EnemyArray;                                                       //!<적 리스트 컨테이너

	public List<Enemy_Move> cs_ActiveEnemyList = new List<Enemy_Move>();                     //!<활성화된 적 컴포넌트 리스트
	public List<Enemy_Projectile> cs_ActiveProjectileList = new List<Enemy_Projectile>();    //!<활성화된 적 투척무기 노드스크립트

	public float f_spawnTime;																 //!<적 젠 시간
	public int i_spawnAreaIndex;															 //!<현재 적 밸런스 조율 값 상세
	/// <summary>
	/// Play-time thresholds in seconds, ascending; once the timer passes entry k, i_spawnAreaIndex
	/// moves on to k+1.
	/// </summary>
	private float[] f_spawnAreaArray = new float[5];										 //!<현재 적 밸런스 조율 상태 값 배열
	/// <summary>
	/// Six rows of seven weights each, one row per stage; row k is used while i_spawnAreaIndex
	/// equals k, and the last row applies after every threshold has passed.
	/// </summary>
	private float[][] f_balanceGroupArray = new float[6][];                                  //!<적 밸런스 조율 값

	/// <summary>
	/// Awake runs before Start, so the enemy prefabs are loaded before any spawn coroutine indexes
	/// go_EnemyArray.
	/// </summary>
	void Awake()
	{
		//< 적 오브젝트 컨테이너 오브젝트 생성
		GameObject go_EnemyContainer = new GameObject("enemyContainer");
		go_EnemyStorage = new GameObject("enemyContainer");
		go_EnemyStorage.transform.parent = go_EnemyContainer.transform;

		//< 적 오브젝트 로드
		go_EnemyArray = Resources.LoadAll<GameObject>(Lib.Dir.s_enemy);
	}

	/// <summary>
	/// The balance tables are filled before IE_ContinuousEnemySpawn first reads them, and that
	/// coroutine also waits 3 seconds before it does.
	/// </summary>
	void Start () 
	{
		//< 튜토리얼이 아닌 경우에만 진행
		if (!TitleManager.b_firstPlay)
		{
			//< 스테이지 난이도에 따른 초기 생성 적 수 조율
			switch (PlayManager.i_level)
			{
				// The first spawn count depends on difficulty: 3, 5 or 8 enemies.
				case 0:StartCoroutine(IE_FirstEnemySpawn(3));break;
				case 1:StartCoroutine(IE_FirstEnemySpawn(5));break;
				default:StartCoroutine(IE_FirstEnemySpawn(8));break;
			}
		}

        //< 밸런스 조절 함수 호출
        V_Balancing();

		//< 지속적 적 생성 함수 호출
		StartCoroutine(IE_ContinuousEnemySpawn());
	}

	/// <summary>
	/// The index moves up at most one step per frame, so a jump past several thresholds takes
	/// several frames to catch up.
	/// </summary>
	void Update()
	{
		//< 플레이 시간에 따른 등장 적 밸런스 조절
		if (i_spawnAreaIndex < f_spawnAreaArray.Length && PlayManager.Instance.f_timer > f_spawnAreaArray[i_spawnAreaIndex])
		{
			// The bound check in the condition caps the index at 5, the last row of
			// f_balanceGroupArray.
			i_spawnAreaIndex++;
		}
	}
    /// <summary>
    /// <para>3초 이후 자동 적 생성/제로 게임오버가 안 되었을 때</para>
    /// <para>적 중력 범위 안에 위치하지 않도록 위치 밸런스 조정</para>
    /// </summary>
    /// <returns>설정 시간에 따른 지속적인 적 생성</returns>
    IEnumerator IE_ContinuousEnemySpawn()
	{
		// Holds running totals of the weights; a value draw below entry k picks enemy k.
		float[] f_balanceArray = new float[7];  //!<밸런스 조율 지표
		// Bit mask 8704 has layers 9 and 13 set; the rays only detect colliders on those layers.
		int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer;					//!<충돌 체크 레이어
		
        //< 3초 기다린 뒤 생성 시작
		yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(3f));

		
		// The loop ends once the player reference is destroyed or null.
		while (PlayManager.Instance.cs_Player)
		{
			//< 생성 위치, 각도 초기화
			Vector2 v2_Position = Random.insideUnitCircle * 20;
			// Any spot inside a radius-20 circle around the origin may be picked.
			Quaternion q_Rotation = Quaternion.Euler(0, 0, Random.Range(-180f, 180f));

			//< 생성 위치가 적 사이의 중력 영향을 받지 않는 범위일 경우에만 생성
			if(!Physics2D.Raycast(v2_Position, Vector2.up   , 1, i_layerMask).collider &&
			   !Physics2D.Raycast(v2_Position, Vector2.down , 1, i_layerMask).collider &&
			   !Physics2D.Raycast(v2_Position, Vector2.right, 1, i_layerMask).collider &&
			   !Physics2D.Raycast(v2_Position, Vector2.left , 1, i_layerMask).collider)
			{
				//< 현재 시간에 따른 적 생성 밸런스 조율
				f_balanceArray[0] = f_balanceGroupArray[i_spawnAreaIndex][0];
				// Example with row {38,35,25,1,1,0,0}: the totals are {38,73,98,99,100,0,0}.
				for (int i = 1; i < f_balanceArray.Length; i++)
				{
                    //< 생성 확률 수정
					if (f_balanceGroupArray[i_spawnAreaIndex][i] != 0)
					{
						// The weights in each row add up to 100, so the last nonzero total is 100,
						// which covers the whole range of Random.Range(0f,100f).
						f_balanceArray[i] = f_balanceArray[i - 1] + f_balanceGroupArray[i_spawnAreaIndex][i];
					}
					else
					{
						// A zero total can never be greater than f_percentage, so this enemy is
						// never picked.
						f_balanceArray[i] = 0;
					}
				}

				//< 수정된 확률 중 하나를 선정
				float f_percentage = Random.Range(0f, 100f);
				// Draws that match none of the first six totals fall through to index 6.
				int i_enemyIndex = 0;

				//< 선정된 값에 해당하는 몬스터 생성
				if (f_percentage < f_balanceArray[0])
				{
					i_enemyIndex = 0;
				}
				else if (f_percentage < f_balanceArray[1])
				{
					i_enemyIndex = 1;
				}
				else if (f_percentage < f_balanceArray[2])
				{
					i_enemyIndex = 2;
				}
				else if (f_percentage < f_balanceArray[3])
				{
					i_enemyIndex = 3;
				}
				else if (f_percentage < f_balanceArray[4])
				{
					i_enemyIndex = 4;
				}
				else if (f_percentage < f_balanceArray[5])
				{
					i_enemyIndex = 5;
				}
				else
				{
					// Index 6 is chosen for any draw not matched above, so go_EnemyArray needs at
					// least 7 prefabs.
					i_enemyIndex = 6;
				}

				//< 결정된 적 인덱스에 따른 적 생성
				Instantiate(go_EnemyArray[i_enemyIndex], v2_Position, q_Rotation);
                //< 생성 텀
                yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(f_spawnTime));
            }

			// A blocked spot retries on the next frame, with no wait between tries.
			yield return 0;
		}
	}
    /// <summary>
    /// <para>게임 시작 후 1초 뒤에 생성.</para>
    /// <para>같은 방식으로 적 생성/IE_ContinuousEnemySpawn와 다른 생성 방식 사용</para>
    /// </summary>
    /// <returns>설정 수치만큼 초기 적 생성</returns>
    IEnumerator IE_FirstEnemySpawn(int i_enemyCnt)
	{
		// Same layer mask as the continuous spawner.
		int i_layerMask = Lib.Layer.i_subPlayerLayer | Lib.Layer.i_wallLayer; //!<충돌 체크 레이어

		//< 1초 기다린 뒤 생성 시작
		yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));
        //< 설정 수치만큼 적 생성
		for (int i = 0; i < i_enemyCnt; i++)
		{
			//< 생성 위치, 각도 초기화
			Vector2 v2_Position = Random.insideUnitCircle * 20;
			Quaternion q_Rotation = Quaternion.Euler(0, 0, Random.Range(-180f, 180f));

			//< 위치가 적 사이의 중력 영향을 받지 않는 범위일 경우에만 생성
			if(!Physics2D.Raycast(v2_Position, Vector2.up   , 1, i_layerMask).collider &&
			   !Physics2D.Raycast(v2_Position, Vector2.down , 1, i_layerMask).collider &&
			   !Physics2D.Raycast(v2_Position, Vector2.right, 1, i_layerMask).collider &&
			   !Physics2D.Raycast(v2_Position, Vector2.left , 1, i_layerMask).collider)
			{
                //< 처음 세 종류의 적 중 하나 생성
				Instantiate(go_EnemyArray[Random.Range(0, 3)], v2_Position, q_Rotation);
				// Waits 1 second between each opening enemy.
				yield return StartCoroutine(Coroutine.WaitForSecondsInPlay(1f));
			}
			//< 범위 밖일 경우 생성 개수 증가
			else
			{
				// A blocked spot does not count toward the total, so the loop retries until
				// i_enemyCnt enemies have spawned.
				i--;
			}

			// One frame per try keeps repeated blocked spots from stalling a single frame.
			yield return 0;
		}
	}
    /// <summary>
    /// <para>지속적인 적 생성 밸런스 조율 함수</para>
    /// <para>스테이지 난이도에 따른 밸런스</para>
    /// </summary>
    void V_Balancing()
	{

		// Any level other than 0 or 1 uses the hard settings.
		switch (PlayManager.i_level)
		{
            //< 쉬운 모드
			case 0:
				// Seconds between continuous spawns; a lower value spawns enemies more often.
				f_spawnTime = 2;
				f_spawnAreaArray[0] = 60;
				f_spawnAreaArray[1] = 120;
				f_spawnAreaArray[2] = 180;
				f_spawnAreaArray[3] = 240;
				f_spawnAreaArray[4] = 300;

				f_balanceGroupArray[0] = new float[7];
				f_balanceGroupArray[0][0] = 40;   //!<Ghost Balance
				f_balanceGroupArray[0][1] = 35;   //!<Skull Ballance
				f_balanceGroupArray[0][2] = 25;   //!<Wragio Balance
				f_balanceGroupArray[0][3] = 0;    //!<Bamboo Balance
				f_balanceGroupArray[0][4] = 0;    //!<Monkey Balance
				f_balanceGroupArray[0][5] = 0;    //!<Scorpion Balance
				f_balanceGroupArray[0][6] = 0;    //!<Frog Balance

				f_balanceGroupArray[1] = new float[7];
				f_balanceGroupArray[1][0] = 38;   //!<Ghost%
				f_balanceGroupArray[1][1] = 35;   //!<Skull%
				f_balanceGroupArray[1][2] = 25;   //!<Wragio%
				f_balanceGroupArray[1][3] = 1;    //!<Bamboo%
				f_balanceGroupArray[1][4] = 1;    //!<Monkey%
				f_balanceGroupArray[1][5] = 0;    //!<Scorpion%
				f_balanceGroupArray[1][6] = 0;    //!<Frog%

				f_balanceGroupArray[2] = new float[7];
				f_balanceGroupArray[2][0] = 36;   //!<Ghost%
				f_balanceGroupArray[2][1] = 35;   //!<Skull%
				f_balanceGroupArray[2][2] = 25;   //!<Wragio%
				f_balanceGroupArray[2][3] = 2;    //!<Bamboo%
				f_balanceGroupArray[2][4] = 2;    //!<Monkey%
				f_balanceGroupArray[2][5] = 0;    //!<Scorpion%
				f_balanceGroupArray[2][6] = 0;    //!<Frog%

				f_balanceGroupArray[3] = new float[7];
				f_balanceGroupArray[3][0] = 33;   //!<Ghost%
				f_balanceGroupArray[3][1] = 32;   //!<Skull%
				f_balanceGroupArray[3][2] = 25;   //!<Wragio%
				f_balanceGroupArray[3][3] = 3;    //!<Bamboo%
				f_balanceGroupArray[3][4] = 3;    //!<Monkey%
				f_balanceGroupArray[3][5] = 2;    //!<Scorpion%
				f_balanceGroupArray[3][6] = 2;    //!<Frog%

				f_balanceGroupArray[4] = new float[7];
				f_balanceGroupArray[4][0] = 32;   //!<Ghost%
				f_balanceGroupArray[4][1] = 30;   //!<Skull%
				f_balanceGroupArray[4][2] = 25;   //!<Wragio%
				f_balanceGroupArray[4][3] = 4;    //!<Bamboo%
				f_balanceGroupArray[4][4] = 4;    //!<Monkey%
				f_balanceGroupArray[4][5] = 3;    //!<Scorpion%
				f_balanceGroupArray[4][6] = 2;    //!<Frog%

				f_balanceGroupArray[5] = new float[7];
				f_balanceGroupArray[5][0] = 32;   //!<Ghost%
				f_balanceGroupArray[5][1] = 30;   //!<Skull%
				f_balanceGroupArray[5][2] = 25;   //!<Wragio%
				f_balanceGroupArray[5][3] = 4;    //!<Bamboo%
				f_balanceGroupArray[5][4] = 4;    //!<Monkey%
				f_balanceGroupArray[5][5] = 3;    //!<Scorpion%
				f_balanceGroupArray[5][6] = 2;    //!<Frog%
				break;

            //< 보통 모드
			case 1:
				f_spawnTime = 1.7f;
				f_spawnAreaArray[0] = 60;
				f_spawnAreaArray[1] = 120;
				f_spawnAreaArray[2] = 180;
				f_spawnAreaArray[3] = 240;
				f_spawnAreaArray[4] = 300;

				f_balanceGroupArray[0] = new float[7];
				f_balanceGroupArray[0][0] = 40;   //!<Ghost Balance
				f_balanceGroupArray[0][1] = 35;   //!<Skull Ballance
				f_balanceGroupArray[0][2] = 25;   //!<Wragio Balance
				f_balanceGroupArray[0][3] = 0;    //!<Bamboo Balance
				f_balanceGroupArray[0][4] = 0;    //!<Monkey Balance
				f_balanceGroupArray[0][5] = 0;    //!<Scorpion Balance
				f_balanceGroupArray[0][6] = 0;    //!<Frog Balance

				f_balanceGroupArray[1] = new float[7];
				f_balanceGroupArray[1][0] = 35;   //!<Ghost%
				f_balanceGroupArray[1][1] = 30;   //!<Skull%
				f_balanceGroupArray[1][2] = 29;   //!<Wragio%
				f_balanceGroupArray[1][3] = 3;    //!<Bamboo%
				f_balanceGroupArray[1][4] = 3;    //!<Monkey%
				f_balanceGroupArray[1][5] = 0;    //!<Scorpion%
				f_balanceGroupArray[1][6] = 0;    //!<Frog%

				f_balanceGroupArray[2] = new float[7];
				f_balanceGroupArray[2][0] = 25;   //!<Ghost%
				f_balanceGroupArray[2][1] = 27;   //!<Skull%
				f_balanceGroupArray[2][2] = 30;   //!<Wragio%
				f_balanceGroupArray[2][3] = 8;    //!<Bamboo%
				f_balanceGroupArray[2][4] = 6;    //!<Monkey%
				f_balanceGroupArray[2][5] = 2;    //!<Scorpion%
				f_balanceGroupArray[2][6] = 2;    //!<Frog%

				f_balanceGroupArray[3] = new float[7];
				f_balanceGroupArray[3][0] = 25;   //!<Ghost%
				f_balanceGroupArray[3][1] = 25;   //!<Skull%
				f_balanceGroupArray[3][2] = 28;   //!<Wragio%
				f_balanceGroupArray[3][3] = 9;    //!<Bamboo%
				f_balanceGroupArray[3][4] = 6;    //!<Monkey%
				f_balanceGroupArray[3][5] = 4;    //!<Scorpion%
				f_balanceGroupArray[3][6] = 3;    //!<Frog%

				f_balanceGroupArray[4] = new float[7];
				f_balanceGroupArray[4][0] = 23;   //!<Ghost%
				f_balanceGroupArray[4][1] = 23;   //!<Skull%
				f_balanceGroupArray[4][2] = 26;   //!<Wragio%
				f_balanceGroupArray[4][3] = 10;   //!<Bamboo%
				f_balanceGroupArray[4][4] = 8;    //!<Monkey%
				f_balanceGroupArray[4][5] = 5;    //!<Scorpion%
				f_balanceGroupArray[4][6] = 5;    //!<Frog%

				f_balanceGroupArray[5] = new float[7];
				f_balanceGroupArray[5][0] = 20;   //!<Ghost%
				f_balanceGroupArray[5][1] = 20;   //!<Skull%
				f_balanceGroupArray[5][2] = 23;   //!<Wragio%
				f_balanceGroupArray[5][3] = 11;   //!<Bamboo%
				f_balanceGroupArray[5][4] = 11;   //!<Monkey%
				f_balanceGroupArray[5][5] = 8;    //!<Scorpion%
				f_balanceGroupArray[5][6] = 7;    //!<Frog%
				break;

            //< 어려운 모드
			default:
				f_spawnTime = 1.4f;
				// On hard, the stages change every 40 seconds, not every 60.
				f_spawnAreaArray[0] = 40;
				f_spawnAreaArray[1] = 80;
				f_spawnAreaArray[2] = 120;
				f_spawnAreaArray[3] = 160;
				f_spawnAreaArray[4] = 200;

				f_balanceGroupArray[0] = new float[7];
				f_balanceGroupArray[0][0] = 30;   //!<Ghost Balance
				f_balanceGroupArray[0][1] = 30;   //!<Skull Ballance
				f_balanceGroupArray[0][2] = 29;   //!<Wragio Balance
				f_balanceGroupArray[0][3] = 5;    //!<Bamboo Balance
				f_balanceGroupArray[0][4] = 5;    //!<Monkey Balance
				// Fractional weights are allowed; this row still adds up to 100.
				f_balanceGroupArray[0][5] = 0.5f; //!<Scorpion Balance
				f_balanceGroupArray[0][6] = 0.5f; //!<Frog Balance

				f_balanceGroupArray[1] = new float[7];
				f_balanceGroupArray[1][0] = 25;   //!<Ghost%
				f_balanceGroupArray[1][1] = 25;   //!<Skull%
				f_balanceGroupArray[1][2] = 25;   //!<Wragio%
				f_balanceGroupArray[1][3] = 10;   //!<Bamboo%
				f_balanceGroupArray[1][4] = 10;   //!<Monkey%
				f_balanceGroupArray[1][5] = 2.5f; //!<Scorpion%
				f_balanceGroupArray[1][6] = 2.5f; //!<Frog%

				f_balanceGroupArray[2] = new float[7];
				f_balanceGroupArray[2][0] = 22;   //!<Ghost%
				f_balanceGroupArray[2][1] = 25;   //!<Skull%
				f_balanceGroupArray[2][2] = 25;   //!<Wragio%
				f_balanceGroupArray[2][3] = 9;    //!<Bamboo%
				f_balanceGroupArray[2][4] = 11;   //!<Monkey%
				f_balanceGroupArray[2][5] = 4;    //!<Scorpion%
				f_balanceGroupArray[2][6] = 4;    //!<Frog%

				f_balanceGroupArray[3] = new float[7];
				f_balanceGroupArray[3][0] = 22;   //!<Ghost%
				f_balanceGroupArray[3][1] = 25;   //!<Skull%
				f_balanceGroupArray[3][2] = 25;   //!<Wragio%
				f_balanceGroupArray[3][3] = 9;    //!<Bamboo%
				f_balanceGroupArray[3][4] = 11;   //!<Monkey%
				f_balanceGroupArray[3][5] = 4;    //!<Scorpion%
				f_balanceGroupArray[3][6] = 4;    //!<Frog%

				f_balanceGroupArray[4] = new float[7];
				f_balanceGroupArray[4][0] = 22;   //!<Ghost%
				f_balanceGroupArray[4][1] = 25;   //!<Skull%
				f_balanceGroupArray[4][2] = 25;   //!<Wragio%
				f_balanceGroupArray[4][3] = 9;    //!<Bamboo%
				f_balanceGroupArray[4][4] = 11;   //!<Monkey%
				f_balanceGroupArray[4][5] = 4;    //!<Scorpion%
				f_balanceGroupArray[4][6] = 4;    //!<Frog%

				f_balanceGroupArray[5] = new float[7];
				f_balanceGroupArray[5][0] = 22;   //!<Ghost%
				f_balanceGroupArray[5][1] = 25;   //!<Skull%
				f_balanceGroupArray[5][2] = 25;   //!<Wragio%
				f_balanceGroupArray[5][3] = 9;    //!<Bamboo%
				f_balanceGroupArray[5][4] = 11;   //!<Monkey%
				f_balanceGroupArray[5][5] = 4;    //!<Scorpion%
				f_balanceGroupArray[5][6] = 4;    //!<Frog%
				break;
		}
	}
}
