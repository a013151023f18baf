/*
 * Fight font kinds; Blood, valued zero, is the only member.
 */
namespace Game2D
{
    public enum FightFontType
    {
        Blood = 0,
    }
}
