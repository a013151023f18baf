/*
 * Gathers static helpers for the game client: delegate adapters that bind or drop arguments,
 * scene-graph lookups and activation toggles, number, time and string formatting, coroutines that
 * load URLs with retries, object copying by reflection or by a serializer round trip, and file and
 * folder operations. Each callback adapter is a small private class that keeps its bound values in
 * fields and exposes an instance method, which is wrapped in one of the project's callback
 * delegates. The two- and three-argument builders are built by chaining the one-argument builders.
 * Most file helpers catch exceptions and report failure through a return value or a log line
 * rather than throwing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using payrpc;

public class Util
{
    //impotant attribute
    private const string FIGHT_FONT_PATH = "FightFont";

    // cache
    private static UnityEngine.Object _fightFont;

    /////////////////////////////////////////////////////////////////////////////////
    // Callback
    /// <summary>
    /// 默认无参回调
    /// </summary>
    public static void DefaultNoParamCallback()
    { }

    /// <summary>
    /// 默认带参回调
    /// </summary>
    /// <param name="param"></param>
    public static void DefaultOneParamCallback<T>(T param)
    { }

    /// <summary>
    /// 默认带参回调
    /// </summary>
    public static void DefaultTwoParamCallback<T1, T2>(T1 param1, T2 param2)
    { }

    public static void DefaultThreeParamCallback<T1, T2, T3>(T1 param1, T2 param2, T3 param3)
    { }

    /// <summary>
    /// Holds a one-argument callback and its argument so the pair can be handed out as a
    /// NoParamCallback; the argument is captured when the object is built, not when the callback
    /// runs.
    /// </summary>
    private class NoParamCallbackConstructor<T>
    {
        private OneParamCallback<T> oneParamCallback;
        private T param;

        public NoParamCallbackConstructor(OneParamCallback<T> callback, T param)
        {
            oneParamCallback = callback;
            this.param = param;
        }

        public void Callback()
        {
            // A null inner callback is allowed: the built delegate then does nothing when invoked
            // instead of throwing.
            if (oneParamCallback != null)
            {
                oneParamCallback(param);
            }
        }
    }

    /// <summary>
    /// 构建不带参数回调
    /// </summary>
    /// <typeparam name="T">回调带的参数，作为要构建回调的参数</typeparam>
    /// <param name="callback">带参回调</param>
    /// <param name="param">回调的参数</param>
    /// <returns></returns>
    public static NoParamCallback ConstructNoParamCallback<T>(OneParamCallback<T> callback, T param)
    {
        NoParamCallbackConstructor<T> constructor = new NoParamCallbackConstructor<T>(callback, param);
        return new NoParamCallback(constructor.Callback);
    }

    /// <summary>
    /// 构建不带参数回调
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <param name="callback"></param>
    /// <param name="param1"></param>
    /// <param name="param2"></param>
    /// <returns></returns>
    public static NoParamCallback ConstructNoParamCallback<T1, T2>(TwoParamCallback<T1, T2> callback, T1 param1, T2 param2)
    {
        // Binds in two steps: param1 is fixed first to give a OneParamCallback<T2>, then param2 is
        // fixed to give a callback with no arguments.
        return ConstructNoParamCallback(ConstructOneParamCallback(callback, param1), param2);
    }

    /// <summary>
    /// 构建不带参数回调
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    /// <param name="callback"></param>
    /// <param name="param1"></param>
    /// <param name="param2"></param>
    /// <param name="param3"></param>
    /// <returns></returns>
    public static NoParamCallback ConstructNoParamCallback<T1, T2, T3>(ThreeParamCallback<T1, T2, T3> callback, T1 param1, T2 param2, T3 param3)
    {
        // Fixes param1 and param2 through the three-argument one-parameter builder, then fixes
        // param3, so all three values are captured at build time.
        return ConstructNoParamCallback(ConstructOneParamCallback(callback, param1, param2), param3);
    }

    /// <summary>
    /// Adapts a callback taking T1 into one taking T2 by casting the argument through object at
    /// call time; a value whose runtime type does not fit T1 throws InvalidCastException only when
    /// the callback is invoked, not when it is built.
    /// </summary>
    private class OneParamCallbackConverter<T1, T2>
    {
        private OneParamCallback<T1> oneParamCallback;

        public OneParamCallbackConverter(OneParamCallback<T1> callback)
        {
            oneParamCallback = callback;
        }

        public void Callback(T2 param)
        {
            if (oneParamCallback != null)
            {
                // The cast goes through object because C# does not allow a direct cast between two
                // unrelated generic parameters; a boxed value type is unboxed here.
                oneParamCallback((T1)(object)param);
            }
        }
    }

    /// <summary>
    /// 将带参的回调转换为参数为任意类型的回调
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static OneParamCallback<object> ConstructOneObjectCallback<T>(OneParamCallback<T> callback)
    {
        OneParamCallbackConverter<T, object> converter = new OneParamCallbackConverter<T, object>(callback);
        return new OneParamCallback<object>(converter.Callback);
    }

    /// <summary>
    /// Wraps the no-argument callback so it can be stored where a OneParamCallback&lt;object&gt; is
    /// expected; whatever object is passed in is ignored.
    /// </summary>
    public static OneParamCallback<object> ConstructOneObjectCallback(NoParamCallback callback)
    {
        return ConstructOneParamCallback<object>(callback);
    }

    /// <summary>
    /// Widens a no-argument callback into one that accepts a T and ignores it, letting it be
    /// registered where an argument is delivered.
    /// </summary>
    private class OneParamCallbackExtender<T>
    {
        private NoParamCallback noParamCallback;

        public OneParamCallbackExtender(NoParamCallback callback)
        {
            noParamCallback = callback;
        }

        public void Callback(T param)
        {
            if (noParamCallback != null)
            {
                noParamCallback();
            }
        }
    }

    /// <summary>
    /// 将无参回调转换为带参回调
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static OneParamCallback<T> ConstructOneParamCallback<T>(NoParamCallback callback)
    {
        OneParamCallbackExtender<T> extender = new OneParamCallbackExtender<T>(callback);
        return new OneParamCallback<T>(extender.Callback);
    }

    /// <summary>
    /// OneObjectCallback转换为类型T的OneParamCallback回调
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static OneParamCallback<T> ConstructOneParamCallback<T>(OneParamCallback<object> callback)
    {
        // The reverse of ConstructOneObjectCallback: the T argument is boxed to object and passed
        // to the object-typed callback.
        OneParamCallbackConverter<object, T> converter = new OneParamCallbackConverter<object, T>(callback);
        return new OneParamCallback<T>(converter.Callback);
    }

    /// <summary>
    /// Captures the first argument of a two-argument callback, leaving the second to be supplied
    /// when the built callback is invoked.
    /// </summary>
    private class OneParamCallbackConstructor<T1, T2>
    {
        private TwoParamCallback<T1, T2> twoParamCallback;
        private T1 param1;

        public OneParamCallbackConstructor(TwoParamCallback<T1, T2> callback, T1 param1)
        {
            twoParamCallback = callback;
            this.param1 = param1;
        }

        public void Callback(T2 param2)
        {
            if (twoParamCallback != null)
            {
                twoParamCallback(param1, param2);
            }
        }
    }

    /// <summary>
    /// 构建带一个参数的回调
    /// </summary>
    /// <typeparam name="T1">回调第一个参数的类型</typeparam>
    /// <typeparam name="T2">回调第二个参数的类型，同时作为新回调的类型</typeparam>
    /// <param name="callback">带两个参数的回调</param>
    /// <param name="param1">回调的第一个参数</param>
    /// <returns></returns>
    public static OneParamCallback<T2> ConstructOneParamCallback<T1, T2>(TwoParamCallback<T1, T2> callback, T1 param1)
    {
        OneParamCallbackConstructor<T1, T2> constructor = new OneParamCallbackConstructor<T1, T2>(callback, param1);
        return new OneParamCallback<T2>(constructor.Callback);
    }

    /// <summary>
    /// 构建带一个参数回调
    /// </summary>
    /// <typeparam name="T1">回调第一个参数类型</typeparam>
    /// <typeparam name="T2">回调第二个参数类型</typeparam>
    /// <typeparam name="T3">回调的第三个参数类型，同时作为新回调的类型</typeparam>
    /// <param name="callback">带三个参数的回调</param>
    /// <param name="param1">回调第一个参数</param>
    /// <param name="param2">回调第二个参数</param>
    /// <returns></returns>
    public static OneParamCallback<T3> ConstructOneParamCallback<T1, T2, T3>(ThreeParamCallback<T1, T2, T3> callback, T1 param1, T2 param2)
    {
        // Fixes param1 to get a TwoParamCallback<T2, T3>, then fixes param2 on that, so only the
        // T3 argument remains open.
        return ConstructOneParamCallback<T2, T3>(ConstructTwoParamCallback(callback, param1), param2);
    }

    /// <summary>
    /// Captures the first argument of a three-argument callback; the other two are passed through
    /// from the invocation.
    /// </summary>
    private class TwoParamCallbackConstructor<T1, T2, T3>
    {
        private ThreeParamCallback<T1, T2, T3> threeParamCallback;
        private T1 param1;

        public TwoParamCallbackConstructor(ThreeParamCallback<T1, T2, T3> callback, T1 param1)
        {
            threeParamCallback = callback;
            this.param1 = param1;
        }

        public void Callback(T2 param2, T3 param3)
        {
            if (threeParamCallback != null)
            {
                threeParamCallback(param1, param2, param3);
            }
        }
    }

    /// <summary>
    /// 构建带一个参数的回调
    /// </summary>
    /// <typeparam name="T1">回调第一个参数的类型</typeparam>
    /// <typeparam name="T2">回调第二个参数的类型</typeparam>
    /// <typeparam name="T3">回调第三个参数的类型，同时作为新回调的类型</typeparam>
    /// <param name="callback">带三个参数的回调</param>
    /// <param name="param1">回调的第一个参数</param>
    /// <returns></returns>
    public static TwoParamCallback<T2, T3> ConstructTwoParamCallback<T1, T2, T3>(ThreeParamCallback<T1, T2, T3> callback, T1 param1)
    {
        TwoParamCallbackConstructor<T1, T2, T3> constructor = new TwoParamCallbackConstructor<T1, T2, T3>(callback, param1);
        return new TwoParamCallback<T2, T3>(constructor.Callback);
    }
    //end of callback
    /////////////////////////////////////////////////////////////////////////////////

    
    /// <summary>根据路径实例化Prefab (需Destroy)
    /// </summary>
    /// <param name="resourcePath"></param>
    /// <returns></returns>
    public static GameObject LoadGameObject(string resourcePath)
    {
        // The asset is loaded synchronously through ResourceManager; a null load result skips
        // instantiation and the method returns null.
        UnityEngine.Object prefab = ResourceManager.Instance.LoadSync(resourcePath);

        GameObject go = null;
        if (prefab != null)
        {
            // The cast with as yields null if the loaded asset is not a GameObject, so callers
            // must null-check the result.
            go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        }
        return go;
    }
    /// <summary>
    /// 获取战斗艺术字体预设体对象
    /// </summary>
    /// <returns></returns>
    public static GameObject getFightFont()
    {
        // Loads from the BattleUI group under the given folder, using the name constant declared
        // at the top of the class.
        GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", FIGHT_FONT_PATH);
        return go;
    }
    /// <summary>根据名称获取下所有孩子中名称匹配的对象（子子对象）
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="name">名称</param>
    /// <param name="level">层级（0表示不限制层级）</param>
    /// <returns></returns>
    public static GameObject getChildren(GameObject parent, string name, int level = 0)
    {
        GameObject renturnGO = null;
        // Level 1 looks only at direct children through Transform.Find, which also accepts a
        // slash-separated path in name.
        if (level == 1)
        {
            Transform trans = parent.transform.Find(name);
            if (trans != null)
            {
                renturnGO = trans.gameObject;
            }
        }
        else
        {
            GameObject findGo = null;
            // GetComponentsInChildren includes the parent itself and, with no includeInactive
            // argument, only active objects, listed depth-first; so at level 0 a parent with the
            // matching name is returned before any child.
            Transform[] transArray = parent.GetComponentsInChildren<Transform>();
            for (int i = 0; i < transArray.Length; i++)
            {
                if (transArray[i].gameObject.name == name)
                {
                    // For a positive level a match is kept only if it lies exactly that many steps
                    // below parent. Example with level 2 and a grandchild match: step 0 moves to
                    // the child, step 1 moves to parent, and the loop ends on parent, so it is
                    // accepted. A direct-child match reaches parent after step 0, is set to null
                    // at step 1, and is rejected.
                    if (level > 0)
                    {
                        findGo = transArray[i].gameObject;
                        for (int k = 0; k < level; k++)
                        {
                            if (findGo == parent)
                            {
                                findGo = null;
                                break;
                            }
                            findGo = findGo.transform.parent.gameObject;
                        }

                        if (findGo == parent)
                        {
                            renturnGO = transArray[i].gameObject;
                            break;
                        }
                    }
                    else
                    {
                        // Level 0 takes the first match at any depth.
                        renturnGO = transArray[i].gameObject;
                        break;
                    }
                }
            }
        }
        return renturnGO;
    }

   
    /// <summary>根据名称获取下面指定位置的孩子
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static GameObject getChild(GameObject parent, int index)
    {
        GameObject renturnGO = null;

        // The array holds the parent at index 0 and then every active descendant in depth-first
        // order, so index counts descendants rather than only direct children: with children A and
        // B and A having A1, index 0 is A, 1 is A1 and 2 is B.
        Transform[] transArray = parent.GetComponentsInChildren<Transform>();

        // The index is shifted by one to skip the parent; an index past the end returns null.
        if (transArray.Length > index + 1)
        {
            renturnGO = transArray[index + 1].gameObject;
        }

        return renturnGO;
    }
  
   
    /// <summary>根据符号（char）在文本（string）中插入分割线
    /// </summary>
    /// <param name="text">文本内容</param>
    /// <param name="sign">检查符号</param>
    /// <param name="range">范围</param>
    /// <returns></returns>
    public static string InsertCharInRange(string text, char sign, int range)
    {
        // i counts characters seen since the last sign; when it reaches range the sign is inserted
        // before the current character. Example with "abcdefg", sign '|' and range 3: after a, b,
        // c the count is 3, so '|' goes in before d, and again before g, giving "abc|def|g".
        int i = 0;
        for (int j = 0; j < text.Length; j++)
        {
            // A sign already in the text resets the count, so existing separators are respected.
            if (text[j] == sign)
            {
                i = 0;
            }
            if (i == range)
            {
                // After the insert, text[j] is the new sign and the loop moves on to the shifted
                // character, which starts the next run at count 1.
                text = text.Insert(j, sign.ToString());
                i = 0;
            }
            else if (text[j] != sign)
            {
                i++;
            }
        }
        return text;
    }
  
    /// <summary>比例缩放
    /// </summary>
    /// <param name="srcVec3"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    public static Vector3 Scale(Vector3 srcVec3, Vector3 scale)
    {
        // Component-wise product, the same result as Vector3.Scale.
        return new Vector3(srcVec3.x * scale.x, srcVec3.y * scale.y, srcVec3.z * scale.z);
    }

    /// <summary>激活物体
    /// </summary>
    /// <param name="o"></param>
    public static void ShowGameObject(object o)
    {
        // The argument must be a GameObject; the cast throws for any other non-null type.
        if (o != null)
        {
            ((GameObject)o).SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏物体
    /// </summary>
    /// <param name="o"></param>
    public static void HideGameObject(object o)
    {
        if (o != null)
        {
            ((GameObject)o).SetActive(false);
        }
    }

    /// <summary>
    /// 隐藏或激活物体
    /// </summary>
    public static void SetActive(GameObject go, bool activeSelf)
    {
        // Uses Unity's bool conversion, so a destroyed object is skipped as well as a null
        // reference.
        if (go)
        {
            go.SetActive(activeSelf);
        }
    }
    /// <summary>摧毁物体
    /// </summary>
    /// <param name="o">要摧毁的物体</param>
    public static void DestroyGameObject(object o)
    {
        if (o != null)
        {
            // Unity's Destroy removes the object at the end of the current frame, not at once.
            GameObject.Destroy((GameObject)o);
        }
    }

    /// <summary>检查输入内容是否是数值
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    public static bool isNumber(string param)
    {
        // An empty string starts as false, so it never counts as a number.
        bool returnFlag = param.Length > 0;

        for (int i = 0; i < param.Length; i++)
        {
            // Only digit characters are accepted, so a sign or a decimal point makes the result
            // false: "12" is true, "-1" and "1.5" are false.
            if (!char.IsDigit(param[i]))
            {
                returnFlag = false;
                break;
            }
        }
        return returnFlag;
    }

    /// <summary>格式化时间 ：  30 00：00：30
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string FormatTime(int time)
    {
        string show = string.Empty;
        // Splits seconds into hours, minutes and seconds. Example 3725: hours "1", remainder 125
        // gives minutes "2" and seconds "5", padded to "1:02:05". Example 30 gives "00:30",
        // because the hour part is left out when it is zero.
        string hours = time / 60 / 60 + string.Empty;
        time = time % (60 * 60);
        string minutes = time / 60 + string.Empty;
        time = time % 60;
        string seconds = time + string.Empty;
        if (hours != "0")
        {
            show = hours + ":";
        }
        if (minutes.Length < 2)
        {
            minutes = "0" + minutes;
        }
        if (seconds.Length < 2)
        {
            seconds = "0" + seconds;
        }

        return show + minutes + ":" + seconds;
    }
    /// <summary>格式化时间
    /// </summary>
    /// <param name="second"></param>
    /// <param name="format"></param>
    /// <returns></returns>
    public static string FormatTime(long second, string format)
    {
        // DateTime ticks are 100 nanoseconds, so multiplying by ten million turns seconds into
        // ticks counted from the start of DateTime's range; a duration of 3661 seconds formatted
        // with "HH:mm:ss" gives "01:01:01".
        DateTime dateTime = new DateTime(second * 10000000L);
        return dateTime.ToString(format);
    }
    /// <summary>获取指定位置的数值
    /// </summary>
    /// <param name="number">操作数值</param>
    /// <param name="place">所在位数</param>
    /// <param name="floor">底数（几进制）</param>
    /// <returns></returns>
    public static int getDigitByPlace(int number, int place, int floor = 10)
    {
        int returnValue = 0;
        // Place 1 is the lowest digit. Example: number 4567, place 2, base 10 gives a divisor of
        // 10, then 456 % 10 = 6. A place or base of zero or less returns 0.
        if (place > 0 && floor > 0)
        {
            int lastNumber = (int)Mathf.Pow(floor, place - 1);
            returnValue = number / lastNumber % floor;
        }
        return returnValue;
    }

    public static int AdjustShowNumber(int curNumber, int lastNumber, int maxNumber)
    {
        // Raises curNumber so that every decimal place covered by the size of the change differs
        // from lastNumber, then caps it at maxNumber. Example: last 113, current 123, max 200:
        // count 10; at place 1 both digits are 3, so current becomes 124; at place 2 the digits 1
        // and 2 differ; count then reaches 0 and 124 is returned.
        int count = curNumber - lastNumber;
        int place = 1;
        int scale = 1;
        while (count > 0)
        {
            // curNumber is updated inside the loop, so later places are compared against the
            // already adjusted value.
            if (getDigitByPlace(lastNumber, place, 10) == getDigitByPlace(curNumber, place, 10))
            {
                curNumber += scale;
            }
            place++;
            scale *= 10;
            count /= 10;
        }

        // When curNumber is not above lastNumber the loop does not run and only the cap applies.
        return Mathf.Min(curNumber, maxNumber);
    }
    /// <summary>
    /// 适配检测
    /// </summary>
    /// <returns></returns>
    public static bool checkScaleOnWidth()
    {
        // GameObject.Find searches active objects by name; the result is true only when that
        // object is found and its UIStretch has ScaleOnWidth set.
        GameObject uiRootAchor = GameObject.Find("UIRootAnchor");
        return uiRootAchor != null && uiRootAchor.GetComponent<UIStretch>().ScaleOnWidth==true;
    }
    /// <summary>颜色值转换位16进制
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static string ColorToHex(Color color)
    {
        // Each channel is scaled from 0..1 to 0..255 and truncated before formatting; PadLeft
        // keeps every part at least two characters wide, and the three parts are wrapped in square
        // brackets.
        string returnStr = string.Format("{0:X000}", (int)(color.r * 255)).PadLeft(2, '0');
        returnStr += string.Format("{0:X000}", (int)(color.g * 255)).PadLeft(2, '0');
        returnStr += string.Format("{0:X000}", (int)(color.b * 255)).PadLeft(2, '0');

        return "[" + returnStr + "]";
    }
    /// <summary>
    /// 根据给定字符切割
    /// </summary>
    /// <param name="param"></param>
    /// <param name="separator"></param>
    /// <returns></returns>
    public static string[] Split(string param, string separator)
    {
        // StringSplitOptions.None keeps empty entries: "a,,b" split on "," gives "a", "" and "b",
        // and ParseKeyAndValue relies on that count of parts.
        return param.Split(new string[] { separator }, StringSplitOptions.None);
    }

    // 打开一个NetworkChannel
   
    public static IEnumerator OpenUrl(string url,
                               OneParamCallback<string> okCallback,
                               OneParamCallback<string> errorCallback = null, int times = 2)
    {
        // Coroutine that tries the request up to times attempts; with times zero or less no
        // request is made and neither callback runs.
        for (int i = 0; i < times; ++i)
        {
            // The query value comes from GlobalManager.Instance.GetTimeSecond() divided by 100, so
            // it changes only each time that value crosses a multiple of 100; this gives a new URL
            // for caching purposes.
            string urlByDt = url + "?dt=" + (GlobalManager.Instance.GetTimeSecond() / 100);
            Debug.Log(urlByDt);
            WWW www = new WWW(urlByDt);
            yield return www;
            // A null or empty error counts as success: okCallback gets the text and the loop
            // stops.
            if (string.IsNullOrEmpty(www.error))
            {
                okCallback(www.text);
                www.Dispose();
                break;
            }
            else if (i == times - 1 && errorCallback != null)
            {
                errorCallback(www.error);
            }
            www.Dispose();
        }

    }

    // 打开一个NetworkChannel
    public static IEnumerator OpenUrl(string url,
                               OneParamCallback<WWW> callback, int retryTimes = 2)
    {
        // A null callback is replaced with the no-op default so the later calls need no null
        // check.
        callback = callback == null ? DefaultOneParamCallback<WWW> : callback;
        for (int i = 0; i < retryTimes; ++i)
        {
            WWW www = new WWW(url);
            yield return www;
            // Success here is tested with error == null, unlike the string overloads that also
            // accept an empty error.
            if (www.error == null)
            {
                // The WWW is passed on success and again after the final failure, so the callback
                // must read error, text or bytes before returning: the object is disposed right
                // after it returns.
                callback(www);
                www.Dispose();
                break;
            }
            else if (i == retryTimes - 1)
            {
                callback(www);
            }
            www.Dispose();
        }

    }

    /// <summary>加载指定Url的文件/图片
    /// </summary>
    /// <param name="url"></param>
    /// <param name="backVar"></param>
    /// <param name="okCallback"></param>
    /// <param name="errorCallback"></param>
    /// <param name="times"></param>
    /// <returns></returns>
    public static IEnumerator OpenUrl(string url, string backVar,
                               TwoParamCallback<string, string> okCallback,
                               TwoParamCallback<string, string> errorCallback = null, int times = 2)
    {
        for (int i = 0; i < times; ++i)
        {
            // Same retry and timestamp scheme as the first overload; backVar is handed back
            // unchanged to whichever callback runs, so one callback can serve several requests.
            string urlByDt = url + "?dt=" + (GlobalManager.Instance.GetTimeSecond() / 100);
            Debug.Log(urlByDt);
            WWW www = new WWW(urlByDt);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                okCallback(backVar, www.text);
                www.Dispose();
                break;
            }
            else if (i == times - 1 && errorCallback != null)
            {
                errorCallback(backVar, www.error);
            }
            www.Dispose();
        }

    }
    /// <summary>在指定位置获取数据，防止数组越界。
    /// </summary>
    /// <param name="datas">数据数组</param>
    /// <param name="index">索引位置</param>
    /// <returns></returns>
    public static string getData(string[] datas, int index)
    {
        string returnValue = string.Empty;
        // An index at or past the end yields string.Empty instead of an exception.
        if (index < datas.Length)
        {
            returnValue = datas[index];
        }
        return returnValue;
    }
    /// <summary>根据传入的Size,换算出字符串
    /// </summary>
    /// <param name="size"></param>
    /// <returns></returns>
    public static string getSizeStr(long size)
    {
        // Thresholds are powers of 1024 with one decimal place: 1536 gives "1.5Kb", 1024 gives
        // "1Kb", and 3000000 gives "2.9Mb".
        if (size < 1024)
        {
            return size + "b";
        }
        else if (size < Mathf.Pow(1024, 2))
        {
            return Math.Round((double)size / 1024, 1) + "Kb";
        }
        else
        {
            return Math.Round((double)size / Mathf.Pow(1024, 2), 1) + "Mb";
        }
    }

    /// <summary>分割路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string[] splitPath(string path)
    {
        string[] returnValue = { string.Empty, string.Empty };
        // Example: "a/b/c.txt" gives "a/b/" and "c.txt"; a path without '/' gives an empty folder
        // and the whole path as the name; "a/b/" gives "a/b/" and an empty name.
        string[] fileNames = path.Split(new char[] { '/' });

        for (int i = 0; i < fileNames.Length - 1; i++)
        {
            returnValue[0] += fileNames[i] + "/";
        }
        returnValue[1] = fileNames[fileNames.Length - 1];
        return returnValue;
    }
    /// <summary>返回指定文件的MD5码
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string getFileMD5(string path)
    {
        // LoadFile returns null on a read failure, which GetMD5 turns into an empty string instead
        // of a hash.
        return GetMD5(LoadFile(path));
    }

    /// <summary>返回指定数组的MD5码
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string GetMD5(byte[] bytes)
    {
        string returnValue = string.Empty;

        if (bytes != null)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(bytes);
            // BitConverter writes uppercase hex pairs joined by dashes; removing the dashes leaves
            // 32 characters for the 16-byte hash.
            returnValue = BitConverter.ToString(hash).Replace("-", string.Empty);
        }

        return returnValue;
    }
    /// <summary>返回制定文件的大小，如果该文件不存在，则返回0。
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static long getFileSize(string path)
    {
        long length = 0;
        try
        {

            // Any failure, such as a missing file or a denied read, is caught and reported as 0,
            // the same value an empty file gives.
            FileStream fs = File.OpenRead(path);
            length = fs.Length;
            fs.Close();

        }
        catch
        {
            length = 0;
        }

        return length;
    }
    /// <summary>设置按键（不可以用）
    /// 
    /// </summary>
    /// <param name="button"></param>
    /// <param name="flag"></param>
    [Obsolete("使用button.isEnable = flag代替该方法。当pressedSprite为空时将出现错误，请使用NGUI更加完善的方法。")]
    public static void setButtonEnabled(UIButton button, bool flag)
    {
        button.enabled = flag;
        // The disabled sprite is used unless it is empty, in which case the pressed sprite takes
        // its place.
        string sprite = button.disabledSprite != string.Empty ? button.disabledSprite : button.pressedSprite;
        button.gameObject.GetComponent<UISprite>().spriteName = !flag ? sprite : button.normalSprite;
    }

    /// <summary>
    /// 设置按键状态
    /// </summary>
    public static void SetButtonStatus(UIButton button, bool flag)
    {
        if (button != null)
        {
            button.enabled = flag;

            // A zero-duration TweenColor applies the default or disabled colour right away,
            // keeping NGUI's tween state consistent with the colour.
            TweenColor.Begin(button.gameObject, 0, flag ? button.defaultColor : button.disabledColor);
        }
    }

    /// <summary>
    /// 分子
    /// </summary>
    public static long[] division(long dividend, long divisor)
    {
        long[] value = new long[2];
        // Integer division truncates toward zero and the remainder takes the dividend's sign, so
        // -7 and 60 give 0 and -7; a divisor of 0 throws DivideByZeroException.
        value[0] = dividend / divisor;
        value[1] = dividend % divisor;
        return value;
    }

    /// <summary>
    /// 获取时间字符串
    /// </summary>
    public static List<string> getTimeString(long time)
    {
        List<string> list = new List<string>();

        // Seconds are split off first and each larger unit is inserted at the front, so the list
        // reads from largest unit to smallest. Example 3725: 5 seconds, 2 minutes, 1 hour.
        // Splitting stops once the quotient is 0, so 59 or 0 gives only a seconds entry.
        long[] v = division(time, 60L);
        time = v[0];
        list.Insert(0, Language.Lang(1570503, v[1]));     //v[1] + "秒");

        if (time <= 0)
            return list;

        v = division(time, 60L);
        time = v[0];
        list.Insert(0, Language.Lang(1570504, v[1]));// + "分钟");

        if (time <= 0)
            return list;

        // Hours are divided by 24 to get days, and the days count is added without further
        // division.
        v = division(time, 24L);
        time = v[0];
        list.Insert(0, Language.Lang(1570505, v[1]));// + "小时");

        if (time <= 0)
            return list;

        list.Insert(0, Language.Lang(1570506, time));// + "天");

        return list;
    }
    /// <summary>根据字符转换为时间格式
    /// </summary>
    /// <param name="formatStr"></param>
    /// <returns></returns>
    public static DateTime GetDateTimeFromStr(string formatStr)
    {
        DateTime dateTime = DateTime.Now;

        if (!string.IsNullOrEmpty(formatStr))
        {
            // Expects "year/month/day;hour:minute:second" with ';' between date and time. Too few
            // parts, or a null or empty string, leaves the current local time. A part that is not
            // numeric throws FormatException from Convert.ToInt32, and an impossible date throws
            // from the DateTime constructor.
            string[] date_time = formatStr.Split(';');

            if (date_time.Length >= 2)
            {
                string[] date = date_time[0].Split('/');

                if (date.Length >= 3)
                {
                    int year = Convert.ToInt32(date[0]);
                    int month = Convert.ToInt32(date[1]);
                    int day = Convert.ToInt32(date[2]);

                    string[] time = date_time[1].Split(':');

                    if (time.Length >= 3)
                    {
                        int hour = Convert.ToInt32(time[0]);
                        int minute = Convert.ToInt32(time[1]);
                        int second = Convert.ToInt32(time[2]);

                        dateTime = new DateTime(year, month, day, hour, minute, second);
                    }
                }
            }
        }

        return dateTime;
    }

    /// <summary>获取指定数值的符号
    /// </summary>
    /// <param name="number"></param>
    /// <returns>大于等于零，返回正数。小于零返回负数</returns>
    public static int GetSign(float number)
    {
        // Zero counts as positive, so 0 gives 1; NaN fails both tests and gives -1.
        return (number > 0 || number.Equals(0)) ? 1 : -1;
    }

    /// <summary>设置宽度
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public static void SetDimensions(UISprite sprite, int width, int height)
    {
        sprite.SetDimensions(width, height);
        // A sprite narrower or shorter than 2 units is made fully transparent instead of being
        // drawn at that size.
        sprite.alpha = (width < 2 || height < 2) ? 0 : 1;
    }

    /// <summary>
    /// 克隆一个go
    /// </summary>
    /// <param name="go"></param>
    /// <param name="localPosition"></param>
    /// <param name="localScale"></param>
    public static GameObject CloneGameObject(GameObject go, object localPosition = null, object localScale = null)
    {
        GameObject cloneGo = UnityEngine.Object.Instantiate(go) as GameObject;
        // The clone is placed under the same parent as the source, and its local scale and
        // position are then set.
        cloneGo.transform.parent = (go.transform.parent);
        // Only a boxed Vector3 is taken; null or any other type falls back to scale one and
        // position zero.
        cloneGo.transform.localScale = (localScale == null || localScale.GetType() != typeof(Vector3)) ? Vector3.one : (Vector3)localScale;
        cloneGo.transform.localPosition = (localPosition == null || localPosition.GetType() != typeof(Vector3)) ? Vector3.zero : (Vector3)localPosition;

        return cloneGo;
    }
    /// <summary>除去字符串头部
    /// </summary>
    /// <param name="source"></param>
    /// <param name="trimStr"></param>
    /// <returns></returns>
    public static string TrimBegin(string source, string trimStr)
    {
        // The prefix is removed only when it starts the string; an empty trimStr matches at 0 and
        // removes nothing.
        if (source.IndexOf(trimStr) == 0)
        {
            source = source.Substring(trimStr.Length);
        }

        return source;
    }
    /// <summary> 除去字符串尾部
    /// </summary>
    /// <param name="source"></param>
    /// <param name="trimStr"></param>
    /// <returns></returns>
    public static string TrimEnd(string source, string trimStr)
    {
        // Example: "file.txt" with ".txt" gives 8 - 4 = 4, and the last index of ".txt" is 4, so
        // "file" is returned. The absolute value keeps the Substring length from going negative
        // when trimStr is longer than source.
        int last = Mathf.Abs(source.Length - trimStr.Length);

        if (source.LastIndexOf(trimStr) == last)
        {
            source = source.Substring(0, last);
        }

        return source;
    }

    /// <summary>遍历节点
    /// </summary>
    /// <param name="root"></param>
    public static void IterateRoot(GameObject root, OneParamCallback<GameObject> callback)
    {
        // The array includes root itself and, with no includeInactive argument, only active
        // descendants, so callback also runs for root.
        Transform[] childArray = root.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childArray.Length; i++)
        {
            callback(childArray[i].gameObject);
        }
    }
    /// <summary>更改深度
    /// </summary>
    /// <param name="go"></param>
    /// <param name="depthDelta"></param>
    public static void ChangeDepth(GameObject go, int depthDelta)
    {
        // Only the UIWidget on go itself is changed; children keep their depth.
        UIWidget uiWidget = go.GetComponent<UIWidget>();

        if (uiWidget != null)
        {
            uiWidget.depth += depthDelta;
        }
    }
    /// <summary>查看表里是否存在这个数值..不存在返回-1
    /// </summary>
    /// <param name="list"></param>
    /// <param name="valueT"></param>
    /// <returns></returns>
    public static int FindIndex<T>(List<T> list, T valueT)
    {
        int returnIndex = -1;
        for (int i = 0; i < list.Count; ++i)
        {
            // Returns the first matching position, using the element's Equals.
            if (list[i].Equals(valueT))
            {
                returnIndex = i;
                break;
            }
        }
        return returnIndex;
    }
    /// <summary>克隆类数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="original"></param>
    /// <returns></returns>
    public static T CloneProtoBuf<T>(T original)
    {
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        // The copy is made by serializing to memory and reading it back, so it holds only what the
        // protobuf serializer writes for T.
        ProtoBuf.Serializer.Serialize(stream, original);
        stream.Position = 0;
        T cloneObj = ProtoBuf.Serializer.Deserialize<T>(stream);
        stream.Close();
        return cloneObj;
    }

    public static object Construct(Type type)
    {
        object returnValue = null;
        // 自动安排构造函数
        ConstructorInfo[] ci = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (ci.Length > 0)
        {
            int selected = 0;
            int count = ci[0].GetParameters().Length;
            for (int i = 1; i < ci.Length; i++)
            {
                int tmp_count = ci[i].GetParameters().Length;
                if (tmp_count < count)
                {
                    count = tmp_count;
                    selected = i;
                }
            }
            ParameterInfo[] prams = ci[selected].GetParameters();
            object[] paramValues = new object[prams.Length];
            for (int i = 0; i < paramValues.Length; i++)
            {
                paramValues[i] = Construct(prams[i].ParameterType);
            }
            returnValue = ci[selected].Invoke(paramValues);
        }
        else
        {
            // Types with no instance constructors returned by reflection, such as primitive
            // structs, are created through Activator with their default value.
            returnValue = Activator.CreateInstance(type);
        }

        return returnValue;
    }

    public static object Clone(object original, bool isDeep = false, Dictionary<object, object> filters = null)
    {
        if (original == null)
        {
            return null;
        }

        // filters maps each original object to its copy for the whole call tree, so an object
        // reached twice is copied once and cycles end instead of recursing forever.
        if (filters == null)
        {
            filters = new Dictionary<object, object>();
        }

        // 引用
        if (filters.ContainsKey(original))
        {
            return filters[original];
        }

        object objectValue = null;
        Type type = original.GetType();

        // Primitives and strings are returned as they are; strings are immutable, so sharing them
        // is harmless.
        if (type.IsPrimitive || type == typeof(string))
        {
            objectValue = original;
        }
        else if (type.IsArray)
        {
            objectValue = type.InvokeMember("Clone", BindingFlags.InvokeMethod, null, original, null);
            // The copy is recorded before its elements are cloned, so an element that refers back
            // to this array gets the copy.
            filters[original] = objectValue;

            if (isDeep)
            {
                int rank = (int)type.InvokeMember("Rank", BindingFlags.GetProperty, null, original, null);
                // rankArray holds the stride of each dimension. Example: a 2x3 array gives 6, 3,
                // 1, and flat index 4 becomes the indices 4 % 6 / 3 = 1 and 4 % 3 / 1 = 1.
                int[] rankArray = new int[rank + 1];

                rankArray[rank] = 1;
                for (int i = rank - 1; i >= 0; --i)
                {
                    rankArray[i] = rankArray[i + 1] * (int)type.InvokeMember("GetLength", BindingFlags.InvokeMethod, null, original, new object[] { i });
                }

                int[] idxArray = new int[rank];
                for (int i = 0; i < rankArray[0]; ++i)
                {
                    for (int j = 0; j < rank; ++j)
                    {
                        idxArray[j] = i % rankArray[j] / rankArray[j + 1];
                    }

                    MethodInfo getMethodInfo = type.GetMethod("GetValue", new[] { typeof(int[]) });
                    object en1 = getMethodInfo.Invoke(original, new object[] { idxArray });

                    MethodInfo setMethodInfo = type.GetMethod("SetValue", new[] { typeof(object), typeof(int[]) });
                    // Each element is cloned deeply with the same filters and written into the
                    // shallow copy, replacing the shared reference from Array.Clone.
                    setMethodInfo.Invoke(objectValue, new object[] { Clone(en1, isDeep, filters), idxArray });
                }
            }
        }
        else
        {
            // MemberwiseClone makes a shallow copy; with isDeep each instance field found by
            // reflection is then replaced with its own clone.
            objectValue = type.InvokeMember("MemberwiseClone", BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance, null, original, null);
            filters[original] = objectValue;
            if (isDeep)
            {
                FieldInfo[] memberArray = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                for (int i = 0; i < memberArray.Length; ++i)
                {
                    object content = memberArray[i].GetValue(original);
                    memberArray[i].SetValue(objectValue, Clone(content, isDeep, filters));
                }
            }
        }

        return objectValue;
    }

    /// <summary>导出文件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="bytes"></param>
    public static void ExportFile(string name, byte[] bytes)
    {
        try
        {
            string fileDir = Path.GetDirectoryName(name);

            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }

            // Create truncates an existing file, so no old tail is left past the new bytes.
            FileStream fs = File.Create(name);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
        }
        catch (System.Exception)
        {
            // Any failure is only logged; the caller gets no return value to detect it.
            Debug.LogWarning("Export file error : " + name);
        }
    }

    // 加载文件
    public static byte[] LoadFile(string name)
    {
        byte[] bytes;

        try
        {
            // null is returned when reading fails, after a warning is logged.
            bytes = File.ReadAllBytes(name);
        }
        catch
        {
            Debug.LogWarning("Load file error : " + name);
            bytes = null;
        }

        return bytes;
    }

    // 加载图像
    public static Texture2D LoadTexture(string name)
    {
        Texture2D texture = null;
        byte[] bytes = LoadFile(name);

        if (bytes != null)
        {
            // The 0x0 size is a placeholder; LoadImage resizes the texture to the decoded image.
            texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
            texture.LoadImage(bytes);
        }

        return texture;
    }

    // 路径标准化为/连接符
    public static string NormalizePath(string path)
    {
        return path.Replace('\\', '/');
    }

    public static string NormalizeDir(string path)
    {
        path = NormalizePath(path);

        // Ensures a trailing '/': "a\\b" becomes "a/b/". CopyDir and MoveDir rely on this so that
        // cutting the prefix from listed paths leaves a relative path.
        if (path[path.Length - 1] != '/')
        {
            path += '/';
        }

        return path;
    }

    // 列表转简单列表
    public static List<T> GetSimpleList<T>(List<T> sourceList)
    {
        // Removes duplicates and keeps first occurrences in their order: 3, 1, 3, 2, 1 becomes 3,
        // 1, 2.
        HashSet<T> hashSet = new HashSet<T>();
        List<T> simpleList = new List<T>();

        for (int i = 0; i < sourceList.Count; ++i)
        {
            if (!hashSet.Contains(sourceList[i]))
            {
                simpleList.Add(sourceList[i]);
                hashSet.Add(sourceList[i]);
            }
        }

        return simpleList;
    }

    // 读文本文件
    public static string ReadText(string path)
    {
        string text;

        try
        {
            // A read failure returns an empty string, the same result an empty file gives.
            text = File.ReadAllText(path);
        }
        catch
        {
            text = string.Empty;
        }

        return text;
    }

    // 写文本文件
    public static void WriteText(string path, string text)
    {
        // The parent folder is created first; any failure is swallowed without a log line.
        try
        {
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            File.WriteAllText(path, text);
        }
        catch
        {
        }
    }

    // 拷贝文件
    public static bool CopyFile(string srcPath, string destPath)
    {
        bool ret = false;

        try
        {
            CreateDirectory(Path.GetDirectoryName(destPath));

            // An existing destination is overwritten; false means some exception was caught.
            File.Copy(srcPath, destPath, true);
            ret = true;
        }
        catch
        {
            ret = false;
        }

        return ret;
    }
    
    // 移动文件
    public static bool MoveFile(string srcPath, string destPath)
    {
        bool ret = false;

        try
        {
            CreateDirectory(Path.GetDirectoryName(destPath));

            if (File.Exists(srcPath))
            {
                // File.Move fails when the destination already exists, so it is deleted first. A
                // missing source skips both steps and still counts as success.
                File.Delete(destPath);
                File.Move(srcPath, destPath);
            }

            ret = true;
        }
        catch
        {
            ret = false;
        }

        return ret;
    }

    // 拷贝文件夹
    public static bool CopyDir(string srcPath, string destPath)
    {
        bool ret = false;

        try
        {
            srcPath = NormalizeDir(srcPath);
            destPath = NormalizeDir(destPath);
            Directory.CreateDirectory(destPath);

            string[] sourceDirs = Directory.GetDirectories(srcPath, "*", SearchOption.AllDirectories);
            string[] sourceFiles = Directory.GetFiles(srcPath, "*", SearchOption.AllDirectories);

            // Folders are created before files are copied so every file's target folder exists,
            // including empty folders.
            for (int i = 0; i < sourceDirs.Length; ++i)
            {
                // The listed paths start with the normalized source folder, so cutting its length
                // leaves the path relative to it.
                string subDir = sourceDirs[i].Substring(srcPath.Length);
                Directory.CreateDirectory(destPath + subDir);
            }

            for (int i = 0; i < sourceFiles.Length; ++i)
            {
                string subFile = sourceFiles[i].Substring(srcPath.Length);
                File.Copy(sourceFiles[i], destPath + subFile, true);
            }

            ret = true;
        }
        catch
        {
            ret = false;
        }

        return ret;
    }

    // 移动文件夹
    public static bool MoveDir(string srcPath, string destPath)
    {
        bool ret = false;

        try
        {
            srcPath = NormalizeDir(srcPath);
            destPath = NormalizeDir(destPath);
            Directory.CreateDirectory(destPath);

            string[] sourceDirs = Directory.GetDirectories(srcPath, "*", SearchOption.AllDirectories);
            string[] sourceFiles = Directory.GetFiles(srcPath, "*", SearchOption.AllDirectories);

            for (int i = 0; i < sourceDirs.Length; ++i)
            {
                string subDir = sourceDirs[i].Substring(srcPath.Length);
                Directory.CreateDirectory(destPath + subDir);
            }

            for (int i = 0; i < sourceFiles.Length; ++i)
            {
                string subFile = sourceFiles[i].Substring(srcPath.Length);
                // A file that fails to move stops the move before Directory.Delete, so the source
                // tree keeps it.
                if (!MoveFile(sourceFiles[i], destPath + subFile))
                {
                    return false;
                }
            }

            // This runs only after every file has moved; it removes the now file-less source tree.
            Directory.Delete(srcPath, true);
            ret = true;
        }
        catch
        {
            ret = false;
        }

        return ret;
    }

    // 创建文件夹
    public static void CreateDirectory(string path)
    {
        try
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        catch
        {
        }
    }

    // 删除文件
    public static void DeleteFile(string path)
    {
        try
        {
            File.Delete(path);
        }
        catch
        {
            Debug.Log("DeleteFile failed : " + path);
        }
    }

    // 删除目录
    public static void DeleteDir(string path, bool recursive = false)
    {
        try
        {
            Directory.Delete(path, recursive);
        }
        catch
        {
            Debug.Log("DeleteDir failed : " + path);
        }
    }

    public static int CompareVersion(string version1, string version2)
    {
        // Compares dot-separated parts in order and returns the numeric difference of the first
        // parts that differ: "1.2.10" against "1.2.9" gives 1, so a positive result means version1
        // is greater. When one list of parts is a prefix of the other, the longer one is greater:
        // "1.2" against "1.2.0" gives -1.
        string[] splitVersion1 = version1.Split('.');
        string[] splitVersion2 = version2.Split('.');

        try
        {
            for (int i = 0; i < Mathf.Min(splitVersion1.Length, splitVersion2.Length); ++i)
            {
                if (splitVersion1[i] != splitVersion2[i])
                {
                    return int.Parse(splitVersion1[i]) - int.Parse(splitVersion2[i]);
                }
            }

            return splitVersion1.Length - splitVersion2.Length;
        }
        catch
        {
            // A differing part that is not a number makes int.Parse throw, and the result falls
            // back to the difference in part counts.
            return splitVersion1.Length - splitVersion2.Length;
        }
    }
    // 修改MessageBox的深度
    public static void ChangeMsgBoxDepth()
    {
        // 获取MessageBox
        MsgBoxPanel mbp = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
        if (mbp != null)
        {
            // Sets the Camera child's depth to 20; Unity draws cameras with higher depth later, so
            // this camera draws over any camera of lower depth.
            getChildren(mbp.gameObject, "Camera").GetComponent<Camera>().depth = 20;
        }
    }

    
    // 合并qcloudid
    public static long I2l(int a, int b)
    {
        // Puts a in the high 32 bits and b in the low 32 bits. Going through uint and the mask
        // stops a negative b from filling the high half with sign bits: a = 1, b = -1 gives
        // 0x1FFFFFFFF.
        long returnValue = a;
        returnValue <<= 32;
        returnValue |= ((uint)b & 0xffffffffL);
        return returnValue;
    }

    /// <summary>将字符串数值转换为整型的数据
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static int IntParse(string text)
    {
        int intData;
        // -1 marks a failed parse, so the input "-1" cannot be told apart from invalid text.
        return int.TryParse(text, out intData) ?  intData : -1;
    }

    /// <summary>判断登录帐号是否是陌陌的帐号。
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public static bool IsMoMoAccount(string account)
    {

        // Both the global account type and a prefix at index 0 of the account string must match;
        // the same text later in the string does not count.
        return InitGame.instance.accountType == EAccountType.EAT_Momo && account.IndexOf("momo_") == 0;
    }

    /// <summary>判断登录账号是否是腾讯的帐号。
    /// </summary>
    /// <returns></returns>
    public static bool IsTXAccount()
    {
        return EAccountType.EAT_TX == InitGame.instance.accountType;
    }

    /// <summary>判断登录帐号是否是百度的账号。
    /// </summary>
    /// <returns></returns>
    public static bool IsBaiDuAccount()
    {
        return EAccountType.EAT_BaiDu == InitGame.instance.accountType;
    }

    public static bool IsYiJieAccount()
    {
        // True for either of two account type values.
        return InitGame.instance.accountType == EAccountType.EAT_YiJie || EAccountType.EAT_YiJie_LinYou == InitGame.instance.accountType;
    }

    public static bool IsXiaoMiAccount()
    {
        return EAccountType.EAT_XiaoMi == InitGame.instance.accountType;
    }


    ///<summary>获取带时间戳的新Url
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static string GetNewUrl(string url)
    {
        // ToFileTime counts 100-nanosecond intervals, so dividing by ten million gives whole
        // seconds; the result changes every second and makes each URL distinct.
        return url + "?timestamp=" + (DateTime.Now.ToFileTime() / 10000000L);
    }

    public static Dictionary<string, string> ParseKeyAndValue(string content, string joint, string separator = "\n")
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();

        foreach (string tmp in Util.Split(content, separator))
        {
            // Only lines that split into exactly two parts are kept: with joint "=", "a = 1" gives
            // key "a" and value "1", while "c=3=4" is skipped. A repeated key keeps the last
            // value.
            string[] lines = Util.Split(tmp, joint);

            if (lines.Length == 2)
            {
                dict[lines[0].Trim()] = lines[1].Trim();
            }
        }

        return dict;
    }

    /// <summary>淡入淡出
    /// </summary>
    /// <param name="target"></param>
    /// <param name="alpha"></param>
    /// <param name="time"></param>
    public static void FadeTo(GameObject target, float alpha, float time)
    {
        FadeTo(target, iTween.Hash("alpha", alpha, "time", time));
    }
    /// <summary>淡入淡出
    /// </summary>
    /// <param name="target"></param>
    /// <param name="args"></param>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        // Only objects with a MeshRenderer are tweened, but the loop below still visits every
        // child of every object.
        if (target.GetComponent<MeshRenderer>())
        {
            if (!args.ContainsKey("includechildren"))
            {
                // includechildren is set to false so iTween does not fade children itself, since
                // this method visits each child on its own. The same Hashtable is passed down, so
                // the caller's table is changed.
                args.Add("includechildren", false);
            }
            iTween.ColorTo(target, args);
        }

        foreach (Transform child in target.transform)
        {
            Util.FadeTo(child.gameObject, args);
        }
    }
    // 获取文件后缀名，例如.txt
    public static string GetFileSuffix(string name)
    {
        string ext = string.Empty;
        // Takes everything from the last dot: "a.tar.gz" gives ".gz", and a name without a dot
        // gives an empty string.
        int index = name.LastIndexOf(".");
        if (index != -1)
        {
            ext = name.Substring(index);
        }

        return ext;
    }

    // 字体动态加载
    public static void SetFont(GameObject go, UIFont font)
    {
        // Each part is applied only if the matching component is present: the font's material to
        // the MeshRenderer and its dynamic font to the TextMesh.
        MeshRenderer gomr = go.GetComponent<MeshRenderer>();
        if (gomr != null)
            gomr.material = font.material;

        TextMesh textMesh = go.GetComponent<TextMesh>();
        if (textMesh != null)
            textMesh.font = font.dynamicFont;
    }
    //组件进行ensure 如果检测到该对象为NULL则创建该组件
    public static T GetComponentEnsured<T>(GameObject go) where T : Component
    {
        T t = go.GetComponent<T>();
        if (t == null)
        {
            // The component is added only when none is present, so repeated calls return the same
            // instance.
            t = go.AddComponent<T>();
        }
        return t;
    }

    /// <summary>替换 语言Lable格式
    /// </summary>
    /// <param name="label"></param>
    public static void ChangeLabelWithLang(UILabel label)
    {
        // Nothing changes before InitGame.instance exists.
        if(InitGame.instance == null)
            return;

        eLanguageType ltype = InitGame.instance.LanguageType;
        switch(ltype)
        {
            // Only English resets horizontal spacing to 0; other languages leave the label as it
            // is.
            case eLanguageType.en:
                if(label.spacingX != 0)
                    label.spacingX = 0;
                break;
        }
    }

    // 选取文件名
    public static string[] SelectEntries(string[] entries, string selectPattern)
    {
        List<string> selectedEntry = new List<string>();
        for (int i = 0; i < entries.Length; ++i)
        {
            string entry = NormalizePath(entries[i]);
            // Trailing slashes are trimmed so a folder path yields its last folder name; the regex
            // is tested against that name only.
            string fileName = Path.GetFileName(entry.TrimEnd("/".ToCharArray()));

            // IsMatch finds the pattern anywhere in the name unless it is anchored, ignoring case:
            // "txt" matches both "a.txt" and "txtfile".
            if (Regex.IsMatch(fileName, selectPattern, RegexOptions.IgnoreCase))
            {
                selectedEntry.Add(entry);
            }
        }

        return selectedEntry.ToArray();
    }

    // 获取文件列表
    public static string[] GetFiles(string path, string regexPattern, SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        // Every entry is listed with "*" and then filtered by regex, since Directory.GetFiles
        // patterns support only wildcards.
        string[] sourceEntries = Directory.GetFiles(path, "*", searchOption);
        return SelectEntries(sourceEntries, regexPattern);
    }

    // 获取文件夹列表
    public static string[] GetDirectories(string path, string regexPattern, SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        string[] sourceEntries = Directory.GetDirectories(path, "*", searchOption);
        return SelectEntries(sourceEntries, regexPattern);
    }

    /// <summary>
    /// Keeps a target UITexture so that a load-complete callback, which takes a package, a name,
    /// the loaded object and an extra argument, can assign the result.
    /// </summary>
    private class TexCompliteConstructor
    {
        private UITexture uiTexture;

        public TexCompliteConstructor(UITexture uiTexture)
        {
            this.uiTexture = uiTexture;
        }

        public void Callback(string pkg, string name, UnityEngine.Object obj, object arg)
        {
            if (uiTexture != null && obj != null)
            {
                // The as cast gives null when the object is not a Texture, which clears
                // mainTexture; package, name and the extra argument are not used.
                uiTexture.mainTexture = obj as Texture;
            }
        }
    }
}
