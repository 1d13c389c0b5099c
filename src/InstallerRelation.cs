namespace Google.Play.Games.ReleaseInfo
{
    /// <summary>
    /// Describes the relation between a given Installer instance (chain of installers)
    /// and the environment that sets them up. This is meant to identify Play Store
    /// "self-update" installer chain configurations, also known as "sxsu"
    /// (side-by-side-self-update - Google internal naming convention), which have a
    /// significant impact on business and user behavior within the Game.
    /// </summary>
    public enum InstallerRelation
    {
        /// <summary>
        /// None is the default when no self-update installer chain is detected.
        /// </summary>
        None = 0,
        Sxsu = 1,
    }
}
