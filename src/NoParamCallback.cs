/// <summary>
/// General callback signature with no parameters and no return value.
/// </summary>
public delegate void NoParamCallback();
