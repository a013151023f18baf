/*
 * Builds a folder-style main menu from three tab-separated tables: item id to child path, folder
 * id to icon and language key, and folder-to-entry rows. The static Parse methods fill shared
 * tables, and Awake maps items to scene objects and slot positions, then lays out the root.
 * Clicking a folder calls Typography, whose OnInTween chain moves it to slot 0 and spawns its
 * children; clicking it again as back runs the OnOutTween chain to rebuild the parent. Each step
 * starts the next from a tween finish callback, with m_AllBan blocking input until the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainPanelFolder : MonoBehaviour
{
	public MainPanelMenu mainPanelMenu;
	public string parentFolderId;
	public string folderId;
	public GameObject newFlag;
	public GameObject back;
	public UISprite iconSprite;
	public UILabel txt;
	public UILabel newNum;

	private bool hasNew;

	/// <summary>
	/// True swaps the icon, label and new flag for the back graphic and remembers whether the flag
	/// was on; false restores them and sets the flag to that remembered state.
	/// </summary>
	public bool showBack
	{
		set
		{
			if (value)
			{
				hasNew = newFlag.activeSelf;
				back.SetActive(true);
				iconSprite.gameObject.SetActive(false);
				newFlag.SetActive(false);
				txt.gameObject.SetActive(false);
				newFlag.GetComponent<UISprite>().alpha = 0;
			}
			else
			{
				back.SetActive(false);
				iconSprite.gameObject.SetActive(true);
				newFlag.SetActive(hasNew);
				txt.gameObject.SetActive(true);
				newFlag.GetComponent<UISprite>().alpha = 1;
			}
		}
	}

	public string iconSpriteName
	{
		set
		{
			iconSprite.spriteName = value;
		}
	}

	public bool showNewflag
	{
		set
		{
			newFlag.SetActive(value);
		}
	}

	public string text
	{
		set
		{
			txt.text = value;
		}
	}

	public string newNumText
	{
		set
		{
			newNum.text = value;
		}
	}

	void Reset()
	{
		iconSprite = transform.FindComponent<UISprite>("Icon");
		newFlag = transform.Find("new").gameObject;
		back = transform.Find("Back").gameObject;
		txt = transform.FindComponent<UILabel>("Txt");
		newNum = transform.FindComponent<UILabel>("new/num");
	}

	public void OnClick()
	{
		mainPanelMenu.Typography(parentFolderId, folderId);
	}
}

public class MainPanelMenu : MonoBehaviour
{
	private class Folder
	{
		public string iconSprite;
		public int lang;
	}

	/// <summary>
	/// One table row: an entry id placed in a folder at a slot index.
	/// </summary>
	private class RelationShip
	{
		public string folderId;
		public string id;
		public int index;
	}

	/// <summary>
	/// Static tables shared by every menu instance and filled by the Parse methods. Ids starting
	/// with i are treated as items and those starting with f as folders.
	/// </summary>
	static Dictionary<string, string> m_Items = new Dictionary<string, string>();
	static Dictionary<string, Folder> m_Folders = new Dictionary<string, Folder>();
	static List<RelationShip> m_RelationShips = new List<RelationShip>();

	// itemId folderId
	public static void ParseItem(string tData)
	{
		string[] lines = tData.Split('\n');
		if (lines.Length <= 0)
			return;
		
		m_Items.Clear();
		// Starts at 1 to skip the header row. The last split piece is skipped; it is the empty
		// piece when the text ends in a newline, so a final row without one is dropped.
		for (int i = 1; i != lines.Length; ++i)
		{
			if(i == lines.Length - 1)
			{
				continue;
			}
			
			string[] lineInfo = lines[i].Split('\t');
			int j = 0;
			// The second column is a child path under the menu, later passed to transform.Find in
			// Awake; a trailing \r is trimmed.
			string id = lineInfo[j++];
			string cmdIdDesc = lineInfo[j++];
			if( cmdIdDesc.EndsWith("\r") )
				cmdIdDesc = cmdIdDesc.Substring( 0, cmdIdDesc.Length - 1 );
			
			m_Items.Add( id, cmdIdDesc );
		}
	}

	// folderId iconSprite lang
	public static void ParseFolder(string tData)
	{
		string[] lines = tData.Split('\n');
		if (lines.Length <= 0)
			return;
		
		m_Folders.Clear();
		// The root id gets no icon or language data, but the ContainsKey checks in Typography and
		// ParseRelationship still accept it.
		m_Folders.Add("folder-", null);
		for (int i = 1; i != lines.Length; ++i)
		{
			if(i == lines.Length - 1)
			{
				continue;
			}
			
			string[] lineInfo = lines[i].Split('\t');
			int j = 0;
			string id = lineInfo[j++];
			Folder f = new Folder();
			f.iconSprite = lineInfo[j++];
			f.lang = int.Parse(lineInfo[j++]);
			
			m_Folders.Add( id, f );
		}
	}

	// folderId id
	public static void ParseRelationship(string tData)
	{
		// ParseItem and ParseFolder must run first, because each row is checked against their
		// tables. The first bad row logs an error and stops parsing the remaining rows.
		string[] lines = tData.Split('\n');
		if (lines.Length <= 0)
			return;
		
		m_RelationShips.Clear();
		for (int i = 1; i != lines.Length; ++i)
		{
			if(i == lines.Length - 1)
			{
				continue;
			}

			string[] lineInfo = lines[i].Split('\t');
			int j = 0;
			RelationShip rs = new RelationShip();
			rs.folderId = lineInfo[j++];
			rs.id = lineInfo[j++];
			if( rs.id.EndsWith("\r") )
				rs.id = rs.id.Substring( 0, rs.id.Length - 1 );
			rs.index = 0;

			// 错误
			if ( !m_Folders.ContainsKey ( rs.folderId ) )
			{
				Debug.LogError("folderId(" + rs.folderId + ") error in relationship.txt");
				break;
			}
			if ( !m_Items.ContainsKey ( rs.id ) && !m_Folders.ContainsKey ( rs.id ) )
			{
				Debug.LogError("id(" + rs.id + ") error in relationship.txt");
				break;
			}
			// index becomes the count of earlier rows in the same folder, so rows a, b, c under
			// one folder get 0, 1, 2. A repeated id in that folder gets -1, which has no position
			// and is never shown.
			foreach ( RelationShip rel in m_RelationShips )
			{
				if ( rel.folderId.Equals( rs.folderId ) )
				{
					RelationShip frs = m_RelationShips.Find( delegate (RelationShip r){
						return r.folderId == rs.folderId && r.id == rs.id;
					} );
					if ( frs != null )
					{
						Debug.LogError("Duplicate id(" + rs.id + ") in folder(" + rs.folderId + ")");
						rs.index = -1;
						break;
					}
					rs.index = rs.index + 1;
				}
			}

			m_RelationShips.Add( rs );
		}
	}

	private Dictionary<string, GameObject> m_ItemObjects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Maps slot numbers 0–5 to local positions taken from item objects in Awake. In an open
	/// subfolder, slot 0 holds the folder itself and its children use index+1.
	/// </summary>
	private Dictionary<int, Vector3> m_Positions = new Dictionary<int, Vector3>();
	private string m_KeyFolder;
	/// <summary>
	/// Stack of open folder ids from the root down; the parent of the open folder sits at Count-2.
	/// </summary>
	private List<string> m_Hierarchy = new List<string>();
	
	/// <summary>
	/// m_Ban is shown while a subfolder is open. m_AllBan is shown during open and close animations
	/// and makes Typography and OnClickBack return early.
	/// </summary>
	private GameObject m_Ban;
	private GameObject m_AllBan;
	private GameObject m_RootFolder;

	public float tweenDuration = .2f;  // 切换文件夹动画时间

	/// <summary>
	/// First step of closing the open folder: fades its shown children out and slides them to slot
	/// 0. Only the last tween started gets the finish callback; with no children, the next step
	/// runs at once.
	/// </summary>
	public void OnClickBack()
	{
		if ( m_AllBan.activeSelf )
		{
			return;
		}
		
		m_AllBan.SetActive(true);
		
		TweenPosition tp = null;
		Each(m_KeyFolder, delegate(RelationShip rs) {
			if ( rs.id.Equals ( m_KeyFolder ) )
			{
				return;
			}
			GameObject go = null;
			if ( rs.id.StartsWith( "i" ) )
			{
				go = m_ItemObjects[rs.id];
			}
			else
			{
				go = getFolder ( rs.id );
			}
			if ( go )
			{
				TweenAlpha.Begin( go, tweenDuration, 0 );
				tp = TweenPosition.Begin ( go, tweenDuration, m_Positions[0] );
			}
		});
		
		if ( tp != null )
			tp.SetOnFinished(OnOutTween1);
		else
			OnOutTween1();
	}
	
	/// <summary>
	/// Hides all items, then finds the open folder's index in its parent and slides the folder back
	/// there without the back graphic. Under a subfolder parent the slot is index+1, because slot 0
	/// holds that parent.
	/// </summary>
	void OnOutTween1()
	{
		GameObject go = getFolder(m_KeyFolder);
		if ( !go )
		{
			return;
		}
		foreach( GameObject item in m_ItemObjects.Values )
		{
			item.SetActive(false);
		}
		
		string folderId = m_Hierarchy[m_Hierarchy.Count - 2];
		int index = 0;
		Each(folderId, delegate(RelationShip rs) {
			if ( rs.id.Equals( m_KeyFolder ) )
				index = rs.index;
		});
		
		TweenPosition tp = null;
		go.GetComponent<MainPanelFolder>().showBack = false;
		if ( folderId.Equals ("folder-") )
			tp = TweenPosition.Begin ( go, tweenDuration, m_Positions[index ] );
		else
			tp = TweenPosition.Begin ( go, tweenDuration, m_Positions[index + 1] );
		
		tp.SetOnFinished(OnOutTween2);
	}
	
	/// <summary>
	/// Rebuilds the parent's view. Returning to the root destroys the folder object and resets the
	/// hierarchy. Otherwise a new object for the parent is placed at slot 0 with a back click, and
	/// the hierarchy is popped.
	/// </summary>
	void OnOutTween2()
	{
		string folderId = m_Hierarchy[m_Hierarchy.Count - 2];
		
		DelAllFolder();
		
		foreach( GameObject itemObj in m_ItemObjects.Values )
		{
			itemObj.GetComponent<UIWidget>().alpha = 0;
		}
		
		TweenAlpha ta = null;
		string newFolderId = null;
		int offset = 0;
		if ( folderId.Equals("folder-") )
		{
			Destroy(getFolder(m_KeyFolder));
			m_KeyFolder = "folder-";
			m_Ban.SetActive(false);
			m_Hierarchy.Clear();
			m_Hierarchy.Add(m_KeyFolder);
		}
		else
		{
			m_KeyFolder = folderId;
			newFolderId = m_Hierarchy[m_Hierarchy.Count - 3];
			offset = 1;
			GameObject folder = NGUITools.AddChild ( gameObject, m_RootFolder );
			Transform trans = folder.transform;
			trans.localPosition = m_Positions[0];
			trans.GetComponent<UIWidget>().alpha = 0;
			ta = TweenAlpha.Begin( trans.gameObject, tweenDuration, 1);
			MainPanelFolder mpf = folder.GetComponent<MainPanelFolder>();
			mpf.parentFolderId = newFolderId;
			mpf.folderId = folderId;
			
			Folder f = MainPanelMenu.m_Folders[mpf.folderId];
			
			mpf.text = Language.Lang(f.lang);
			UIEventTrigger uiet = folder.GetComponent<UIEventTrigger>();
			EventDelegate.Set(uiet.onClick, OnClickBack);
			int num = NewNum(mpf.folderId, 0);
			if ( num == 0 )
			{
				mpf.showNewflag = false;
			}
			else
			{
				mpf.showNewflag = true;
				mpf.newNumText = num.ToString();
			}
			mpf.mainPanelMenu = this;
			mpf.iconSpriteName = f.iconSprite;
			
			folder.name = "Folder_" + folderId;
			
			folder.SetActive(true);
			mpf.showBack = true;
			
			m_Hierarchy.RemoveAt(m_Hierarchy.Count - 1);
		}
		Each(m_KeyFolder, delegate(RelationShip rs) {
			if ( rs.id.Equals ( m_KeyFolder ) || !m_Positions.ContainsKey(rs.index + offset) )
			{
				return;
			}
			if ( rs.id.StartsWith("i") )
			{
				
				Transform itemTrans = m_ItemObjects[rs.id].transform;
				itemTrans.localPosition = m_Positions[rs.index + offset];
				ta = TweenAlpha.Begin(itemTrans.gameObject, tweenDuration, 1);
				m_ItemObjects[rs.id].SetActive(true);
			}
			else if ( rs.id.StartsWith("f") )
			{
				GameObject existObj = getFolder(rs.id);
				// The folder just closed survived DelAllFolder because it was the open folder
				// then. It is reused, and its click is switched from OnClickBack back to opening
				// itself.
				if ( existObj && offset != 0)
				{
					var existMpf = existObj.GetComponent<MainPanelFolder>();
					EventDelegate.Set(existObj.GetComponent<UIEventTrigger>().onClick, existMpf.OnClick);
					return;
				}
				GameObject folder = NGUITools.AddChild ( gameObject, m_RootFolder );
				Transform trans = folder.transform;
				trans.localPosition = m_Positions[rs.index + offset];
				ta = TweenAlpha.Begin( trans.gameObject, tweenDuration, 1);
				
				MainPanelFolder mpf = folder.GetComponent<MainPanelFolder>();
				mpf.parentFolderId = rs.folderId;
				mpf.folderId = rs.id;
				Folder f = MainPanelMenu.m_Folders[mpf.folderId];
				
				mpf.text = Language.Lang(f.lang);
				int num = NewNum(mpf.folderId, 0);
				if ( num == 0 )
				{
					mpf.showNewflag = false;
				}
				else
				{
					mpf.showNewflag = true;
					mpf.newNumText = num.ToString();
				}
				mpf.mainPanelMenu = this;
				mpf.iconSpriteName = f.iconSprite;
				
				folder.name = "Folder_" + rs.id;
				
				folder.SetActive(true);
			}
		});
		ta.SetOnFinished(OnOutTween3);
	}
	
	void OnOutTween3()
	{
		this.StartWaitForEndOfFrame(delegate() {
			m_AllBan.SetActive(false);
		});
	}

	/// <summary>
	/// The static tables must already be parsed. An item id whose text from the fifth character
	/// parses to 0–5 also supplies that slot's position, e.g. item3 gives slot 3. Ids that don't
	/// parse, or whose path isn't found, are removed from the shared m_Items. Ends by laying out
	/// the root.
	/// </summary>
	void Awake()
	{
		List<string> ls = new List<string>();
		foreach(string id in m_Items.Keys)
		{
			int pos = -1;
			try
			{
				pos = int.Parse(id.Substring(4));
			}
			catch
			{
				ls.Add( id );
				continue;
			}
			Transform trans = transform.Find( m_Items[id] ) ;
			if ( trans == null)
			{
				ls.Add( id );
			}
			else
			{
				if ( pos >= 0 && pos < 6 )
				{
					m_Positions.Add(pos, trans.localPosition);
				}
				m_ItemObjects.Add(id, trans.gameObject);
			}
		}
		
		foreach(string del in ls)
		{
			m_Items.Remove(del);
		}
		
		m_Ban = transform.Find("Ban").gameObject;
		m_AllBan = transform.Find("AllBan").gameObject;
		m_RootFolder = transform.Find("Root_Folder").gameObject;
	
		m_Ban.SetActive(false);
		m_AllBan.SetActive(false);
		m_RootFolder.SetActive(false);
	
		Desktop();
	}
	
	void OnEnable()
	{
		MainPanel.newFlagUpdate += NewFlagUpdate;
	}
	
	void OnDisable()
	{
		MainPanel.newFlagUpdate -= NewFlagUpdate;
	}
	
	/// <summary>
	/// Runs on MainPanel.newFlagUpdate while enabled and refreshes the badge count on each Folder_
	/// object.
	/// </summary>
	void NewFlagUpdate()
	{
		MainPanelFolder[] mpfs = transform.GetComponentsInChildren<MainPanelFolder>();
		foreach( var m in mpfs)
		{
			if ( !m.gameObject.name.StartsWith("Folder_"))
			{
				continue;
			}
			int num = NewNum(m.folderId, 0);
			if ( num == 0 )
			{
				m.showNewflag = false;
			}
			else
			{
				m.showNewflag = true;
				m.newNumText = num.ToString();
			}
		}
	}

	/// <summary>
	/// Opening the root rebuilds its layout at once with no tween. Any other known folder blocks
	/// input, is pushed onto m_Hierarchy and starts the open chain from its parent. Unknown ids and
	/// calls made during an animation are ignored.
	/// </summary>
	public void Typography(string parentFolderId, string folderId)
	{
		if ( !m_Folders.ContainsKey(folderId) )
		{
			return;
		}
		if ( m_AllBan.activeSelf)
		{
			return;
		}

		m_KeyFolder = folderId;
		// Earlier tweens can leave items at alpha 0, so alpha is restored to 1 here.
		foreach( GameObject itemObj in m_ItemObjects.Values )
		{
			itemObj.GetComponent<UIWidget>().alpha = 1;
		}

		if ( folderId.Equals("folder-") )
		{
			m_Hierarchy.Clear();
			m_Hierarchy.Add("folder-");
			
			DelAllFolder();
			
			foreach( GameObject itemObj in m_ItemObjects.Values )
			{
				itemObj.SetActive(false);
			}
			
			m_Ban.SetActive(false);
			foreach( RelationShip rs in m_RelationShips )
			{
				if ( rs.folderId.Equals ( "folder-" ) && m_Positions.ContainsKey(rs.index))
				{
					if ( rs.id.StartsWith ( "i" ))
					{
						Transform itemTrans = m_ItemObjects[rs.id].transform;
						itemTrans.localPosition = m_Positions[rs.index];
						m_ItemObjects[rs.id].SetActive(true);
					}
					else
					{
						if ( rs.id.StartsWith("f") )
						{
							GameObject folder = NGUITools.AddChild ( gameObject, m_RootFolder );
							Transform trans = folder.transform;
							trans.localPosition = m_Positions[rs.index];
							
							MainPanelFolder mpf = folder.GetComponent<MainPanelFolder>();
							mpf.parentFolderId = rs.folderId;
							mpf.folderId = rs.id;

							Folder f = MainPanelMenu.m_Folders[mpf.folderId];
							
							mpf.text = Language.Lang(f.lang);
							this.StartWaitForEndOfFrame( delegate() {
								int _num = NewNum(mpf.folderId, 0);
								if ( _num == 0 )
								{
									mpf.showNewflag = false;
								}
								else
								{
									mpf.showNewflag = true;
									mpf.newNumText = _num.ToString();
								}
							});
							mpf.mainPanelMenu = this;
							mpf.iconSpriteName = f.iconSprite;

							folder.name = "Folder_" + rs.id;
							
							folder.SetActive(true);
						}
					}
				}
			}
			
			return;
		}
		m_AllBan.SetActive(true);
		m_Hierarchy.Add(m_KeyFolder);
		
		OnInTween0(parentFolderId);
	}

	/// <summary>
	/// Fades out every shown entry of the parent except the clicked folder, plus the parent's own
	/// object when it sits at slot 0 of a subfolder view.
	/// </summary>
	void OnInTween0(string folderId)
	{
		TweenAlpha ta = null;
		Each(folderId, delegate(RelationShip rs) {
			if ( rs.id.Equals ( m_KeyFolder ) )
			{
				return;
			}
			if
			(rs.id.StartsWith ( "i" ))
			{
				ta = TweenAlpha.Begin( m_ItemObjects[rs.id], tweenDuration, 0 );
			}
			else
			{
				ta = TweenAlpha.Begin( getFolder(rs.id), tweenDuration, 0 );
			}
		});

		GameObject go = getFolder(folderId);
		if ( go)
		{
			ta = TweenAlpha.Begin( go, tweenDuration, 0 );
		}
		ta.SetOnFinished(OnInTween1);
	}
	
	void OnInTween1()
	{
		GameObject go = getFolder(m_KeyFolder);
		if ( !go )
		{
			return;
		}
		
		foreach( GameObject item in m_ItemObjects.Values )
		{
			item.SetActive(false);
		}
		
		Transform folderTrans = go.transform;
		TweenPosition tp = TweenPosition.Begin(folderTrans.gameObject, tweenDuration, m_Positions[0]);
		folderTrans.GetComponent<MainPanelFolder>().showBack = true;
		tp.SetOnFinished(OnInTween2);
	}
	
	/// <summary>
	/// Turns the folder's click into back and deletes every other folder object, then spawns the
	/// children. Each child starts at slot 0, slides to slot index+1 and fades in, so a subfolder
	/// shows at most indexes 0–4.
	/// </summary>
	void OnInTween2()
	{
		GameObject go = getFolder(m_KeyFolder);
		if ( !go )
		{
			return;
		}
		
		UIEventTrigger uiet = go.GetComponent<UIEventTrigger>();
		EventDelegate.Set(uiet.onClick, OnClickBack);
		
		DelAllFolder();
		
		foreach( GameObject itemObj in m_ItemObjects.Values )
		{
			itemObj.GetComponent<UIWidget>().alpha = 0;

		}

		TweenPosition tp = null;
		Each(m_KeyFolder, delegate(RelationShip rs) {
			if ( !m_Positions.ContainsKey(rs.index + 1) )
			{
				return;
			}
			if ( rs.id.StartsWith ( "i" ))
			{
				Transform itemTrans = m_ItemObjects[rs.id].transform;
				itemTrans.localPosition = m_Positions[0];
				tp = TweenPosition.Begin(itemTrans.gameObject, tweenDuration, m_Positions[rs.index + 1]);
				TweenAlpha.Begin(itemTrans.gameObject, tweenDuration, 1);
				m_ItemObjects[rs.id].SetActive(true);
			}
			else if ( rs.id.StartsWith("f") )
			{
				GameObject folder = NGUITools.AddChild ( gameObject, m_RootFolder );
				Transform trans = folder.transform;
				trans.localPosition = m_Positions[0];
				tp = TweenPosition.Begin(trans.gameObject, tweenDuration, m_Positions[rs.index + 1]);
				trans.GetComponent<UIWidget>().alpha = 0;
				TweenAlpha.Begin( trans.gameObject, tweenDuration, 1);
				
				MainPanelFolder mpf = folder.GetComponent<MainPanelFolder>();
				mpf.parentFolderId = rs.folderId;
				mpf.folderId = rs.id;
				Folder f = MainPanelMenu.m_Folders[mpf.folderId];
				
				mpf.text = Language.Lang(f.lang);
				int num = NewNum(mpf.folderId, 0);
				if ( num == 0 )
				{
					mpf.showNewflag = false;
				}
				else
				{
					mpf.showNewflag = true;
					mpf.newNumText = num.ToString();
				}
				mpf.mainPanelMenu = this;
				mpf.iconSpriteName = f.iconSprite;
				
				folder.name = "Folder_" + rs.id;
				
				folder.SetActive(true);
			}
		});
		
		if ( tp != null )
			tp.SetOnFinished(OnInTween3);
		else
			OnInTween3();
	}
	
	void OnInTween3()
	{
		this.StartWaitForEndOfFrame(delegate() {
			m_AllBan.SetActive(false);
			m_Ban.SetActive(true);
		});
	}

	/// <summary>
	/// Visits, in parse order, the rows of one folder whose index has a slot position.
	/// </summary>
	void Each(string folderId, global::System.Action<RelationShip> action)
	{
		foreach ( RelationShip rs in m_RelationShips )
		{
			if ( rs.folderId.Equals( folderId ) && m_Positions.ContainsKey(rs.index))
			{
				action(rs);
			}
		}
	}

	void Desktop()
	{
		Typography(string.Empty, "folder-");
	}

	// 根據文件夾取得new flag的數量
	int NewNum(string folder, int baseNum)
	{
		// Counts items with an active new child in a folder and, recursively, in its subfolders,
		// carrying the running total through baseNum. E.g. f1 holding one flagged item and
		// subfolder f2, which holds one flagged and one plain item, returns 2. Unlike Each, it
		// ignores slots.
		foreach ( RelationShip rs in m_RelationShips )
		{
			if ( rs.folderId.Equals(folder))
			{
				if ( rs.id.StartsWith ( "i" ) )
				{
					Transform item = m_ItemObjects[rs.id].transform;
					Transform nn = item.Find("new");
					if ( nn && nn.gameObject.activeSelf)
					{
						baseNum ++;
					}
				}
				else if ( rs.id.StartsWith("f"))
				{
					baseNum = NewNum(rs.id, baseNum);
				}
			}
		}
		return baseNum;
	}

	/// <summary>
	/// Folder objects are direct children named Folder_ followed by their id.
	/// </summary>
	GameObject getFolder(string folderId)
	{
		Transform t = transform.Find("Folder_" + folderId);
		if ( !t ) return null;
		return t.gameObject;
	}

	void DelAllFolder()
	{
		// Includes inactive children. The Root_Folder template doesn't match the prefix, and the
		// open folder is kept; Destroy takes effect at the end of the frame.
		MainPanelFolder[] mpfs = transform.GetComponentsInChildren<MainPanelFolder>(true);
		foreach(var mp in mpfs)
		{
			if ( mp && mp.name.StartsWith("Folder") && mp.folderId != m_KeyFolder)
			{
				Destroy(mp.gameObject);
			}
		}
	}
}
