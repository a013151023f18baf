// ReSharper disable InconsistentNaming
namespace CydaVik
{
    /// <summary>
    /// none is 0, so a fresh field or default(NetPingState) starts as none.
    /// </summary>
    public enum NetPingState
    {
        none,
        ping,
        over
    }
}
