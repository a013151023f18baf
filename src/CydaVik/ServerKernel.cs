/*
 * Declares a network state enum numbered from 1, so zero matches no state, and a struct holding
 * two ushort buffer counters.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoBuf;

namespace CydaVik
{
    public enum eNetState
    {
        net_none = 1,
        net_working = 2,
        net_dropped = 3,
        net_exception = 4,
    }; 

    public struct sBufferInfo
    {
        public ushort usBufferSize;
        public ushort usReadSize;
    };
}
