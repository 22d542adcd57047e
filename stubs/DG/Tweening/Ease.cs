// Stand-in for DG.Tweening.Ease: every tween here is linear.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }
}
