/*
 * Evaluates one-line C#-like commands at runtime through reflection. Execute either prints an
 * expression's value or runs the line, splitting it at a top-level '=' into a target and a value.
 * handle tries a literal through ParseParam, then a new expression through construct, then a
 * member path through command. command uses division to find the leading prefix that names a type,
 * then walks the remaining segments through call, which calls handle again for every argument.
 * Names starting with $ become lookups in TempVariate, reached through the static TempInstance
 * that command sets while it runs.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

public class MyDebug
{
    /// <summary>
    /// Used both to trim a command and to find its first word.
    /// </summary>
    const string WhitespaceChars = " \t\v\n\r\f";

    static string[] CLASS_SEPARATOR = new string[] { "." };

    static string[] SUBCLASS_SEPARATOR = new string[] { "+" };

    static string[] PARAM_SEPARATOR = new string[] { "," };

    static string[] VALUE_SEPARATOR = new string[] { "=" };

    /// <summary>
    /// Openers and closers only raise or lower one shared depth and are not matched as pairs, so
    /// any closer undoes any opener.
    /// </summary>
    static string[] LEFT_SHIELDS = new string[] { "<", "(", "[", "{" };

    static string[] RIGHT_SHIELDS = new string[] { ">", ")", "]", "}" };

    /// <summary>
    /// Points at the instance running command, so a rewritten $ variable can reach its TempVariate
    /// through a static member path; it is null outside command.
    /// </summary>
    static MyDebug TempInstance;

    /// <summary>
    /// Holds $ variables, keyed with the leading $; for example, $a = 5 stores 5 under "$a".
    /// </summary>
    Dictionary<string, object> TempVariate = new Dictionary<string, object>();

    /// <summary>
    /// Tree built from a brace initializer: inner nodes have children keyed 0 to n-1, and leaves
    /// carry their text in content.
    /// </summary>
    private class Node<T1, T2>
    {
        public T2 content = default(T2);
        public Dictionary<T1, Node<T1, T2>> children = new Dictionary<T1, Node<T1, T2>>();
    }

    /// <summary>
    /// Returns the literal a string spells, or null when it is not one, which tells handle to
    /// evaluate it as an expression instead. Suffixes pick the type: sb sbyte, b byte, su ushort, s
    /// short, lu ulong, l long, u uint, none int, f float, and any other parsable number is double.
    /// So 12sb is sbyte 12, 3.5f is a float and 3.5 is a double. A suffix whose remaining text
    /// fails to parse falls through, so 300b ends as null.
    /// </summary>
    public static object ParseParam(string param)
    {
        string prefix = string.Empty;
        if (param.StartsWith("\"") && param.EndsWith("\""))
        {
            // Every double quote is removed, not only the outer pair.
            return param.Replace("\"", string.Empty);
        }
        if (param.StartsWith("'") && param.EndsWith("'"))
        {
            string s = param.Replace("'", string.Empty);
            // A char literal yields its first character once quotes are removed, or '\0' when
            // nothing is left, as for ''.
            return s.Length == 0 ? '\0' : s[0];
        }

        bool boolean;
        if (bool.TryParse(param, out boolean))
        {
            return boolean;
        }

        sbyte int8;
        prefix = "sb";
        if (param.EndsWith(prefix) && sbyte.TryParse(param.Substring(0, param.Length - prefix.Length), out int8))
        {
            return int8;
        }

        byte uint8;
        prefix = "b";
        if (param.EndsWith(prefix) && byte.TryParse(param.Substring(0, param.Length - prefix.Length), out uint8))
        {
            return uint8;
        }

        ushort int16;
        prefix = "su";
        if (param.EndsWith(prefix) && ushort.TryParse(param.Substring(0, param.Length - prefix.Length), out int16))
        {
            return int16;
        }

        short uint16;
        prefix = "s";
        if (param.EndsWith(prefix) && short.TryParse(param.Substring(0, param.Length - prefix.Length), out uint16))
        {
            return uint16;
        }

        ulong int32;
        prefix = "lu";
        if (param.EndsWith(prefix) && ulong.TryParse(param.Substring(0, param.Length - prefix.Length), out int32))
        {
            return int32;
        }

        long uint32;
        prefix = "l";
        if (param.EndsWith(prefix) && long.TryParse(param.Substring(0, param.Length - prefix.Length), out uint32))
        {
            return uint32;
        }

        uint int64;
        prefix = "u";
        if (param.EndsWith(prefix) && uint.TryParse(param.Substring(0, param.Length - prefix.Length), out int64))
        {
            return int64;
        }

        int uint64;
        if (int.TryParse(param, out uint64))
        {
            return uint64;
        }

        // Float and double parsing use the invariant culture, so the decimal point is always '.'.
        float f32;
        prefix = "f";
        if (param.EndsWith(prefix) && float.TryParse(param.Substring(0, param.Length - prefix.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out f32))
        {
            return f32;
        }

        double f64;
        if (double.TryParse(param, NumberStyles.Float, CultureInfo.InvariantCulture, out f64))
        {
            return f64;
        }

        return null;
    }

    /// <summary>
    /// Normalizes C# spelling through GetTypeName. It then tries Type.GetType, the assembly
    /// defining UnityEngine.Object and every loaded assembly, and returns the first match, or null.
    /// </summary>
    public static Type GetType(string name)
    {
        name = GetTypeName(name);
        Type type = null;
        if (type == null)
        {
            type = Type.GetType(name);
        }
        if (type == null)
        {
            type = typeof(UnityEngine.Object).Assembly.GetType(name);
        }
        if (type == null)
        {
            foreach (System.Reflection.Assembly assemblyItem in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assemblyItem.GetType(name);
                if (type != null) break;
            }
        }

        return type;
    }

    /// <summary>
    /// Maps a C# keyword to the full name of its runtime type, for example int to System.Int32; any
    /// other name is returned unchanged.
    /// </summary>
    public static string GetBaseType(string name)
    {
        Type type = null;
        switch (name)
        {
            case "bool":
                type = typeof(bool);
                break;
            case "byte":
                type = typeof(byte);
                break;
            case "sbyte":
                type = typeof(sbyte);
                break;
            case "short":
                type = typeof(short);
                break;
            case "ushort":
                type = typeof(ushort);
                break;
            case "int":
                type = typeof(int);
                break;
            case "uint":
                type = typeof(uint);
                break;
            case "long":
                type = typeof(long);
                break;
            case "ulong":
                type = typeof(ulong);
                break;
            case "float":
                type = typeof(float);
                break;
            case "double":
                type = typeof(double);
                break;
            case "char":
                type = typeof(char);
                break;
            case "string":
                type = typeof(string);
                break;
        }

        return type == null ? name : type.ToString();
    }

    public static string[] SpecialSplit(string input, string separator, string leftShield, string rightShield)
    {
        return SpecialSplit(input, new string[] { separator }, new string[] { leftShield }, new string[] { rightShield });
    }

    /// <summary>
    /// Splits input at separators that occur outside brackets. At each position it checks openers,
    /// then closers, then separators, and a separator counts only at depth 0. So
    /// Foo&lt;int,string&gt;,3 split on ',' gives Foo&lt;int,string&gt; and 3. Consecutive
    /// separators yield an empty cell: a,,b gives a, an empty cell and b. A trailing separator adds
    /// no empty cell, and an empty input gives an empty array.
    /// </summary>
    public static string[] SpecialSplit(string input, string[] separators, string[] leftShields = null, string[] rightShields = null)
    {
        List<string> result = new List<string>();
        string cell = string.Empty;
        int shieldLevel = 0;
        for (int i = 0; i < input.Length; )
        {
            string content = input[i].ToString();
            bool isBreak = false;
            for (int j = 0; !isBreak && leftShields != null && j < leftShields.Length; j++)
            {
                if (input.IndexOf(leftShields[j], i) == i)
                {
                    shieldLevel++;
                    content = leftShields[j];
                    isBreak = true;
                }
            }
            for (int j = 0; !isBreak && rightShields != null && j < rightShields.Length; j++)
            {
                if (input.IndexOf(rightShields[j], i) == i)
                {
                    shieldLevel--;
                    content = rightShields[j];
                    isBreak = true;
                }
            }
            for (int j = 0; j < separators.Length && !isBreak; j++)
            {
                if (shieldLevel == 0 && input.IndexOf(separators[j], i) == i)
                {
                    result.Add(cell);
                    cell = string.Empty;
                    content = string.Empty;
                    // The separator is skipped here and content is emptied, so the advance below
                    // adds nothing.
                    i += separators[j].Length;
                    isBreak = true;
                }
            }
            cell += content;
            i += content.Length;
            // The last cell is flushed once the scan passes the end, unless it is empty.
            if (i >= input.Length && cell != string.Empty)
            {
                result.Add(cell);
                cell = string.Empty;
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// Turns C# type spelling into the name reflection expects, after removing all whitespace.
    /// Array suffixes are peeled one at a time, and the first bracket group moves to the end:
    /// int[][,] becomes GetTypeName(int[,]) + [], which is System.Int32[,][]. Generic arguments are
    /// split at top-level commas and rewritten in backtick form, so Dictionary&lt;string,int&gt;
    /// becomes Dictionary`2[System.String,System.Int32].
    /// </summary>
    public static string GetTypeName(string name)
    {
        name = Regex.Replace(name, "\\s", string.Empty);
        Match match = Regex.Match(name, "(.+?)(\\[[\\d,]*\\])((\\[[\\d,]*\\])*)$");
        if (match.Success)
        {
            return GetTypeName(match.Groups[1].Value + match.Groups[3].Value) + match.Groups[2].Value;
        }
        match = Regex.Match(name, "(.+?)<(.+)>$");
        if (match.Success)
        {
            string[] paramArray = SpecialSplit(match.Groups[2].Value, PARAM_SEPARATOR, LEFT_SHIELDS, RIGHT_SHIELDS);
            name = match.Groups[1].ToString() + "`" + paramArray.Length + "[";
            for (int i = 0; i < paramArray.Length; i++)
            {
                if (i > 0) name += ",";
                name += GetTypeName(paramArray[i]);
            }
            name += "]";
            return name;
        }
        return GetBaseType(name);
    }

    /// <summary>
    /// Returns the trimmed command, then the separator, then a printed value, Done! or the text of
    /// any exception thrown. If the first word is print, the rest is evaluated and shown with its
    /// runtime type; after $a = 5, print $a gives (System.Int32) 5. Otherwise the line is split on
    /// '=' outside brackets. With two or more parts, the first is assigned the value of the second;
    /// otherwise the line is run for its effects.
    /// </summary>
    public string Execute(string code)
    {
        // Semicolons and whitespace are dropped from both ends before the first word is read.
        code = code.Trim((WhitespaceChars + ";").ToCharArray());
        string[] infos = code.Split(WhitespaceChars.ToCharArray());
        string kind = infos[0];
        string query = code.Substring(kind.Length);
        string result = "Done!";

        try
        {
            if (kind == "print")
            {
                object ret = handle(query);
                result = ret == null ? "null" : "(" + ret.GetType() + ") " + ret.ToString();
            }
            else
            {
                string[] equations = SpecialSplit(code, VALUE_SEPARATOR, LEFT_SHIELDS, RIGHT_SHIELDS);
                if (equations.Length >= 2)
                {
                    handle(equations[0], equations[1]);
                }
                else
                {
                    handle(code);
                }
            }
        }
        catch (Exception ex)
        {
            result = ex.ToString();
        }

        return code + " ：" + result;
    }

    /// <summary>
    /// Parses a brace initializer into a Node tree. {{1,2},{3,4}} gives a root with two children,
    /// holding leaves 1 and 2, and 3 and 4. Text not wrapped in braces becomes a single leaf.
    /// </summary>
    private Node<int, string> deepSplit(string input, string separators, string leftShields, string rightShields)
    {
        Node<int, string> node = new Node<int, string>();
        input = input.Trim();
        Match match = Regex.Match(input, "^{(.*)}$");
        if (match.Success)
        {
            string[] cells = SpecialSplit(match.Groups[1].Value, new string[] { separators }, LEFT_SHIELDS, RIGHT_SHIELDS);
            for (int i = 0; i < cells.Length; i++)
            {
                node.children[i] = deepSplit(cells[i], separators, leftShields, rightShields);
            }
        }
        else
        {
            node.content = input;
        }
        return node;
    }

    /// <summary>
    /// Follows indices down from root and returns null as soon as a level lacks the requested
    /// child; an empty indices array returns root itself.
    /// </summary>
    private Node<int, string> getNode(Node<int, string> root, int[] indices)
    {
        for (int i = 0; i < indices.Length; i++)
        {
            if (root == null || !root.children.ContainsKey(indices[i])) return null;
            root = root.children[indices[i]];
        }
        return root;
    }

    /// <summary>
    /// Evaluates the text after new. Anything containing parentheses is a constructor call handed
    /// to call. Otherwise an array with a brace initializer is built, and any other form gives
    /// null.
    /// </summary>
    private object construct(string code)
    {
        code = code.Trim();

        Match match = Regex.Match(code, "(.+?)\\((.*)\\)");
        if (match.Success)
        {
            return call(null, null, match.Groups[0].Value, true);
        }

        match = Regex.Match(code, "(.+?)\\[([\\s\\d,]*)\\]\\s*((\\[[\\s\\d,]*\\])*)\\s*({.*})$");
        if (match.Success)
        {
            // The name keeps the bracket shape without lengths, so int[2,3]{...} gives int[,], and
            // elementType is the array type itself.
            string elementTypeName = match.Groups[1].Value + Regex.Replace("[" + match.Groups[2].Value + "]", "\\d", string.Empty) + match.Groups[3].Value;
            Type elementType = GetType(elementTypeName);
            // Omitted lengths, as in int[]{1,2,3}, evaluate to null and are taken from the
            // initializer. Dimension i uses the child count of the node reached by following child
            // 0 i times, which gives 3 here. Lengths must end up as int, because they are unboxed
            // as int below.
            string[] paramArray = match.Groups[2].Value.Split(PARAM_SEPARATOR, StringSplitOptions.None);
            object[] param = new object[paramArray.Length];
            Node<int, string> root = deepSplit(match.Groups[5].Value, ",", "{", "}");
            Node<int, string> p = root;
            for (int i = 0; i < param.Length; i++)
            {
                param[i] = handle(paramArray[i]);
                if (param[i] == null)
                {
                    param[i] = p == null ? 0 : p.children.Count;
                }
                p = getNode(p, new int[] { 0 });
            }
            System.Reflection.ConstructorInfo construct = elementType.GetConstructors(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)[0];
            object result = construct.Invoke(param);
            // capacityPrefix[i] is the product of the lengths from dimension i onward: lengths 2
            // and 3 give 6, 3 and 1, so capacityPrefix[0] is the element count.
            int[] capacityPrefix = new int[param.Length + 1];
            capacityPrefix[param.Length] = 1;
            for (int i = param.Length - 1; i >= 0; i--)
            {
                capacityPrefix[i] = capacityPrefix[i + 1] * (int)param[i];
            }
            int[] indices = new int[param.Length];
            for (int i = 0; i < capacityPrefix[0]; i++)
            {
                for (int j = 0; j < param.Length; j++)
                {
                    // Decodes the flat counter into row-major indices. With lengths 2 and 3, i = 4
                    // gives 4 % 6 / 3 = 1 and 4 % 3 / 1 = 1, which is element [1,1].
                    indices[j] = i % capacityPrefix[j] / capacityPrefix[j + 1];
                }
                // Each leaf is evaluated as an expression, so it may be a literal, a $ variable or
                // a member path. The initializer must supply every element at these indices.
                object value = handle(getNode(root, indices).content);
                System.Reflection.MethodInfo setMethod = elementType.GetMethod("SetValue", new Type[] { typeof(object), typeof(int[]) });
                setMethod.Invoke(result, new object[] { value, indices });
            }
            return result;
        }

        return null;
    }

    /// <summary>
    /// Splits a member path into a type name followed by member segments. A leading $name, ending
    /// before the first '.' or '[', is rewritten to MyDebug.TempInstance.TempVariate["$name"], so
    /// $a.Length becomes a dictionary lookup followed by Length. The text is then split on '.'
    /// outside brackets, and segments are joined from the left until the prefix names a type.
    /// UnityEngine.Time.time gives UnityEngine.Time and time, and if no prefix resolves, the whole
    /// path is one piece.
    /// </summary>
    private string[] division(string code)
    {
        Match mv = Regex.Match(code, "^(\\$[^\\.\\[]+).*");
        if (mv.Success)
        {
            code = code.Replace(mv.Groups[1].Value, "MyDebug.TempInstance.TempVariate[\"" + mv.Groups[1].Value + "\"]");
        }
        List<string> pieces = new List<string>();
        string[] cells = SpecialSplit(code, CLASS_SEPARATOR, LEFT_SHIELDS, RIGHT_SHIELDS);
        string trace = string.Empty;
        bool isDone = false;
        for (int i = 0; i < cells.Length; i++)
        {
            if (isDone)
            {
                pieces.Add(cells[i]);
                continue;
            }
            trace = (trace + '.' + cells[i]).TrimStart('.');
            if (GetType(trace) != null || i == cells.Length - 1)
            {
                pieces.Add(trace);
                isDone = true;
            }
        }
        return pieces.ToArray();
    }

    /// <summary>
    /// Resolves the first piece as a type, then applies each later piece to the previous result,
    /// with a null target for the static first step. Only the final piece receives rightCode, so in
    /// a.b.c = 5 the path up to b is read and c is assigned. A path of one piece returns null.
    /// </summary>
    private object command(string code, string rightCode = "")
    {
        TempInstance = this;
        code = code.Trim();
        string[] pieces = division(code);
        Type type = GetType(pieces[0]);
        System.Object obj = null;
        for (int i = 1; i < pieces.Length; i++)
        {
            string _rightCode = i == pieces.Length - 1 ? rightCode : string.Empty;
            obj = call(type, obj, pieces[i], false, _rightCode);
            type = obj == null ? null : obj.GetType();
        }
        TempInstance = null;
        return obj;
    }

    private object handle(string code, string rightCode = "")
    {
        object result = null;

        code = code.Trim();
        // Order matters: literals come first, so 3.5 is never split on its '.' as a member path;
        // new expressions come next, then member paths.
        if (string.IsNullOrEmpty(code)) return null;

        if (result == null)
        {
            result = ParseParam(code);
        }

        if (result == null)
        {
            string[] infos = code.Split(WhitespaceChars.ToCharArray());
            if (infos[0] == "new")
            {
                result = construct(code.Substring(infos[0].Length));
            }
            else
            {
                result = command(code, rightCode);
            }
        }

        return result;
    }

    /// <summary>
    /// Applies one segment to target of the given type. A segment ending in (...) is a method call,
    /// or a constructor when isConstruct is set. A segment ending in [...] is an array or indexer
    /// access, and anything else is a field or property. Arguments, indices and rightCode all go
    /// through handle, so they may be nested expressions, and a non-empty rightCode turns the
    /// access into an assignment.
    /// </summary>
    private object call(Type type, object target, string callInfo, bool isConstruct = false, string rightCode = "")
    {
        callInfo = callInfo.Trim();
        object result = null;

        Match match = Regex.Match(callInfo, "(.+?)\\((.*)\\)$");
        if (match.Success)
        {
            string funcName = Regex.Replace(match.Groups[1].Value, "\\s", string.Empty);
            string[] param = SpecialSplit(match.Groups[2].Value.Trim(), PARAM_SEPARATOR, LEFT_SHIELDS, RIGHT_SHIELDS);
            object[] arrParam = new object[param.Length];
            System.Type[] arrGenericType = new System.Type[0];
            System.Type[] arrParamType = new System.Type[param.Length];
            for (int i = 0; i < arrParam.Length; i++)
            {
                arrParam[i] = handle(param[i]);
                // Overloads are looked up by the runtime types of the arguments, and a null
                // argument is typed as object.
                arrParamType[i] = arrParam[i] == null ? typeof(object) : arrParam[i].GetType();
            }
            // A name such as Foo<int> is split into Foo and its resolved type arguments, which are
            // applied once the method is found.
            Match genericMatch = Regex.Match(funcName, "(.+?)<(.+)>$");
            if (genericMatch.Success)
            {
                funcName = genericMatch.Groups[1].ToString().Trim();
                string[] genericArray = SpecialSplit(genericMatch.Groups[2].Value, PARAM_SEPARATOR, LEFT_SHIELDS, RIGHT_SHIELDS);
                arrGenericType = new System.Type[genericArray.Length];
                for (int i = 0; i < arrGenericType.Length; i++)
                {
                    arrGenericType[i] = GetType(genericArray[i]);
                }
            }
            if (isConstruct)
            {
                type = GetType(match.Groups[1].Value.Trim());
                System.Reflection.ConstructorInfo construct = type.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, arrParamType, null);
                // When no constructor matches the argument types, Activator.CreateInstance binds
                // them itself. It also creates value types given no arguments, which have no
                // parameterless constructor to find.
                result = construct != null ? construct.Invoke(arrParam) : Activator.CreateInstance(type, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, arrParam, null);
            }
            else
            {
                System.Reflection.MethodInfo func = type.GetMethod(funcName, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static, null, arrParamType, null);
                // If no overload is found for the argument types, the method is looked up by name
                // alone, which succeeds only when one method has that name.
                if (func == null)
                {
                    func = type.GetMethod(funcName, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
                }
                if (arrGenericType.Length > 0)
                {
                    func = func.MakeGenericMethod(arrGenericType);
                }
                result = func.Invoke(target, arrParam);
            }
            return result;
        }

        match = Regex.Match(callInfo, "(.+?)\\[(.+)\\]$");
        if (match.Success)
        {
            string token = "!@#$%";
            // The marker placed before every '[' is the split point, so a[1][2] splits into a, [1]
            // and [2], while a marker inside a nested index stays in its cell. All but the last
            // cell are rejoined and read by a recursive call, so only the last index is applied
            // here.
            string[] cells = SpecialSplit(callInfo.Replace("[", token + "["), new string[] { token }, LEFT_SHIELDS, RIGHT_SHIELDS);
            string indice = string.Empty;
            for (int i = 0; i < cells.Length - 1; i++)
            {
                indice += cells[i];
            }
            target = call(type, target, indice.Replace(token + "[", "["));
            type = target.GetType();
            Match mch = Regex.Match(cells[cells.Length - 1].Replace(token + "[", "[").Trim(), "^\\[(.+)\\]$");
            string[] param = SpecialSplit(mch.Groups[1].Value.Trim(), PARAM_SEPARATOR, LEFT_SHIELDS, RIGHT_SHIELDS);
            List<System.Object> listParam = new List<System.Object>();
            int[] arrIndex = new int[param.Length];
            for (int i = 0; i < param.Length; i++)
            {
                listParam.Add(handle(param[i]));
                // Only int indices reach arrIndex for arrays; indexers receive every evaluated
                // key, such as the string key in TempVariate["$a"].
                if (listParam[i].GetType() == typeof(int))
                {
                    arrIndex[i] = (int)listParam[i];
                }
            }
            if (type.IsArray)
            {
                if (string.IsNullOrEmpty(rightCode))
                {
                    System.Reflection.MethodInfo func = type.GetMethod("GetValue", new Type[] { typeof(int[]) });
                    result = func.Invoke(target, new System.Object[] { arrIndex });
                }
                else
                {
                    System.Reflection.MethodInfo func = type.GetMethod("SetValue", new Type[] { typeof(System.Object), typeof(int[]) });
                    result = func.Invoke(target, new System.Object[] { handle(rightCode), arrIndex });
                }
            }
            else
            {
                // Indexers go through get_Item, or set_Item with the value appended after the
                // keys, so $a = 5 ends as TempVariate.set_Item("$a", 5).
                if (string.IsNullOrEmpty(rightCode))
                {
                    result = type.InvokeMember("get_Item", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, target, listParam.ToArray());
                }
                else
                {
                    listParam.Add(handle(rightCode));
                    result = type.InvokeMember("set_Item", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, target, listParam.ToArray());
                }
            }
            return result;
        }

        // A plain name is read or written as a field or property, static or instance, public or
        // not.
        if (string.IsNullOrEmpty(rightCode))
        {
            result = type.InvokeMember(callInfo, System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, target, null);
        }
        else
        {
            result = type.InvokeMember(callInfo, System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, target, new System.Object[] { handle(rightCode) });
        }

        return result;
    }
}
