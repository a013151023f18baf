/*
 * Draws formation players and bosses on a stage. Awake gathers, for each boss stage, the boss
 * slots under it and an empty slot-to-template map, hides both templates and shows the bosses;
 * Start shows the players. UpdateActor hides every slot, then reuses or creates a cell per item
 * and hands it to a callback with a first-time flag. The callbacks keep per-slot caches of the
 * last GUID or template ID and skip re-initialisation when nothing changed. PlayAttack runs every
 * slot's tween and raises onAttack once the first tween finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CashCowShowActor : MonoBehaviour
{
    public GameObject cellPlayer;
    public GameObject cellBoss;

    // 角色的根节点
    public Transform[] playerRoots;
    // boss舞台的根节点
    public Transform[] monsterStageRoots;
    // 播放摇摆动画的坐标
    public TweenPosition[] tweenPositions;
    /// <summary>
    /// monsterRoots[j] holds the children of monsterStageRoots[j] in sibling order, built in Awake.
    /// </summary>
    List<Transform[]> monsterRoots = new List<Transform[]>();

    /// <summary>
    /// Player slot index mapped to the GUID last used to initialise that slot's cell.
    /// </summary>
    Dictionary<int, long> m_PlayerGuids = new Dictionary<int, long>();
    /// <summary>
    /// One map per boss stage, from slot index to the template ID last shown there.
    /// </summary>
    List<Dictionary<int, int>> m_BossTemplateIds = new List<Dictionary<int, int>>();

    // 执行所有的菜单摇摆完成后的回调
    public event System.Action onAttack;

    void Reset()
    {
        var roots = transform.Find("Players");
        playerRoots = new Transform[roots.childCount];
        tweenPositions = new TweenPosition[roots.childCount];
        int index = 0;

        foreach (var c in roots)
        {
            var t = ((Transform)c);
            playerRoots[index] = t;
            var tw = t.GetComponent<TweenPosition>();
            // Clears old finish callbacks and records the slot's current position as the tween's
            // start.
            tw.onFinished.Clear();
            tw.from = t.localPosition;
            tweenPositions[index] = tw;
            index++;
        }

        {// 初始化可能出现的boss节点
            var monsterRoots = transform.Find("Monsters");
            monsterStageRoots = new Transform[monsterRoots.childCount];
            index = 0;

            foreach (var c in monsterRoots)
            {
                var t = ((Transform)c);
                monsterStageRoots[index] = t;
                index++;
            }

            cellBoss = transform.Find("CellBoss").gameObject;
            cellPlayer = transform.Find("CellPlayer").gameObject;
        }
    }

    void Awake()
    {
        // i holds the stage count; each stage gets its own slot array and template map at the same
        // index.
        for (int i = monsterStageRoots.Length, j = 0; j < i; ++j)
        {
            Transform[] monsterRoot = new Transform[monsterStageRoots[j].childCount];
            int index = 0;

            foreach (var c in monsterStageRoots[j])
            {
                var t = ((Transform)c);
                monsterRoot[index] = t;
                index++;
            }
            monsterRoots.Add(monsterRoot);
            m_BossTemplateIds.Add(new Dictionary<int, int>());
        }

        cellBoss.SetActive(false);
        cellPlayer.SetActive(false);

        UpdateMonster(CashCowManager.instance.openInfo.treeIds);
    }

    void Start()
    {
        UpdatePlayers(CashCowPanel.instance.formationRoles);
    }

    public void PlayAttack()
    {
        // Only the first tween carries the callback, so onAttack fires once; Set replaces earlier
        // delegates, so repeated calls don't stack it.
        TweenPosition tw = tweenPositions[0];
        EventDelegate.Set(tw.onFinished, OnAttack);
        foreach (var t in playerRoots)
        {
            var ap = t.GetComponentInChildren<Game2D.ActorPlayer>();
            // Slots without a player model are skipped.
            if (ap == null) continue;
            ap.Arrival();
            var ricb = t.GetComponentInChildren<RoleInfoShowCell>();
            ricb.info.SetActive(false);
        }
        foreach (var tw1 in tweenPositions)
        {
            tw1.PlayForward();
        }
    }

    void OnAttack()
    {
        if (onAttack != null)
            onAttack();
    }

    public void UpdatePlayers(List<Role> roles)
    {
        UpdateActor(playerRoots, cellPlayer, roles.Count, (isFirst, index, cell) =>
        {
            var role = roles[index];
            // The main role's model comes from its job; other roles use their role ID.
            int modelId = role.mRoleTye == rpc.ERoleType.ERT_MainRole ?
                (int)role.mJob : role.mRoleID;
            long guid = role.mGUID;
            RoleInfoShowCell ricb = (RoleInfoShowCell)cell;
            if (isFirst)
            {// 第一次初始化
                cell.Init(modelId, role.actorVo, false, guid);
                ricb.SetInfo(role.mLevel, role.mName, role.mJob);
                // Each slot's cell is created only once, so this Add runs once per slot.
                m_PlayerGuids.Add(index, guid);
                cell.gameObject.SetActive(true);
            }
            else
            {// 后面历史信息更新
                // Re-initialises only when a different role now occupies the slot.
                if (m_PlayerGuids[index] != guid)
                {// 不一样则更新
                    m_PlayerGuids[index] = guid;
					cell.Init(modelId, role.actorVo, false, guid);
                    ricb.SetInfo(role.mLevel, role.mName, role.mJob);
                    cell.gameObject.SetActive(true);
                }
                else
                {// 一样即可复用
                    cell.gameObject.SetActive(true);
                }
            }
        });
    }

    public void UpdateMonster(List<int> bossTemplateIds)
    {
        // The boss count picks the stage: for example, three IDs activate stage index 2, hide the
        // rest, and fill that stage's slots with IDs 0 to 2.
        int showIndex = bossTemplateIds.Count - 1;
        for (int i = monsterStageRoots.Length, j = 0; j < i; ++j)
        {
            if (showIndex == j)
                monsterStageRoots[j].gameObject.SetActive(true);
            else
                monsterStageRoots[j].gameObject.SetActive(false);
        }
        // 必然是逐一打掉
        UpdateActor(monsterRoots[bossTemplateIds.Count - 1], cellBoss, bossTemplateIds.Count, (isFirst, index, cell) =>
        {
            int templateId = bossTemplateIds[index];
            if (isFirst)
            {// 第一次初始化
                cell.Init(templateId, false);
                // Cached per stage, so the same slot index on different stages is tracked
                // separately.
                m_BossTemplateIds[showIndex].Add(index, templateId);
                cell.gameObject.SetActive(true);
            }
            else
            {// 后面历史信息更新
                if (m_BossTemplateIds[showIndex][index] != templateId)
                {// 不一样则更新
                    m_BossTemplateIds[showIndex][index] = templateId;
                    cell.Init(templateId, false);
					cell.gameObject.SetActive(true);
                }
                else
                {// 一样即可复用
                    cell.gameObject.SetActive(true);
                }
            }
        });
    }

    /// <summary>
    /// Used for both players and bosses; perfab is cloned into any root that has no child yet.
    /// </summary>
    void UpdateActor(Transform[] roots, GameObject perfab, int len,
        System.Action<bool, int, RoleShowCell> onInit)
    {
        int index = 0;
        for (index = 0; index < roots.Length; ++index)
        {
            if (roots[index].childCount != 0)
            {
                // Hides every slot first, so slots beyond len stay hidden; the callbacks re-show
                // the slots they fill.
                roots[index].GetChild(0).gameObject.SetActive(false);
            }
        }
        // Bounded by both counts: five items on four roots fill only the four roots.
        for (index = 0; index < len && index < roots.Length; ++index)
        {
            bool init = false;
            GameObject modelRoleCell = null;
            if (roots[index].childCount == 0)
            {// 预创建的  未添加过
                modelRoleCell = NGUITools.AddChild(roots[index].gameObject,
                    perfab);
                // A new cell is flagged so the callback does a full first initialisation.
                init = true;
            }
            else
            {// 之前出现过的
                modelRoleCell = roots[index].GetChild(0).gameObject;
            }
            RoleShowCell rsc = modelRoleCell.GetComponent<RoleShowCell>();
            onInit(init, index, rsc);
        }
    }
}
