/*
 * Client-to-server player sub-protocol ids; C2S_Player_Max equals 2, one past the last.
 */
using ProtoBuf;

namespace CydaVik
{
    internal enum C2SPlayerCommonSubProtocol
    {
        C2S_Player_Unknow = 0,
        C2S_Player_GetFightingCapacity = 1,
        C2S_Player_Max
    }
}
