// Stand-in for the SSAD namespace (outside library): the game imports it but uses no type from it.
namespace SSAD
{
    /// <summary>Placeholder so that `using SSAD;` compiles.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
