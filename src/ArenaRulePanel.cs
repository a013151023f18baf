/*
 * Builds the arena rules text in Awake by cloning hidden template labels into Area and stacking
 * them downward, with curHeight holding the next y position. There are three sections, each a
 * subtitle followed by lines read from consecutive language ids. Text equal to its own id is
 * treated as missing and skipped. Reward lines come as "text#rewards" and add one icon cell per
 * "currency:amount" pair.
 */
using UnityEngine;

public class ArenaRulePanel : ViewPanel
{
    private const int INIT_HEIGHT = -5;
    private const int LINE_SPACE = 9;
    private const int SECTION_SPACE = 36;

    public GameObject Grid;
    public GameObject Area;
    public UILabel Title;
    public UILabel SubTitleCell;
    public UILabel ItemCell;
    public UILabel RewardCell;

    /// <summary>
    /// Y position for the next label; each label moves it down by its height plus the gap before
    /// the following one.
    /// </summary>
    private int curHeight = INIT_HEIGHT;

    private UILabel createText(UILabel original, string text, int spaceHeight)
    {
        // The first label gets no leading gap, e.g. a 20-high label at -5 leaves -25, and a
        // following item starts at -34.
        if (curHeight != INIT_HEIGHT)
        {
            curHeight -= spaceHeight;
        }

        GameObject obj = GameObject.Instantiate(original.gameObject) as GameObject;
        obj.SetActive(true);
        obj.transform.parent = Area.transform;
        obj.transform.localScale = Vector3.one;
        Vector3 pos = original.transform.localPosition;
        pos.y = curHeight;
        obj.transform.localPosition = pos;

        UILabel label = obj.GetComponent<UILabel>();
        label.text = text;
        curHeight -= label.height;
        return label;
    }

    private void insertSubTitle(int languageId)
    {
        string text = Language.Lang(languageId);
        // A returned text equal to the id counts as missing, so that subtitle is left out.
        if (text != languageId + string.Empty)
        {
            insertSubTitle(text);
        }
    }

    private void insertSubTitle(string text)
    {
        createText(SubTitleCell, text, SECTION_SPACE);
    }

    private void insertItem(string text)
    {
        createText(ItemCell, text, LINE_SPACE);
    }

    private void insertReward(string text, string rewardsText)
    {
        UILabel label = createText(RewardCell, text, LINE_SPACE);

        // Rounds the label width down to a multiple of 40 and adds 60, e.g. 175 gives 220.
        int setLeft = label.width / 40 * 40 + 60;
        Util.getChildren(label.gameObject, "Node").transform.localPosition = new Vector3(setLeft, 0, 0);
        GameObject itemCell = Util.getChildren(label.gameObject, "RewardItemCell");

        // Entries are "currency:amount" pairs separated by ';'; malformed entries are skipped but
        // still use up an index, leaving a 140-unit gap.
        string[] rewards = rewardsText.Split(';');
        for (int i = 0; i < rewards.Length; ++i)
        {
            string[] items = rewards[i].Split(':');
            if (items.Length != 2)
            {
                continue;
            }

            GameObject go = GameObject.Instantiate(itemCell) as GameObject;
            go.transform.parent = itemCell.transform.parent;

            go.transform.localPosition = new Vector3(i * 140, 0, 0);
            go.transform.localScale = Vector3.one;

            Util.getChildren(go, "Icon").GetComponent<UISprite>().spriteName = RulePanel.GetCurrencySpriteName(items[0]);
            Util.getChildren(go, "Value").GetComponent<UILabel>().text = "* " + items[1];
        }
        // The template cell is hidden once all copies exist.
        itemCell.SetActive(false);
    }

    void Awake()
    {
        Title.text = Language.Lang(1570314);

        insertSubTitle(1240100);
        insertItem(Language.Lang(1240101));

        // Scans a fixed id range; only texts that split into exactly two parts on '#' become
        // reward lines.
        for (int i = 1240121; i < 1240200; i++)
        {
            string[] lang = Language.Lang(i).Split('#');
            if (lang.Length == 2)
            {
                insertReward(lang[0], lang[1]);
            }
        }

        insertSubTitle(1240200);
        for (int i = 1240201; i < 1240300; i++)
        {
            string lang = Language.Lang(i);
            if (lang != i + string.Empty)
            {
                insertItem(Language.Lang(i));
            }
        }

        insertSubTitle(1240300);
        for (int i = 1240301; i < 1240400; i++)
        {
            string lang = Language.Lang(i);
            if (lang != i + string.Empty)
            {
                insertItem(Language.Lang(i));
            }
        }
    }

    void Update()
    {
        // Cancels the parent's x and y scale, e.g. a parent scale of 0.5 gives the grid a scale of
        // 2.
        Vector3 s = Grid.transform.parent.localScale;
        Grid.transform.localScale = new Vector3(1 / s.x, 1 / s.y, 1);
    }

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.ArenaRulePanel);
    }
}
