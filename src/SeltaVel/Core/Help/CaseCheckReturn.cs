namespace SeltaVel.Core.Help
{
    /// <summary>
    /// How a path matched the files on disk.
    /// </summary>
    public enum CaseCheckReturn
    {
        /// <summary>The path exists with exactly this spelling.</summary>
        Exact,
        /// <summary>The path exists, but only with another letter case somewhere.</summary>
        Partial,
        /// <summary>Nothing matches the path, whatever the letter case.</summary>
        Error
    }
}
