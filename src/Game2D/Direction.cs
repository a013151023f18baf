/*
 * Two facing directions, Right being zero and so the default.
 */
namespace Game2D
{
    public enum Direction
    {
        Right = 0, 
        Left = 1, 
    }
}
