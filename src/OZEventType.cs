/*
 * Event ids grouped in ranges: ET_User starts at 100, ET_ProtobufEvent at 1000.
 */
using UnityEngine;

public enum OZEventType
{
	ET_Null = 0,
	ET_Test,

	ET_User = 100,
	ET_LoadHomeSceneComplete,
	ET_ConnectSDKComplete,
	ET_ConnectSDKFailed,
	ET_ChangeRoleCloth,
	ET_VIP,
	/// <summary>
	/// The explicit 107 leaves 106 unused.
	/// </summary>
	ET_playerLevelUP = 107,
	ET_ChangeFormation,
	ET_ChangFightValue,

	ET_ProtobufEvent = 1000,
}
