/*
 * Contract for objects moved forward by a passed time on each AdvanceTime call.
 */
namespace DragonBones.Animation
{
    public interface IAnimatable
    {
        void AdvanceTime(float passedTime);
    }
}
