/*
 * Shows a tabbed FAQ. On wake it parses a text config into category headers, each mapped to an
 * ordered list of question/answer pairs. It then builds one tag button per category and selects
 * the first. Clicking a tag destroys the previous answer cells and stacks new ones vertically in
 * the text scroll view. OpenPanel must be the entry point: it records in static state which panel
 * to hide, and onClick_Close reactivates that same panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FAQPanel : ViewPanel
{
    const string TYPE_SEPARATOR = "####";

    public GameObject TagScroll;
    public GameObject TagCell;
    public int TagHeight = 80;
    public UIScrollView TextScroll;
    public GameObject TextCell;
    /// <summary>
    /// Set by OpenPanel and read by onClick_Close. Because it is static, it outlives panel
    /// instances, and a second OpenPanel call overwrites it.
    /// </summary>
    static ePanelType backPanelType;

    Dictionary<string, List<Pair<string, string>>> textDict = new Dictionary<string, List<Pair<string, string>>>();
    List<GameObject> textGoList = new List<GameObject>();

    UIButton lastButton;

    public static void OpenPanel( ePanelType panelType )
    {
        backPanelType = panelType;
        UIManager.Instance.SetPanelActive( backPanelType, false );
        UIManager.Instance.ShowPanel( ePanelType.FAQPanel, 0 );
    }
    
    void Awake()
    {
        textDict = parse( "Config/FAQ" );
        initTags();

        // Both scroll views sit 10000 units away for the first 0.1 seconds after Awake, then the
        // timer moves them back by the same offset.
        Vector3 offset = Vector3.one * 10000;
        TagScroll.transform.localPosition += offset;
        TextScroll.transform.localPosition += offset;

        MyTimer.SetTimeout( gameObject, 0.1f, delegate( object param )
        {
            TagScroll.transform.localPosition -= offset;
            TextScroll.transform.localPosition -= offset;
        }, null );
    }

    /// <summary>
    /// A line starting with #### opens a new category named by the rest of that line, and a
    /// repeated name makes Dictionary.Add throw. Pairs read before the first header go into a list
    /// that is never put in the dictionary.
    /// </summary>
    Dictionary<string, List<Pair<string, string>>> parse( string path )
    {
        Dictionary<string, List<Pair<string, string>>> dict = new Dictionary<string, List<Pair<string, string>>>();
        string text = GlobalConfigTable.Instance.loadConfig( path );
        text = text.Replace( "\r", string.Empty );
        string[] lines = text.Split( '\n' );

        List<Pair<string, string>> list = new List<Pair<string, string>>();
        Pair<string, string> item = new Pair<string, string>( string.Empty, string.Empty );
        
        for( int i = 0; i < lines.Length; i++ )
        {
            if( lines[i].StartsWith( TYPE_SEPARATOR ) )
            {
                list = new List<Pair<string, string>>();
                string str = lines[i].Substring( TYPE_SEPARATOR.Length );
                dict.Add( str, list );
                continue;
            }

            // A question or answer line must contain its full-width-colon marker within the first
            // 20 characters, and literal \n sequences become real newlines. A pair is stored only
            // when its A line arrives, so a Q line with no A line after it is not kept.
            int qindex = lines[i].IndexOf( "Q：" );
            if( qindex != -1 && qindex < 20 )
            {
                item = new Pair<string, string>( string.Empty, string.Empty );
                item.first = lines[i].Replace( "\\n", "\n" );
            }
            int aindex = lines[i].IndexOf( "A：" );
            if( aindex != -1 && aindex < 20 )
            {
                item.second = lines[i].Replace( "\\n", "\n" );
                list.Add( item );
            }
        }

        return dict;
    }

    void initTags()
    {
        int count = 0;
        foreach( string tag in textDict.Keys )
        {
            GameObject tagGo = Instantiate( TagCell ) as GameObject;
            tagGo.SetActive( true );
            tagGo.transform.parent = TagCell.transform.parent;
            tagGo.transform.localScale = Vector3.one;
            // Tags stack downward by TagHeight; with the default of 80, the third tag sits at y =
            // -160.
            tagGo.transform.localPosition = new Vector3( 0f, -TagHeight * count, 0f );
            tagGo.GetComponent<UIButton>().onClick.Add( new EventDelegate( delegate() { onClick_Tag( tagGo ); } ) );
            Util.getChildren( tagGo, "Name", 0 ).GetComponent<UILabel>().text = tag;

            // The first tag is selected at once, so answers show before any click.
            if( count == 0 )
                onClick_Tag( tagGo );
            count++;
        }
        TagCell.SetActive( false );
        TextCell.SetActive( false );
    }

    void onClick_Tag( GameObject go )
    {
        string tag = Util.getChildren( go, "Name", 0 ).GetComponent<UILabel>().text;
        if( !textDict.ContainsKey( tag ) )
            return;
        UIButton button = go.GetComponent<UIButton>();
        // The clicked button is disabled to mark the current selection and the previous one is
        // re-enabled; lastButton is null on the first call.
        Util.SetButtonStatus( button, false );
        Util.SetButtonStatus( lastButton, true );
        lastButton = button;

        for( int j = 0; j < textGoList.Count; j++ )
            Destroy( textGoList[j] );
        textGoList.Clear();

        TextScroll.ResetPosition();
        TextScroll.currentMomentum = Vector3.zero;

        List<Pair<string, string>> textList = textDict[tag];
        int offsetY = 0;
        // Cells stack downward from y = 0. Each cell is centered half its label height below
        // offsetY, its background is 20 taller than the label, and offsetY then drops by label
        // height plus 30. With label heights 100 and 60, the centers fall at -50 and -160 and
        // offsetY ends at -220.
        for( int i = 0; i < textList.Count; i++ )
        {
            GameObject textGo = Instantiate( TextCell ) as GameObject;
            textGo.SetActive( true );
            textGoList.Add( textGo );
            textGo.transform.parent = TextCell.transform.parent;
            textGo.transform.localScale = Vector3.one;

            UILabel label = Util.getChildren( textGo, "Text", 0 ).GetComponent<UILabel>();
            label.text = textList[i].first + "\n\n" + textList[i].second;
            textGo.transform.localPosition = new Vector3( 0f, offsetY - label.height * 0.5f, 0f );

            UISprite sprite = Util.getChildren( textGo, "Image", 0 ).GetComponent<UISprite>();
            sprite.SetDimensions( 620, label.height + 20 );

            offsetY -= ( label.height + 30 );
        }
    }

    public void onClick_Close()
    {
        UIManager.Instance.SetPanelActive( backPanelType, true );
        UIManager.Instance.ClosePanel( ePanelType.FAQPanel, 0 );
    }
}
