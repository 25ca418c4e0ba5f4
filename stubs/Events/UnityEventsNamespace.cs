// Stand-in for the UnityEngine.Events namespace (outside library): the game imports it but uses no type from it.
namespace UnityEngine.Events
{
    /// <summary>Placeholder so that `using UnityEngine.Events;` compiles.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
