/// <summary>
/// Startup stages implicitly numbered from None at zero to Init_Complete at 13.
/// </summary>
public enum InitState
{
	None,
	Init_Logo,
	Init_DownloadPackage,
	Init_CopyResource,
	Init_UpdateResource,
	Init_LoadUI,
	Init_SelectServer,
	Init_CheckLogin,
	Init_PlayOP,
	Init_GameLogin,
	Init_ConnectGameServer,
	Init_ConnectGameServerFailed,
	Init_ConnectGameServerSuccess,
	Init_Complete		
}
