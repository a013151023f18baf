// ReSharper disable InconsistentNaming
namespace CydaVik
{
    enum S2CPlayerCommonSubProtocol
    {
        S2C_Player_Unknow = 0,
        S2C_Player_GetFightingCapacity = 1,
        /// <summary>
        /// S2C_Player_Max equals 2, one above the highest other member.
        /// </summary>
        S2C_Player_Max = 2
    }
}
