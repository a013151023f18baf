/// <summary>
/// Event object with a type string, target and optional parameter, all fixed at construction. Type
/// names come from the static strings. Release drops the target and parameter references but keeps
/// the type.
/// </summary>
public class UIEvent
{
    public static readonly string MOUSE_CLICK = "MOUSE_CLICK";

    public static readonly string DOUBLE_CLICK = "DOUBLE_CLICK";

    public static readonly string CHANGE = "CHANGE";

    public static readonly string COMPLETE = "COMPLETE";

    public static readonly string FINISHED = "FINISHED";

    string mType;

    public string type { get { return mType; } }

    object mTarget;

    public object target { get { return mTarget; } }

    object mParam;

    public object param { get { return mParam; } }

    public UIEvent(string type, object target, object param)
    {
        mType = type;
        mTarget = target;
        mParam = param;
    }

    public void Release()
    {
        mTarget = null;
        mParam = null;
    }
}
