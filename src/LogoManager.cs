using System; 
using Soomla.Store;
using UnityEngine;

/// <summary>
/// Drives the logo scene; its public steps (assets, first-play check, setup, logo, title load) are
/// called from outside in sequence.
/// </summary>
public class LogoManager : MonoBehaviour
{
	// Variables to use Singleton
	private static LogoManager cs_Manager;
	// To touch After Logo End.
	[HideInInspector]
	public bool					b_isReady;
	// Main Panel for Logo
	private NGUILogo_LogoPanel 	cs_LogoPanel = null;
	// Main Panel for SceneLoad
	private NGUILoad_SceneLoad	cs_SceneLoad = null;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static LogoManager Instance
	{
		get
		{
			if (cs_Manager == null)
			{
				// Prefers an instance already in the scene; a new GameObject is created only when
				// none exists.
				cs_Manager = FindObjectOfType(typeof(LogoManager)) as LogoManager;

				if (cs_Manager == null)
				{
					cs_Manager = new GameObject("logoManager").AddComponent<LogoManager>();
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
		// Init Logo Panel
		cs_LogoPanel	= GameObject.Find("logo_Panel").GetComponent<NGUILogo_LogoPanel>();
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Start()
	{
		// Init sceneLoad panel
		cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Update()
	{
		// Touches are forwarded only after b_isReady is raised, so taps during the logo animation
		// are ignored.
		if (b_isReady)
		{
			// If touched
			if (Input.touchCount > 0)
			{
				cs_LogoPanel.b_isTouched = true;
			}
		}

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

	// Function to initialize Assets
	public void V_InitializeAssets()
	{
		// If Soomla Store is not Initialized
		if (SoomlaStore.Initialized == false)
		{
			// Init Event Handler
			SoomlaEventHandler.Initialize();
			// Init Soomla
			SoomlaStore.Initialize(new SoomlaAssets());
		}

		// Google Play Install
        GooglePlayGames.PlayGamesPlatform.Activate();

    }

	// Function to Check First Play
	public void V_CheckFirstPlay()
	{
		// FirstPlay defaults to true, so a fresh install or cleared prefs take this branch.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(Lib.Pref.s_firstPlay, true))
		{
			// Indicate that it is first play
			TitleManager.b_firstPlay = true;

			// Regist Data of Game
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteAll();
			// DeleteAll wipes every obscured pref, including FirstPlay, so it is written back
			// right away to keep the tutorial flag.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_firstPlay, true);
			DataManager.V_RestartCardList(this.name);
			DataManager.V_RestartQuestList(this.name);

			// Regist Currency of Game
			StoreInventory.TakeItem("currency_coin", StoreInventory.GetItemBalance("currency_coin"));
			// The current balance is taken first so the starting coin balance is exactly 100,
			// whatever was left before.
			StoreInventory.GiveItem("currency_coin", 100);
		}
		else
		{
			// Indicate that it is not first play
			TitleManager.b_firstPlay = false;

			// Check Card list
			Util.Card.V_CardListValidation(this.name);
			// Backup Card list
			DataManager.V_SaveBackupCardList(this.name);
			// Load Quest
			DataManager.V_LoadQuestList(this.name);
		}
	}

	// Function to Initialzie Set
	public void V_InitializeSetUp()
	{
		// Set FrameRate
		Application.targetFrameRate	= 60;
		// Set Init Time
		DataManager.DT_CurrentTime = System.DateTime.MinValue;
		// Init level
		PlayManager.i_level			= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(Lib.Pref.s_gameLevel, -1);
		// Update Basic Analytics Info
		UnityAnalytics.V_UpdateBasic();
		// Update CardStore Info
		UnityAnalytics.V_UpdateCardStore();
		// Update Merge Info
		UnityAnalytics.V_UpdateMerge();
	}

	/// <summary>
	/// Function to Show Logo
	/// </summary>
	public void V_ShowLogo()
	{
		// Awake must have found logo_Panel before this runs, or this line throws.
		cs_LogoPanel.V_StartLogo();
	}

	/// <summary>
	/// Function to Load Title
	/// </summary>
	public void V_LoadTitle()
	{
		// Go to Title With White
		cs_SceneLoad.V_LoadWithWhite(Lib.Scn.i_00Title);
	}
}
