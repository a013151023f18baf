/// <summary>
/// Values where All (3) equals U3dObj (1) plus NetObj (2).
/// </summary>
public enum ObjAmbig
{
    None    	= 0,
    U3dObj  	= 1,
    NetObj  	= 2,
    All     	= 3,
}
