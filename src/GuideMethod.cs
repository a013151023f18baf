/*
 * Parses one guide action written as a label followed by comma-separated parameters in
 * parentheses, and stores the chosen eMethodType together with the fields that type uses. Each
 * case fills only its own fields, so the rest keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class GuideMethod
{
    /// <summary>
    /// Values are explicit, so reordering the members does not change their numbers.
    /// </summary>
    public enum eMethodType
    {
        ButtonAction = 0,   //按钮响应
        TextBubble = 1,     //气泡说明框
        TextBox = 2,        //NPC说明框
        FingerMove=3,       //手指移动
        ChoosePartner=4,  //选中伙伴，声明为布阵时使用的方法
        ChooseBattleTarget=5,   //选中战斗目标
        ShopBuy=6,  //客户端购买
        AddRoleFormation=7, //加角色布阵
        Other = 8,  //未知
    }
    public eMethodType methodType;

    public string btnName;
    public string btnName2;
    public bool isForceGuide;   //是否强制引导
    public bool isShowFinger;

    /// <summary>
    /// SetMethod only appends here, so calling it twice on one object keeps the ids from both
    /// calls.
    /// </summary>
    public List<int> textIds = new List<int>();
    public float deadTime;

    public int choosePartnerIndex;   //选择第几个伙伴(1-10)


    public bool isLeft; //是否是左边按钮；

    public int shopGoodsId; //购买的商品Id

    public int formationPos;    //布阵位置
    public void SetMethod(string method)
    {
        // The input must contain '('; without one, methodArr has a single element and methodArr[1]
        // throws.
        string[] methodArr = method.Split('(');
        // Example: "按钮响应(BtnOk,TRUE)" becomes "BtnOk,TRUE" once the closing parenthesis is
        // dropped, then "BtnOk,TRUE,,,", which splits into five entries. The three appended commas
        // guarantee at least four entries, so cases that read index 1 or 2 get an empty string
        // instead of going out of range when the table gave fewer parameters.
        string[] methedParamArr = (methodArr[1].Replace(")", string.Empty)+",,,").Split(',');
        switch(methodArr[0])
        {
            case "按钮响应":
                this.methodType = eMethodType.ButtonAction;
                this.btnName = methedParamArr[0];
                // Force guide needs the exact text TRUE, but the finger is shown unless the text
                // is exactly FALSE, so an omitted third parameter means show.
                this.isForceGuide = methedParamArr[1] == "TRUE";
                this.isShowFinger = methedParamArr[2] != "FALSE";
                break;
            case "气泡说明框":
                this.methodType = eMethodType.TextBubble;
                textIds.Add(int.Parse(methedParamArr[0]));
                this.btnName = methedParamArr[1];
                this.deadTime = float.Parse(methedParamArr[2], CultureInfo.InvariantCulture);
                break;
            case "NPC说明框":
                this.methodType = eMethodType.TextBox;
                for(var i = 0; i != methedParamArr.Length; ++i)
                {
                    // Skipping empty entries drops the padding added above, so only the ids
                    // actually written are parsed.
                    if(!string.IsNullOrEmpty(methedParamArr[i]))
                    {
                        textIds.Add(int.Parse(methedParamArr[i]));
                    }
                }
                break;
            case "手指移动":
                this.methodType = eMethodType.FingerMove;
                this.btnName = methedParamArr[0];
                this.btnName2 = methedParamArr[1];
                break;
            case "选中伙伴":
                this.methodType = eMethodType.ChoosePartner;
                this.choosePartnerIndex = int.Parse(methedParamArr[0]);
                break;
            case "选中战斗目标":
                this.methodType = eMethodType.ChooseBattleTarget;
                this.isLeft = methedParamArr[0] == "Left";
                this.choosePartnerIndex = int.Parse(methedParamArr[1]);
                break;
            case "客户端购买":
                this.methodType = eMethodType.ShopBuy;
                this.shopGoodsId = int.Parse(methedParamArr[0]);
                break;
            case "上阵伙伴":
                this.methodType = eMethodType.AddRoleFormation;
                this.formationPos = int.Parse(methedParamArr[0])-1; //表格中是从1开始，编号是从0开始，因此需要减一后才是真正的位置
                break;
            // Unknown labels mark the method as Other and leave every other field untouched.
            default:
                methodType = eMethodType.Other;
                break;
        }
    }
}
