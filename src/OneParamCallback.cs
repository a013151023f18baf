/// <summary>
/// Generic void callback taking a single parameter of type T.
/// </summary>
public delegate void OneParamCallback<T>(T param);
