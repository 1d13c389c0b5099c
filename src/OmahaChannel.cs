/*
 * Enumerates the Omaha release channels that OmahaChannelConverter derives from hashed app ids and
 * versions and that ReleaseChannelConverter maps to ReleaseChannel values.
 */
namespace Google.Play.Games.ReleaseInfo
{
    /// <summary>
    /// The list of Omaha channels.  This should match Google.Play.ReleaseLogger.ProtoEnums.OmahaChannel.
    /// </summary>
    public enum OmahaChannel
    {
        /// <summary>
        /// Zero default, returned when no channel can be derived; it maps to an unknown release
        /// channel.
        /// </summary>
        None = 0,
        Prod = 1,
        Beta = 2,
        Dogfood = 3,
        DogfoodCanary = 4,
        InternalDaily = 5,
        InternalWeekly = 6,
        InternalCandidate = 7,
        InternalProdMirror = 8,
        InternalExperimental = 9,
        TestingProd = 10,
        TestingInternal = 11,
        TestingDev = 12,
        TestingProdDaily = 13,
        TestingInternalDaily = 14,
        TestingDevDaily = 15,
        EarlyAccess = 16,
        Teamfood = 17,
    }
}
