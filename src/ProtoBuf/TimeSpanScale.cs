/*
 * Units by which a time span can be scaled, plus a MinMax member valued 15.
 */
namespace ProtoBuf
{
    enum TimeSpanScale
    {
        Days = 0, Hours = 1, Minutes = 2, Seconds = 3, Milliseconds = 4, Ticks = 5, MinMax = 15
    }
}
