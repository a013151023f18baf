/*
 * Scene action modes: Normal (0) and Move (1).
 */
namespace Game2D
{
    public enum SceneAction 
    {
        Normal = 0,
        Move = 1,
    }
}
