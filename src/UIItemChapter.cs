/*
 * Drives one chapter marker on the world map. A caller sets chapter_id and then calls Init, which
 * looks the chapter up through LevelManager, writes its localized name and rebuilds the status
 * decorations under tsfStatus. The two static New overloads supply those decorations: one loads a
 * New or Task icon prefab through UIManager, and the other instantiates an effect asset through
 * ResourceManager. Boss chapters also get a boss portrait and an effect that is visible only while
 * the account has free boss attempts.
 */
using UnityEngine;
using rpc;

public class UIItemChapter : MonoBehaviour
{
    public int chapter_id;

    public UILabel name;
    public Transform tsfStatus;
    public UITexture bossAvatar;
    public GameObject effect;
    /// <summary>
    /// Decorations created by the last Init call, kept so that the next call can destroy them
    /// before it adds new ones.
    /// </summary>
    GameObject iconNew;
    GameObject effectNew;
    GameObject iconTask;

    /// <summary>
    /// Only New and Task select a prefab name. Init handles NewAndTask by calling this once for
    /// each icon.
    /// </summary>
    public static GameObject New(ChapterIconType type)
    {
        string name=string.Empty;

        if (ChapterIconType.New == type)
        {
            name = "IconNew";
        }
        else if (ChapterIconType.Task == type)
        {
            name = "IconTask";
        }
        return UIManager.Instance.LoadSync(ePanelAttribution.WorldMapUI, "NewUI/WorldMapUI/Chapter/", name);
    }

    /// <summary>
    /// Returns a new copy of the effect asset, or null when the asset fails to load, so callers
    /// must check the result.
    /// </summary>
    public static GameObject New()
    {
        UnityEngine.Object obj = ResourceManager.Instance.LoadSync("Effects/Effect_UI_027", "Effect");
        if (obj == null)
        {
            return null;
        }
        UnityEngine.Object objNew = UnityEngine.Object.Instantiate(obj);
        return objNew as GameObject;
    }

    public void Init(ChapterIconType type = ChapterIconType.None)
    {
        Chapter chapter = LevelManager.Instance.GetChapterById(chapter_id);
        if (chapter == null)
        {
            return;
        }
        name.text = Language.Lang(chapter.name_id);
        // Removes the decorations from any earlier call so that repeated Init calls do not stack
        // icons under tsfStatus.
        if (iconNew != null)
        {
            Destroy(iconNew.gameObject);
        }
        if (effectNew != null)
        {
            Destroy(effectNew.gameObject);
        }
        if (iconTask != null)
        {
            Destroy(iconTask.gameObject);
        }
        // Each branch returns early when a load fails, which also skips the boss-avatar setup at
        // the end of the method.
        if (type == ChapterIconType.New)
        {
            GameObject goNew = New(ChapterIconType.New);
            MyTools.ChangeLayer(goNew, gameObject.layer);
            if (goNew == null)
            {
                return;
            }
            goNew.transform.parent = tsfStatus;
            goNew.transform.localPosition = Vector3.one;
            goNew.transform.localScale = Vector3.one;
            iconNew = goNew;

            GameObject goEffect = New();
            if (goEffect == null)
            {
                return;
            }
            goEffect.transform.parent = tsfStatus;
            goEffect.transform.localPosition = new Vector3(5, -5);
            goEffect.transform.localScale = Vector3.one;
            effectNew = goEffect;
        }
        else if (type == ChapterIconType.Task)
        {
            GameObject goTask = New(ChapterIconType.Task);
            MyTools.ChangeLayer(goTask, gameObject.layer);
            if (goTask == null)
            {
                return;
            }
            goTask.transform.parent = tsfStatus;
            goTask.transform.localPosition = new Vector3(-62, 75, 0);
            goTask.transform.localScale = Vector3.one;
            iconTask = goTask;
        }
        else if (type == ChapterIconType.NewAndTask)
        {
            // Combines the two branches above: the New icon and its effect first, then the Task
            // icon, at the same offsets.
            GameObject goNew = New(ChapterIconType.New);
            MyTools.ChangeLayer(goNew, gameObject.layer);
            if (goNew == null)
            {
                return;
            }
            goNew.transform.parent = tsfStatus;
            goNew.transform.localPosition = Vector3.one;
            goNew.transform.localScale = Vector3.one;
            iconNew = goNew;

            GameObject goEffect = New();
            if (goEffect == null)
            {
                return;
            }
            goEffect.transform.parent = tsfStatus;
            goEffect.transform.localPosition = new Vector3(5, -5);
            goEffect.transform.localScale = Vector3.one;
            effectNew = goEffect;

            GameObject goTask = New(ChapterIconType.Task);
            MyTools.ChangeLayer(goTask, gameObject.layer);
            if (goTask == null)
            {
                return;
            }
            goTask.transform.parent = tsfStatus;
            goTask.transform.localPosition = new Vector3(-62, 75, 0);
            goTask.transform.localScale = Vector3.one;
            iconTask = goTask;
        }

        // Boss chapters look up the role by BossAvatarId in RoleCache and load the texture named
        // after its avatorName from the Texture folder. The effect object is optional.
        if (chapter.chapterType == EChapterType.ECT_Boss)
        {
            bossAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + RoleCache.instance.GetRoleData(chapter.BossAvatarId).avatorName) as Texture;
			if( effect != null ) {
				effect.SetActive(Account.instance.mBossFreeTimes>0);
			}
        }
    }
}
