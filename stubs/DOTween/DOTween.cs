// Stand-in for DOTween: src only imports the namespace DG.Tweening, which needs one type to exist.
namespace DG.Tweening
{
    public static class DOTween { }
}
