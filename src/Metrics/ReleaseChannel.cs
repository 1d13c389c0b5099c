namespace Google.Play.Games.Metrics
{
    /// <summary>
    /// The release channel reported in metrics, as mapped from an OmahaChannel by ReleaseChannelConverter.
    /// </summary>
    public enum ReleaseChannel
    {
        /// <summary>
        /// UnknownChannel is the default value and the result for a prod channel with no mapping.
        /// </summary>
        UnknownChannel = 0,
        /// <summary>
        /// Values are fixed numbers since they are logged; renumbering would change logged values.
        /// </summary>
        Prod = 1,
        Beta = 2,
        Dogfood = 3,
        DogfoodCanary = 4,
        DailyInternal = 5,
        WeeklyInternal = 6,
        CandidateInternal = 7,
        ProdMirrorInternal = 8,
        ExperimentalInternal = 9,
        TestingProd = 10,
        TestingInternal = 11,
        EarlyAccess = 12,
        Teamfood = 13,
        EngLocal = 14,
        UnknownDevChannel = 15,
        Prod3pDev = 16,
        Dogfood3pDev = 17,
        DogfoodCanary3pDev = 18,
        DailyInternal3pDev = 19,
        WeeklyInternal3pDev = 20,
        CandidateInternal3pDev = 21,
        ProdMirrorInternal3pDev = 22,
        TestingDev = 23,
        EngLocal3pDev = 24,
    }
}
