// Stand-in for DOTween: the scripts only import the namespace DG.Tweening.
namespace DG.Tweening
{
    internal static class DOTweenNamespace { }
}
