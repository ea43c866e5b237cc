namespace Common.Objects
{
    /// <summary>
    /// Unknown is zero and selects every shortcut type.
    /// </summary>
    public enum UninstallShortcutType
    {
        /// Load all shortcuts
        Unknown = 0,

        /// Application shortcut
        Application = 1,

        /// Calrelio shortcut
        Calrelio = 2,

        /// App folder record, kept without an app id
        Directory = 3
    }
}
