using System; 
using System.Collections; 
using UnityEngine;

/// <summary>
/// Owns one play session: score, coins, timer and the sub-managers added to this object in Awake.
/// </summary>
public class PlayManager : MonoBehaviour
{
    // Variables to Store score
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt i_score = 0;
	// Variables to Store Play Level
	public static int				i_level;
	// Variables to Store Coin values
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt i_coins = 0;
	// Variables to Store Timer value
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat f_timer = 0f;
	// Variables to Check pause Condition
	public static bool b_isPause;
	// Player Component;
	[HideInInspector]
	public Snake_Body_Head cs_Player;
	// Player Color
	[HideInInspector]
	public Color c_PlayerColor;
	// Play component for Input
	[HideInInspector]
	public PlayManager_Input cs_InputManager;
	// Play component for Enemy
	[HideInInspector]
	public PlayManager_Enemy cs_EnemyManager;
	// Play component for Item
	[HideInInspector]
	public PlayManager_Item cs_ItemManager;
	// Play component for Event
	[HideInInspector]
	public PlayManager_Event cs_EventManager;
	// Play component for Pool
	[HideInInspector]
	public PlayManager_Pool cs_PoolManager;
	// Main Panel for Scene loading
	private NGUILoad_SceneLoad cs_SceneLoad;
	// Variables to Store Extra Time Point Timer
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat f_extraPointTimer;
	// Garbage Collect Timer
	private float f_garbageCollectTimer;

	// Variables to use Singleton
	private static PlayManager cs_Manager = null;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static PlayManager Instance
	{
		get
		{
			if (cs_Manager == null)
			{
				cs_Manager = FindObjectOfType(typeof(PlayManager)) as PlayManager;

				if (cs_Manager == null)
				{
					cs_Manager = new GameObject("playManager").AddComponent<PlayManager>();
				}
			}
			return cs_Manager;
		}
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Awake()
	{
		// Instantiate Player
		GameObject 			go_Player = Instantiate(Resources.Load(Lib.Dir.s_player)) as GameObject;
		
		// Add Components
		cs_Player			= go_Player.GetComponent<Snake_Body_Head>();
		// Sub-managers are added at runtime, so they are not set in the scene and are ready before
		// any Start runs.
		cs_InputManager		= this.gameObject.AddComponent<PlayManager_Input>();
		cs_EnemyManager 	= this.gameObject.AddComponent<PlayManager_Enemy>();
		cs_ItemManager 		= this.gameObject.AddComponent<PlayManager_Item>();
		cs_EventManager 	= this.gameObject.AddComponent<PlayManager_Event>();
		cs_PoolManager 		= this.gameObject.AddComponent<PlayManager_Pool>();
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Start()
	{
		// Init sceneLoad panel
		cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));

		// Control BGM for this Scene
		switch (UnityEngine.Random.Range(0, (int)CONSTANTS.NUMBER.THREE))
		{
		// Range with int bounds excludes the upper bound THREE, so only cases 0 to 2 are chosen.
		case 2:
			AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_carChase);
			break;
		case 1:
			AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_fightMusic00);
			break;
		case 0:
			AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_fightMusic01);
			break;
		default:
			Debug.Log("Wrong BGM Index");
			break;
		}

		// If firstchapter, Show Guide Panel
		if (TitleManager.b_firstPlay)
		{
			Util.CreateNGUI.CS_GuidePopUp(GameObject.Find("popUp_Panel"));
		}
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Update()
	{
		// If this game is not puased
		if(b_isPause == false)
		{
		    // Update Timer
		    f_timer += Time.deltaTime;

			// Check garbages
			if (f_garbageCollectTimer < f_timer)
			{
				// Forces a full GC at most once every 30 seconds of unpaused play time.
				f_garbageCollectTimer = f_timer + 30;
				GC.Collect();
			}

            // Extra Touch Timer
            if (cs_Player && f_timer - f_extraPointTimer > 0.5f)
			{
				// While the player lives and play is not paused, this adds one point roughly every
				// 0.5 seconds.
				f_extraPointTimer = f_timer;
				i_score++;
			}
		}

		// Check player material color
		if (cs_Player)
		{
			// Cached each frame so the color is still available after the player object is
			// destroyed.
			c_PlayerColor = cs_Player.sr_Renderer.color;
		}

		// If touch Backbutton Key
		if (TitleManager.b_firstPlay == false && Input.GetKeyUp(KeyCode.Escape))
		{
			// Player is Live
			if (cs_Player != null)
			{
				// If guidepopup is exist, Turn off
				GameObject 	go_PopUp = GameObject.Find("popUp_Guide(Clone)");
				if(go_PopUp != null)
				{
					go_PopUp.GetComponent<NGUIPlay_PopUp_Guide>().V_ExitButton();
				}
				else
				{
					// If Info Panel is exist, turn it off
					go_PopUp = GameObject.Find("popUp_Info(Clone)");
					if(go_PopUp != null)
					{
						go_PopUp.GetComponent<NGUIPopUp_Info>().V_Button((int)CONSTANTS.BOOL.NO);
					}
					else
					{
						// If Pause panel is exist, turn it off
						go_PopUp = GameObject.Find("popUp_Pause(Clone)");
						if(go_PopUp != null)
						{
							// Escape on an open pause popup presses its YES button.
							go_PopUp.GetComponent<NGUIPlay_Pause>().V_Button((int)CONSTANTS.BOOL.YES);
						}
						else
						{
							// pause
							V_PauseButton(true);
						}
					}
				}
			}
			else
			{
				// In case of Video Show, Fatal Error
				if (UnityEngine.Advertisements.Advertisement.isShowing == false)
				{
					// If gameover panel is exist, turn it off
					GameObject go_PopUp = GameObject.Find("popUp_GameOver(Clone)");
					// After death Escape works only while the game over panel exists and no ad is
					// showing; the info popup closes first, then the reward popup, and only then
					// does the scene leave.
					if(go_PopUp != null)
					{
						// If Info Panel is exist, turn it off
						go_PopUp = GameObject.Find("popUp_Info(Clone)");
						if(go_PopUp != null)
						{
							go_PopUp.GetComponent<NGUIPopUp_Info>().V_Button((int)CONSTANTS.BOOL.NO);
						}
						else
						{
							// If POP Gift Panel is exist, turn it off
							go_PopUp = GameObject.Find("popUp_Reward(Clone)");
							if(go_PopUp != null)
							{
								go_PopUp.GetComponent<NGUIPopUp_Reward>().V_OkButton();
							}
							else
							{
								// Close this scene
								V_LoadScene(Lib.Scn.i_00Title);
							}
						}
					}
				}
			}
		}
	}

    private void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            // Losing focus opens the pause popup without the fade; V_PauseButton does nothing in
            // the guide, after death or when already paused.
            V_PauseButton(false);
        }
    }

    /// <summary>
    /// Functions to Pause
    /// </summary>
    public void V_PauseButton(bool b_fadeEffect)
	{
		// If you are not in guide mode
		if(TitleManager.b_firstPlay == false)
		{
			// If you are alive
			if (cs_Player)
			{
				// If you are not paused
				if (b_isPause == false)
				{
					Util.CreateNGUI.CS_PausePopUp(GameObject.Find("popUp_Panel"), b_fadeEffect);
				}
			}
		}
	}

	/// <summary>
	/// Functions to Finish the Play
	/// </summary>
	public IEnumerator IE_FinishPlay()
	{
		// Play time is taken before the 3 second wait so the delay is not counted in the reported
		// time.
		float f_playTime = f_timer;

		// Wait 3 second
		yield return Coroutine.ThreeSeconds;

		// Spawn GameOver Panel
		Util.CreateNGUI.CS_GameOver(GameObject.Find("gameOver_Panel"), i_score, i_coins, f_playTime);
    }

	/// <summary>
	/// Function to Load Another Scene with This Name.
	/// </summary>
	public void V_LoadScene(int i_sceneIndex)
	{
		// Uses the panel found in Start, so this throws if called before Start.
		cs_SceneLoad.V_LoadWithBlack(i_sceneIndex);
	}
}
