/// <summary>
/// Task ids of the world boss group (AccountTaskGroupID.ATG_WorldBoss).
/// </summary>
public enum eWorldBossDaily
{
	Attack_Times_Num = 100,
	Attack_Cold_Start_Time = 104,
	Attack_Cold_End_Time = 105,
}
