/*
 * Runs the card-selection scene: it keeps the chosen card in a static field that outlives the
 * scene and shows it on the select and card panels. It starts the play scene only when a card is
 * chosen and the level's score rule allows it. A lazily found or created singleton gives other
 * scripts access. Button handlers update the shared card and refresh both panels, and Escape
 * closes an open popup before falling back to the title scene.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SelectManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the choice survives scene loads and is read again on the next visit to this
    /// scene.
    /// </summary>
    public static Snake_Card cs_Card;

    static SelectManager cs_Manager;

    [HideInInspector] public float f_normalScore;
    [HideInInspector] public NGUISelect_CardPanel cs_CardPanel;
    [HideInInspector] public NGUISelect_SelectPanel cs_SelectPanel;

    NGUILoad_SceneLoad cs_SceneLoad;

    public static SelectManager Instance
    {
        get
        {
            // Looks for an instance in the scene first and builds a new selectManager object only
            // when none exists.
            if (cs_Manager == null)
            {
                cs_Manager = FindObjectOfType(typeof(SelectManager)) as SelectManager;
                if (cs_Manager == null)
                {
                    GameObject go_Select = new GameObject { name = "selectManager" };
                    cs_Manager = go_Select.AddComponent<SelectManager>();
                }
            }
            return cs_Manager;
        }
    }

    void Awake()
    {
        cs_CardPanel = GameObject.Find("card_Panel").GetComponent<NGUISelect_CardPanel>();
        cs_SelectPanel = GameObject.Find("select_Panel").GetComponent<NGUISelect_SelectPanel>();
    }

    void Start()
    {
        cs_SceneLoad = Util.CreateNGUI.CS_SceneLoad(GameObject.Find("sceneLoad_Panel"));
        AudioManager.Instance.V_PlayGameBGM(Lib.Aud.s_arcadeFunk);

        // A card kept from an earlier visit is dropped if the saved card list no longer holds it,
        // so the panel never shows a card the player lacks.
        if (DataManager.CS_SavedCardList.Contains(cs_Card) == false)
        {
            cs_Card = null;
        }
        cs_SelectPanel.V_ShowInfo(cs_Card);

        f_normalScore = ObscuredPrefs.GetInt(Lib.Pref.s_classicNormalBestScore);

        if (TitleManager.b_firstPlay)
        {
            Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
        }
    }

    void Update()
    {
        // Ignored during the tutorial; otherwise the description popup closes first, then the info
        // popup, and with neither open the scene returns to the title.
        if (TitleManager.b_firstPlay == false && Input.GetKeyUp(KeyCode.Escape))
        {
            GameObject go_PopUp = GameObject.Find("popUp_Description(Clone)");
            if (go_PopUp != null)
            {
                go_PopUp.GetComponent<NGUIPopUp_Description>().OnClick();

                return;
            }

            go_PopUp = GameObject.Find("popUp_Info(Clone)");
            if (go_PopUp != null)
            {
                go_PopUp.GetComponent<NGUIPopUp_Info>().V_Button(0);

                return;
            }

            V_BackButton();
        }
    }

    public void V_CardButton(Snake_Card cs_TargetCard)
    {
        // Casting to object compares references directly and skips Unity's overloaded equality;
        // picking the card already chosen does nothing.
        if ((object)cs_TargetCard != (object)cs_Card)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_cardShuffle, Lib.Aud.f_cardShuffle);
            cs_Card = cs_TargetCard;
            cs_SelectPanel.V_ShowInfo(cs_TargetCard);
            cs_CardPanel.V_ShowCard();

            if (TitleManager.b_firstPlay)
            {
                Util.CreateNGUI.CS_TutorialPopUp(GameObject.Find("popUp_Panel"));
            }
        }
    }

    public void V_SelectedCardButton()
    {
        if (cs_Card != null)
        {
            AudioManager.Instance.V_PlayClip(Lib.Aud.i_cardShuffle, Lib.Aud.f_cardShuffle);
            cs_Card = null;
            cs_SelectPanel.V_ShowInfo(cs_Card);
            cs_CardPanel.V_ShowCard();
        }
    }

    public void V_WantedCardLevelButton(int i_cardLevel)
    {
        cs_CardPanel.i_wantedCardLevel = i_cardLevel;
        cs_CardPanel.V_ShowCard();
    }

    public void V_PlayButton()
    {
        if (cs_Card != null)
        {
            // Level 2 needs a classic normal best score of at least the hard-level limit; levels 0
            // and 1 always load, and any other level does nothing.
            if (PlayManager.i_level == 2 && f_normalScore >= Lib.Bal.i_hardLevelLimit)
            {
                AudioManager.Instance.V_StopBGM();
                cs_SceneLoad.V_LoadWithBar(Lib.Scn.i_02Play);
            }
            else if (PlayManager.i_level == 1 || PlayManager.i_level == 0)
            {
                AudioManager.Instance.V_StopBGM();
                cs_SceneLoad.V_LoadWithBar(Lib.Scn.i_02Play);
            }
        }
    }

    public void V_BackButton()
    {
        cs_SceneLoad.V_LoadWithBlack(Lib.Scn.i_00Title);
    }
}
