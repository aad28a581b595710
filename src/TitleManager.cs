/*
 * Runs the title screen: its buttons load the other scenes through a black fade or grant free
 * coins, and the back key closes a popup or asks to quit. On a first play, Start drives the
 * tutorial instead, using NGUIPopUp_Tutorial.I_StepIndex to decide whether to begin it, reopen it
 * or finish it. The back key is ignored until b_firstPlay is cleared.
 */
using UnityEngine;
using System.Collections;

using Soomla.Store;
using CodeStage.AntiCheat.ObscuredTypes;

public class TitleManager : MonoBehaviour
{
    private static TitleManager cs_Manager = null;
    public static TitleManager Instance
    {
        get
        {
            if (cs_Manager == null)
            {
                cs_Manager = FindObjectOfType(typeof(TitleManager)) as TitleManager;
                if (cs_Manager == null)
                {
                    cs_Manager = new GameObject("titleManager").AddComponent<TitleManager>();
                }
            }
            return cs_Manager;
        }
    }

    private NGUILoad_SceneLoad cs_SceneLoad;

    /// <summary>
    /// Static, so it keeps its value across scene loads. Start clears it, together with the stored
    /// preference, only when the tutorial step is 15.
    /// </summary>
    public static bool b_firstPlay = false;

    void Start()
    {
        cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));
        AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);

        if (b_firstPlay)
        {
            // Step 0 begins the tutorial with an intro popup, step 15 finishes it, and any other
            // step opens the tutorial popup again.
            if (NGUIPopUp_Tutorial.I_StepIndex == 0)
            {
                StartCoroutine(IE_TutorialStart());
            }
            else if (NGUIPopUp_Tutorial.I_StepIndex == 15)
            {
                 Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50017, null);
                b_firstPlay = false;
                // Stored as well as cleared in memory, so the cleared flag outlives this session.
                ObscuredPrefs.SetBool(Lib.Pref.s_firstPlay, false);
            }
            else
            {
                Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
            }
        }
    }

    void Update()
    {
        if (!b_firstPlay)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                GameObject reward = GameObject.Find("popUp_Reward(Clone)");
                if (reward != null)
                {
                    reward.GetComponent<NGUIPopUp_Reward>().V_OkButton();
                    return;
                }
                GameObject info = GameObject.Find("popUp_Info(Clone)");
                if (info != null)
                {
                    info.GetComponent<NGUIPopUp_Info>().V_Button(0);
                    return;
                }
                // EventDelegate finds V_ExitApp by its name string, so renaming that private
                // method would break the OK button of the exit popup.
                EventDelegate cs_OkEvent = new EventDelegate(this, "V_ExitApp");
                Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50024, cs_OkEvent);
            }
        }
    }

    private void V_ExitApp()
    {
        Application.Quit();
    }

    public void V_PlayButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_01Select);
    }

    public void V_StoreButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_05Store);
    }

    public void V_MergeButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_04Merge);
    }

    public void V_CardButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_03Card);
    }

    public void V_OptionButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_06Option);
    }

    public void V_AchievementsButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_07Achievements);
    }

    public void V_AdvertisementButton()
    {
        // Grants the coins directly and at once, then shows the reward popup with the same amount.
        StoreInventory.GiveItem("currency_coin", Lib.Bal.i_freeCoinAmount);
        Util.CreateNGUI.CS_RewardPopUp(GameObject.Find("popUp_Panel"), 50023, Lib.Bal.i_freeCoinAmount);
    }

    private IEnumerator IE_TutorialStart()
    {
        NGUIPopUp_Info cs_Info = Util.CreateNGUI.CS_InfoPopUp(GameObject.Find("popUp_Panel"), 50018, null);

        // Waits one frame before polling, so b_isActive is first read a frame after the popup is
        // created.
        yield return 0;

        yield return new WaitWhile(() => cs_Info.b_isActive);
        // Runs only once the intro popup reports it is no longer active.
        Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
    }

}
