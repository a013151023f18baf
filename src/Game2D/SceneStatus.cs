/*
 * Scene states numbered 0 to 4, from Loading through Over.
 */
namespace Game2D
{
    public enum SceneStatus
    {
        Loading	= 0,
        Normal	= 1,
        Move	= 2,
        Fight	= 3,
        Over	= 4
    }
}
