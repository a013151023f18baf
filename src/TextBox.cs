/*
 * Shows a queue of localized text ids one at a time and advances on each click. When the queue
 * runs out, it calls a close callback, ends the current guide step, or just removes the box
 * through GuidManager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对话框
/// </summary>
public class TextBox : MonoBehaviour
{
    //文本框
    private UILabel label;
    private bool bControlEnd;

    private bool bStatic = false;
    public NoParamCallback Close_HandlerStatic;

    private List<int> textList = new List<int>();

    private void Awake()
    {
        // Init and NextText write to label, so Awake must run before Init.
        label = this.GetComponentInChildren<UILabel>();
    }

    public void InitStatic(List<int> textList,NoParamCallback Close_Handler)
    {
        bStatic = true;
        Init(textList,false);
        Close_HandlerStatic = Close_Handler;
    }

    public void Init(List<int> textList,bool bControlEnd)
    {
        // Copies the ids so that removing shown entries does not change the caller's list.
        this.textList.Clear();
        for(var i = 0; i != textList.Count; ++i)
        {
            this.textList.Add(textList[i]);
        }

        this.bControlEnd = bControlEnd;
        NextText();
    }

    //显示下一句话
    private void NextText()
    {
        if(textList.Count == 0)
        {
            // Static boxes always close through RemoveTextBox after the callback and never end the
            // step, whatever bControlEnd is.
            if (bStatic)
            {
                if (Close_HandlerStatic != null)
                {
                    Close_HandlerStatic();
                }
                GuidManager.Instance.RemoveTextBox(false);
                return;
            }
            //显示完毕了，要么还原按钮的Parent，要么引导完成
            if(bControlEnd)
            {
                GuidManager.Instance.EndStep();
            }
            else
            {
                GuidManager.Instance.RemoveTextBox(false);
            }
            return;
        }
        label.text = Language.Lang(textList[0]);
        textList.RemoveAt(0);
    }


    public void OnClick()
    {
        NextText();
    }
}
