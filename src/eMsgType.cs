/// <summary>
/// Message display styles: MsgPop (0) and MsgBox (1).
/// </summary>
public enum eMsgType
{
	MsgPop	= 0,
	MsgBox	= 1,
}
