/// <summary>
/// Generic void callback taking two parameters of types T1 and T2.
/// </summary>
public delegate void TwoParamCallback<T1, T2>(T1 param1, T2 param2);
