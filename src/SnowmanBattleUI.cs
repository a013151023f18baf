/*
 * Drives the falling treasure boxes in the snowman battle. Parse loads a static table of drop
 * waves. Once TryGen attaches the UI, OnEnable starts a timer chain: ScheduleContent spawns one
 * wave through SetContent, advances the shared m_Index cyclically and rearms itself with the next
 * wave's delay. Each spawned box follows one of four bouncing paths and registers its
 * TweenTransform. GatherBox or QuickGatherBox sets m_Gathered, which stops further spawning, and
 * plays every registered tween; when a tween finishes, a drop effect spawns and the box is hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class SnowmanBattleUI : AttackPointBattleUI
{
    struct DropInfo
    {
        /// <summary>
        /// One table row: the delay in seconds before the wave, an optional sprite name, and the
        /// bounds for the box count.
        /// </summary>
        public float time;
        public string boxSpriteName;
        public int minDrop;
        public int maxDrop;

        public DropInfo(
            float time, string boxSpriteName, int minDrop, int maxDrop)
        {
            this.boxSpriteName = boxSpriteName;
            this.time = time;
            this.minDrop = minDrop;
            this.maxDrop = maxDrop;
        }
    }

    public Vector2 offsetRange;
    public GameObject box;
    public Vector3[] pos1;
    public Vector3[] pos2;
    public Vector3[] pos3;
    public Vector3[] pos4;
    public GameObject forbid;

    /// <summary>
    /// Set by the gather methods; once true, no more boxes spawn and no further wave is scheduled.
    /// </summary>
    bool m_Gathered = false;
    List<TweenTransform> m_Tts = new List<TweenTransform>();
    List<Vector3[]> m_Positions = new List<Vector3[]>();

    /// <summary>
    /// Static, so the wave position carries over to the next UI instance rather than restarting at
    /// the first row.
    /// </summary>
    static int m_Index = 0;
    static List<DropInfo> m_DropInfos = new List<DropInfo>();

    /// <summary>
    /// 在主线程解析数据
    /// </summary>
    /// <param name="tData"></param>
    public static void Parse(string tData)
    {
        // Row 0 and the last row are both skipped, the last covering e.g. the empty string after a
        // trailing newline; each remaining row needs four tab-separated fields or parsing throws.
        string[] lines = tData.Split('\n');
        if (lines.Length <= 0)
        {
            return;
        }

        // Clearing first makes a repeated Parse replace the table instead of appending to it.
        m_DropInfos.Clear();

        for (int i = 1; i != lines.Length; i++)
        {
            if (i == (lines.Length - 1))
            {
                continue;
            }
            string[] items = lines[i].Split('\t');
            int j = 0;
            // The invariant culture makes a decimal point parse the same way on any device locale.
            float time = float.Parse(items[j++], CultureInfo.InvariantCulture);
            string boxSpriteName = items[j++];
            int minDrop = int.Parse(items[j++]);
            int maxDrop = int.Parse(items[j++]);
            m_DropInfos.Add(new DropInfo(time, boxSpriteName, minDrop, maxDrop));
        }
    }

    /// <summary>
    /// 尝试生成战斗UI
    /// </summary>
    /// <returns>true 生成成功</returns>
    public static bool TryGen()
    {
        var panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (!panel)
        {
            return false;
        }

        // The child name marks an existing copy, so a second call returns false without adding
        // another.
        var trans = panel.transform.Find("SnowmanBattleUI");
        if (trans)
        {
            return false;
        }

        var prefab = Resources.Load(@"NewUI/GameUI/ComponentsForUI/Snowman/SnowmanBattleUI") as GameObject;
        var go = NGUITools.AddChild(panel.gameObject, prefab);
        go.name = "SnowmanBattleUI";

        return true;
    }

    /// <summary>
    /// 快速采集
    /// </summary>
    public static void QuickGatherBox()
    {
        if (instance == null)
        {
            return;
        }

        var ui = instance as SnowmanBattleUI;
        ui.forbid.SetActive(true);
        ui.m_Gathered = true;
        foreach (var tt in ui.m_Tts)
        {
            // Unlike GatherBox, each tween gets a fresh random delay under one second, replacing
            // the up to three seconds set at spawn.
            tt.delay = UnityEngine.Random.Range(0f, 1f);
            tt.PlayForward();
        }
    }

    /// <summary>
    /// 采集宝箱
    /// </summary>
    public static void GatherBox()
    {
        if (instance == null)
        {
            return;
        }

        var ui = instance as SnowmanBattleUI;
        ui.forbid.SetActive(true);
        ui.m_Gathered = true;
        foreach (var tt in ui.m_Tts)
        {
            tt.PlayForward();
        }
    }

    protected override void Reset()
    {
        base.Reset();

        forbid = transform.Find("Forbid").gameObject;
        box = transform.Find("Box").gameObject;
        // The template box stays inactive; its clones are activated in SetContent.
        box.SetActive(false);
        offsetRange = new Vector2(0.2f, 0.2f);
        pos1 = new Vector3[8];
        int itemCounter = 0;
        // Each path starts at the box and moves steadily sideways. It rises, then falls to −0.5
        // with two small bounces (−0.4, −0.48) before settling; the four paths differ in
        // horizontal spread.
        pos1[itemCounter++] = new Vector3(0, 0, 0);
        pos1[itemCounter++] = new Vector3(0.025f, 0.1f, 0);
        pos1[itemCounter++] = new Vector3(0.075f, -0.3f, 0);
        pos1[itemCounter++] = new Vector3(0.125f, -0.5f, 0);

        pos1[itemCounter++] = new Vector3(0.15f, -0.4f, 0);
        pos1[itemCounter++] = new Vector3(0.175f, -0.5f, 0);
        pos1[itemCounter++] = new Vector3(0.185f, -0.48f, 0);
        pos1[itemCounter++] = new Vector3(0.19f, -0.5f, 0);

        itemCounter = 0;
        pos2 = new Vector3[8];
        pos2[itemCounter++] = new Vector3(0, 0, 0);
        pos2[itemCounter++] = new Vector3(0.02f, 0.2f, 0);
        pos2[itemCounter++] = new Vector3(0.03f, -0.15f, 0);
        pos2[itemCounter++] = new Vector3(0.04f, -0.5f, 0);

        pos2[itemCounter++] = new Vector3(0.045f, -0.4f, 0);
        pos2[itemCounter++] = new Vector3(0.05f, -0.5f, 0);
        pos2[itemCounter++] = new Vector3(0.052f, -0.48f, 0);
        pos2[itemCounter++] = new Vector3(0.053f, -0.5f, 0);

        itemCounter = 0;
        pos3 = new Vector3[8];
        pos3[itemCounter++] = new Vector3(0, 0, 0);
        pos3[itemCounter++] = new Vector3(0.20000002f, 0.3f, 0);
        pos3[itemCounter++] = new Vector3(0.35f, -0.1f, 0);
        pos3[itemCounter++] = new Vector3(0.5f, -0.5f, 0);

        pos3[itemCounter++] = new Vector3(0.54999995f, -0.4f, 0);
        pos3[itemCounter++] = new Vector3(0.59999996f, -0.5f, 0);
        pos3[itemCounter++] = new Vector3(0.62f, -0.48f, 0);
        pos3[itemCounter++] = new Vector3(0.63f, -0.5f, 0);

        itemCounter = 0;
        pos4 = new Vector3[8];
        pos4[itemCounter++] = new Vector3(0, 0, 0);
        pos4[itemCounter++] = new Vector3(0.2f, 0.2f, 0);
        pos4[itemCounter++] = new Vector3(0.3f, -0.15f, 0);
        pos4[itemCounter++] = new Vector3(0.4f, -0.5f, 0);

        pos4[itemCounter++] = new Vector3(0.45f, -0.4f, 0);
        pos4[itemCounter++] = new Vector3(0.5f, -0.5f, 0);
        pos4[itemCounter++] = new Vector3(0.52f, -0.48f, 0);
        pos4[itemCounter++] = new Vector3(0.53f, -0.5f, 0);
    }

    protected override void Awake()
    {
        base.Awake();

        m_Gathered = false;

        // The list order matches the 0–3 index drawn in ShowDropThing.
        m_Positions.Clear();
        m_Positions.Add(pos1);
        m_Positions.Add(pos2);
        m_Positions.Add(pos3);
        m_Positions.Add(pos4);
    }

    void OnEnable()
    {
        // Needs Parse to have loaded at least one row, or this indexing throws.
        this.StartWaitForSeconds(m_DropInfos[m_Index].time, ScheduleContent);
    }

    void ScheduleContent()
    {
        SetContent();
        m_Index++;
        // Wraps around: with 3 rows the index runs 0, 1, 2, 0.
        m_Index = m_Index % m_DropInfos.Count;
        if (!m_Gathered)
        {
            this.StartWaitForSeconds(m_DropInfos[m_Index].time, ScheduleContent);
        }
    }

    void SetContent()
    {
        if (!gameObject)
        {
            return;
        }

        var info = m_DropInfos[m_Index];
        // The integer Random.Range excludes its upper bound, so min 2 and max 5 yield 2, 3 or 4
        // boxes.
        var count = UnityEngine.Random.Range(info.minDrop,
            m_DropInfos[m_Index].maxDrop);
        for (int i = 0; i < count; i++)
        {
            if (m_Gathered)
            {
                return;
            }

            var temp = NGUITools.AddChild(gameObject, box);
            // Offsets are added in world space, shifting each clone up to offsetRange right and up
            // from the template.
            Vector3 v3 = box.transform.position;
            var randomX = UnityEngine.Random.Range(0, offsetRange.x);
            var randomY = UnityEngine.Random.Range(0, offsetRange.y);

            var tt = temp.GetComponent<TweenTransform>();
            // When the tween played by a gather call ends, a drop effect appears and the box is
            // hidden.
            tt.SetOnFinished(() =>
            {
                CreateDropEffect();
                tt.gameObject.SetActive(false);
            });

            if (!string.IsNullOrEmpty(
                m_DropInfos[m_Index].boxSpriteName))
            {
                var sprite = temp.GetComponent<UISprite>();
                sprite.spriteName = m_DropInfos[m_Index].boxSpriteName;
            }

            m_Tts.Add(tt);
            tt.delay = UnityEngine.Random.Range(0f, 3f);
            v3.x = v3.x + randomX;
            v3.y = v3.y + randomY;
            temp.transform.position = v3;
            temp.SetActive(true);

            ShowDropThing(temp);
        }
    }

    void ShowDropThing(GameObject go, float delay = 0)
    {
        List<Vector3> vectors = new List<Vector3>();
        Vector3 pos = go.transform.position;

        // A value above 0.5 mirrors the path to the right, otherwise to the left; the offsets are
        // relative to the box's current position.
        float flag = UnityEngine.Random.value;
        int index = UnityEngine.Random.Range(0, 4);
        var list = m_Positions[index];
        foreach (var temp in list)
        {
            float xPoint = flag > 0.5f ? pos.x + temp.x : pos.x - temp.x;
            Vector3 v1 = new Vector3(xPoint, pos.y + temp.y);
            vectors.Add(v1);
        }
        // The box follows the path over 1.5 seconds with sine easing and no looping.
        iTween.MoveTo(go, iTween.Hash(
            "path", vectors.ToArray(),
            "time", 1.5f, "delay", delay,
            "easeType", iTween.EaseType.easeInOutSine,
            "looptype", "none"));
    }

    void CreateDropEffect()
    {
        // Does nothing if the battle panel is gone.
        var panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (!panel)
        {
            return;
        }
        panel.CreateDropEffect();
    }
}
