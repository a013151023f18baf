/*
 * Drives a reward-box button. It listens to NewresultManager's ChoeseBoxStata event and shows a
 * closed box with or without the effect, or an opened box, for the reported GetAwardResult. On
 * click it opens NewresultPanel with the id and items stored by SetValue, or shows a pop message
 * for GAR_Geted.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;

public class NewresultBtn : MonoBehaviour
{
    public GameObject closedBox;
    public GameObject openedBox;
    public GameObject CanReceiveEffect;
    public NewresultPanel.MType mtype;//检测类型
    [HideInInspector]
    public NoParamCallback callback;

    GetAwardResult curType = GetAwardResult.GAR_Unknown;

    int id;
    Dictionary<int, int> itemArray;

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; it finds the three
    /// children by name.
    /// </summary>
    void Reset()
    {
        closedBox = Util.getChildren(this.gameObject, "ClosedBox");
        openedBox = Util.getChildren(this.gameObject, "OpenBox");
        CanReceiveEffect = Util.getChildren(this.gameObject, "Effect");
    }

    /// <summary>
    /// Subscribed in Awake and removed in OnDestroy, so a destroyed button is no longer called by
    /// the manager.
    /// </summary>
    void Awake()
    {
        NewresultManager.Instance.ChoeseBoxStata += ShowNewresultIcon;
    }

    void OnDestroy()
    {
        NewresultManager.Instance.ChoeseBoxStata -= ShowNewresultIcon;
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated item id, so info must hold each id once.
    /// </summary>
    public void SetValue(int id, List<ObjectInfo> info)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        foreach (ObjectInfo i in info)
        {
            dic.Add(i.id, i.num);
        }

        SetValue(id, dic);
    }

    public void SetValue(int id, Dictionary<int, int> itemArray)
    {
        this.id = id;
        this.itemArray = itemArray;
    }

    /// <summary>
    /// Any result outside the three handled cases hides the whole button.
    /// </summary>
    public void ShowNewresultIcon(GetAwardResult curType)
    {
        this.curType = curType;

        this.gameObject.SetActive(true);

        switch (curType)
        {
            case GetAwardResult.GAR_CantGet:
                closedBox.SetActive(true);
                openedBox.SetActive(false);
                CanReceiveEffect.SetActive(false);
                break;
            case GetAwardResult.GAR_Ok:
                closedBox.SetActive(true);
                openedBox.SetActive(false);
                CanReceiveEffect.SetActive(true);
                break;
            case GetAwardResult.GAR_Geted:
                closedBox.SetActive(false);
                openedBox.SetActive(true);
                CanReceiveEffect.SetActive(false);
                break;
            default:
                this.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// GAR_Unknown, the value before any event arrives, does nothing on click.
    /// </summary>
    public void OnClick_Newresult()
    {
        switch (curType)
        {
            case GetAwardResult.GAR_Ok:
            case GetAwardResult.GAR_CantGet:
                NewresultPanel.OpenPanel(curType, id, itemArray,mtype,callback);
                break;
            case GetAwardResult.GAR_Geted:
                MsgManager.Instance.ShowPopMsg(1000001027);
                break;
        }
    }
}
