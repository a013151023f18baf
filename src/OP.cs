/*
 * Drives an opening sequence for the game. PreLoad loads the "OP/OpMap" prefab asynchronously when
 * InitGame.instance.ShowOP is set and keeps an inactive instance in the static OPGo. Play then
 * activates that instance once, or moves straight to the login state when nothing was loaded. The
 * instance stretches itself to fill the screen, ends on a click or an EndOP call, and exposes hero
 * methods that take comma-separated argument strings.
 */
using UnityEngine;
using Game2D;
using System.Globalization;

public class OP : MonoBehaviour
{
    public TextMesh Prompt;
    bool bCreateHero = false;
    public GameObject[] Hero = new GameObject[5];
    Actor[] HeroActor = new Actor[5];
    /// <summary>
    /// Holds the loaded but inactive instance between PreLoad and Play. Play clears it, so a second
    /// Play goes straight to login.
    /// </summary>
    static GameObject OPGo = null;

    #region Static Func
    static void LoadOPComplite(Object obj)
    {
        // A failed load leaves OPGo null, which makes Play skip the sequence.
        if (obj)
        {
            OPGo = Instantiate(obj) as GameObject;
            OPGo.SetActive(false);
        }
    }

    public static void PreLoad()
    {
        if (InitGame.instance.ShowOP)
        {
            ResourceManager.Instance.LoadAsync("OP/OpMap", typeof(GameObject), LoadOPComplite);
        }
    }

    public static void Play()
    {
        if (OPGo != null)
        {
            ResourceManager.Instance.Clear();
            OPGo.SetActive(true);
            OPGo.GetComponent<OP>().Prompt.text = Language.Lang(1570781);
            OPGo = null;
        }
        else
        {
            Global.initState = InitState.Init_GameLogin;
        }
    }
    #endregion
    #region Unity回调
    void Awake()
    {
        Transform camera = transform.FindComponent<Transform>("CAMERA/Camera0/GameObject");
        Util.SetFont(camera.gameObject, LuaScriptBehaviour.instance.defaultFont);
    }

    void Start()
    {
        ResetScale();
    }

    /// <summary>
    /// Fits the 1280x720 design to the screen, then stretches past it with a two-unit margin on the
    /// overflowing axis. On a 2400x1080 screen the aspect 2.22 exceeds 1.78, so sx = 720/1080 and
    /// Size = (1600, 720), giving ScaleX = 1602/1280 ≈ 1.25 while ScaleY stays 1. On 1024x768, sx =
    /// 1280/1024 and Size = (1280, 960), so ScaleX stays 1 and ScaleY = 962/720 ≈ 1.34.
    /// </summary>
    void ResetScale()
    {
        // Adjust Camera Size To FillIn All Screen
        float ScaleX = 1f, ScaleY = 1f;
        float BaseWidth = 1280;
        float BaseHeight = 720;
        float ScreenW = (float)Screen.width, ScreenH = (float)Screen.height;
        // This starting value is always overwritten by one of the branches below.
        float sx = Screen.height / 2f;
        float rate = BaseWidth / BaseHeight;
        float AspectRatio = ScreenW / ScreenH;

        if (AspectRatio < rate)
        {
            sx = BaseWidth / Screen.width;
        }
        else
        {
            sx = BaseHeight / Screen.height;
        }
        Vector2 Size = new Vector2(Screen.width, Screen.height) * sx;
        if (BaseWidth < Size.x)
        {
            ScaleX = (Size.x + 2) / BaseWidth;
        }
        if (BaseHeight < Size.y)
        {
            ScaleY = (Size.y + 2) / BaseHeight;
        }
        Vector3 localScale = gameObject.transform.localScale;
        // When Util.checkScaleOnWidth is true, the height scale is tied to the width scale
        // instead, replacing the value just computed.
        if (Util.checkScaleOnWidth())
        {
            ScaleY = ScaleX * 1.1111112f;
        }
        localScale.x = ScaleX;
        localScale.y = ScaleY;
        gameObject.transform.localScale = localScale;
    }
    public void PlayBGM()
    {
        MusicManager.Instance.PlayBGM("BGM_Title", false);
    }

    void OnMouseUp()
    {
        EndOP();
    }
    public void EndOP()
    {
        MusicManager.Instance.PlayBGM("BGM_Title", true);
        // Destruction is delayed 0.3 seconds, and OnDestroy then clears the resource manager.
        Destroy(gameObject, 0.3f);
        AnnouncementPanel.ShowAnnouncementPanel(false);
        Global.initState = InitState.Init_GameLogin;
    }

    void OnDestroy()
    {
        ResourceManager.Instance.Clear();
    }

    #endregion
    #region Hero
    public void CreateAllHero()
    {
        // Guarded so that repeated calls do not create a second set of actors.
        if (bCreateHero)
        {
            return;
        }
        bCreateHero = true;
        string[] bones = {
                             "Mesh_Player_Warrior_3",
                             "Mesh_Player_Rogue_3",
                             "Mesh_Player_Sorceress_3",
                             "Mesh_Player_Archer_3",
                             "Mesh_Player_Minister_3"
                         };
        for (int i = 0; i != 5; i++)
        {
            ActorVo vo = new ActorVo();

            // Ids are the single bits 1, 2, 4, 8 and 16 for heroes 0 to 4. Each is paired by index
            // with the bone names above and the Hero slots.
            vo.id = 1 << i;
            vo.isLeft = true;
            vo.clothBoneName = bones[i];
            Actor actor = SceneController.instance.CreateActorUI(vo, Hero[i], Vector3.zero, false, true);
            actor.clickEvent = null;
            SceneController.changeLayerIncludeChildren(actor.gameObject, 19);
            HeroActor[i] = actor;
        }
    }

    public void PlayHeroAction(string HeroAction)
    {
        // Expects "hero,action[,repeat[,speed]]" with a 1-based hero number. "2,Attack,1,1.5"
        // plays Attack on HeroActor[1] with repeat 1 and speed 1.5, and omitted fields stay at
        // repeat 0 and speed -1. A non-numeric hero number throws in int.Parse before the range
        // check, and the actors exist only after CreateAllHero.
        string[] Param = HeroAction.Split(',');
        if (Param.Length <= 1) return;
        int index = int.Parse(Param[0]) - 1;
        string ActionName = Param[1];
        int repeat = 0;
        float speed = -1f;
        if (Param.Length >= 3)
        {
            repeat = int.Parse(Param[2]);
        }
        if (Param.Length >= 4)
        {
            speed = float.Parse(Param[3], CultureInfo.InvariantCulture);
        }
        if (index < 0 || index > 4) return;
        HeroActor[index].Play(ActionName, repeat, speed);
    }

    public void ChangeHeroToOP0(int HeroId)
    {
        // Takes a 1-based id from 1 to 5 and moves that slot and its children to layer 19, the
        // same layer CreateAllHero gives the actors.
        if (HeroId < 1 || HeroId > 5) return;
        SceneController.changeLayerIncludeChildren(Hero[HeroId - 1], 19);
    }

    public void FadeOutHero(string Fadeout)
    {
        // Expects "hero[,delay]", so "3,0.5" fades Hero[2] to 0 starting after a 0.5 delay. Only
        // the empty string is screened here, so a null argument reaches Split.
        if (Fadeout == string.Empty) return;
        string[] Param = Fadeout.Split(',');
        int index = int.Parse(Param[0]) - 1;
        float StartDelay = 0;
        if (Param.Length >= 2)
        {
            StartDelay = float.Parse(Param[1], CultureInfo.InvariantCulture);
        }
        if (index < 0 || index > 4) return;
        Util.FadeTo(Hero[index], 0f, StartDelay);
    }
    #endregion
}
