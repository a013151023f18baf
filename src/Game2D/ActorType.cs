/*
 * Game2D actor categories valued 0 to 3, with Default as zero.
 */
namespace Game2D
{
    public enum ActorType
    {
        Default     = 0,
        Player      = 1,
        Monster     = 2,
        Npc         = 3,
    }
}
