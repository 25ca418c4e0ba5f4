namespace ProjectDefine
{
    /// <summary>
    /// Placeholder so the namespace exists for the `using ProjectDefine;` lines; nothing in it is used.
    /// </summary>
    internal static class ProjectDefineNamespace
    {
    }
}
