/// <summary>
/// Generic void callback taking three parameters of types T1, T2, T3.
/// </summary>
public delegate void ThreeParamCallback<T1, T2, T3>(T1 param1, T2 param2, T3 param3);
