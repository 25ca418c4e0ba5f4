// Stand-in for the DOTween namespace DG.Tweening (outside library): the game imports it but uses no type from it.
namespace DG.Tweening
{
    /// <summary>Placeholder so that `using DG.Tweening;` compiles.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
