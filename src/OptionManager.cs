using System;
using UnityEngine; 

/// <summary>
/// Options scene manager; settings live in static fields read lazily from ObscuredPrefs.
/// </summary>
public class OptionManager : MonoBehaviour
{
	// Language Array
	public static string[] s_languageArray = {"Korean", "English", "Japanese", "Spanish", "Portuguese", "Vietnamese"};
	// Check if beginning language is changed 
	[HideInInspector]
	public string			s_preLanguage;
	// Variables to use Singleton
	private static OptionManager 	cs_Manager;
	// Main Panel for Scene loading
	private NGUILoad_SceneLoad		cs_SceneLoad;
	// To Check if this is loaded
	private static bool		b_isLoaded;
	// Is BGM Turned on
	private static bool		b_music;
	// Is SFX turned on
	private static bool		b_sfx;
	// How to use Joystick. LeftHand, RightHand
	private static int		i_joystick;
	// Which Language
	private static string	s_language;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static OptionManager Instance
	{
		get
		{
			if (cs_Manager == null)
			{
				cs_Manager = FindObjectOfType(typeof(OptionManager)) as OptionManager;

				if (cs_Manager == null)
				{
					cs_Manager = new GameObject("optionManager").AddComponent<OptionManager>();
				}
			}

			return cs_Manager;
		}
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Start()
	{
		// Init Starting Languagae
		s_preLanguage = S_Language;

		// Init sceneLoad panel
		cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));

		// Play BGM for this Scene
		AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);
	}

	/// <summary>
	/// MonoBehaviour Function
	/// </summary>
	void Update()
	{
		// If touch Backbutton Key
		if (TitleManager.b_firstPlay == false && Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape is ignored during the first-play guide, so only a button can leave then.
			V_BackButton();
		}
	}

	/// <summary>
	/// Functions to send email of developer
	/// </summary>
	public void V_ContactButton()
	{
		Application.OpenURL("mailto:prilalix@gmail.com");
	}

	/// <summary>
	/// Functions to move PlayStore
	/// </summary>
	public void V_ReviewButton()
	{
		// Make dontbotherrateus FALSE, NO CHECK
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(Lib.Pref.s_lastRateUs, -1);

		// PlayStore Link
		Application.OpenURL("market://details?id=com.PrilaLix.TailBomb");
	}

	/// <summary>
	/// Functions to Go To Developer's Fanpage in facebook
	/// </summary>
	public void V_FacebookButton()
	{
		Application.OpenURL("https://www.facebook.com/prilalix");
	}

    /// <summary>
    /// Functions to go To Google Play Achievement
    /// </summary>
    public void V_GameCenterButton()
    {        
        GooglePlay.AchievementList();
    }

    /// <summary>
    /// Functions to turn off this scene
    /// </summary>
    public void V_BackButton()
	{
		// Restores the language that was active when the scene opened, so leaving through back
		// discards any language change made here.
		S_Language = s_preLanguage;

		// Go to Title Scene With Black
		cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_00Title);
	}

	/// <summary>
	/// Functions to Load ObscuredPrefs
	/// </summary>
	public static void V_LoadOption()
	{
		// Set before loading so re-entry through a property getter cannot load twice.
		b_isLoaded 		= true;
		b_music 		= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(Lib.Pref.s_music, true);
		b_sfx 			= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(Lib.Pref.s_sfx, true);
		i_joystick 		= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(Lib.Pref.s_joystic, (int)CONSTANTS.JOYSTICK.L_HAND);
		// Each setting is read with a default, so missing prefs fall back to music on, SFX on and
		// left-hand joystick.
		s_language 		= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString(Lib.Pref.s_language);

		// If no Language Data
		if (s_language == string.Empty)
		{
			// Get System Language
			s_language = Application.systemLanguage.ToString();

			// Check local Language
			if (Util.Other.B_StringArrayContainCheck(s_languageArray, s_language) == false)
			{
				// Unity's system language name is kept only if it is in s_languageArray; otherwise
				// it falls back to English, and that choice is saved.
				s_language = "English";
			}

			// Set Language
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString(Lib.Pref.s_language, s_language);
		}
	}

	// For Setup Music
	public static bool B_Music
	{
		// Each getter loads all settings on first access, so callers can read them before this
		// scene exists.
		get
		{
			// If not loaded yet
			if (b_isLoaded == false)
			{
				// Load Setting Data
				V_LoadOption();
			}
			// Return Setting Data
			return b_music;
		}
		// The setter writes the pref at once, so each change is saved even if the scene is left
		// another way.
		set
		{
			// Set Current Data
			b_music = value;

			// Save Setting
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_music, b_music);
		}
	}

	// For Setup SFX
	public static bool B_Sfx
	{
		get
		{
			// If not loaded yet
			if (b_isLoaded == false)
			{
				// Load Setting Data
				V_LoadOption();
			}
			// Return Setting Data
			return b_sfx;
		}
		set
		{
			// Set Current Data
			b_sfx = value;

			// Save Setting
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(Lib.Pref.s_sfx, b_sfx);
		}
	}

	// For Setup Joystick Operation
	public static int I_Joystick
	{
		get
		{
			// If not loaded yet
			if (b_isLoaded == false)
			{
				// Load Setting Data
				V_LoadOption();
			}
			// Return Setting Data
			return i_joystick;
		}
		set
		{
			// Set Current Data
			i_joystick = value;

			// Save Setting
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(Lib.Pref.s_joystic, i_joystick);
		}
	}

	// For Setup Language
	public static string S_Language
	{
		get
		{
			// If not loaded yet
			if (b_isLoaded == false)
			{
				// Load Setting Data
				V_LoadOption();
			}
			// Return Setting Data
			return s_language;
		}
		// Does not check against s_languageArray; whatever string is set is stored and returned.
		set
		{
			// Set Current Data
			s_language = value;
			// Save Setting
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString(Lib.Pref.s_language, s_language);
		}
	}
}
