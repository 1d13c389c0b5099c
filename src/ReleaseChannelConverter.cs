/*
 * Turns an OmahaChannel plus two build flags into a ReleaseChannel. GetReleaseChannel first checks
 * for a local engineering build. Otherwise it consults a private lookup that picks the non-dev or
 * 3p dev table by is3pDev. When that table has no entry for the value, it logs a warning and
 * returns an unknown channel. The tables are fixed static contents, so no call order is needed.
 */
using Google.Play.Games.Logging;
using Google.Play.Games.Metrics;

namespace Google.Play.Games.ReleaseInfo
{
    /// <summary>
    /// Utility class used to convert OmahaChannel into ReleaseChannel.
    /// </summary>
    public static class ReleaseChannelConverter
    {
        /// <summary>
        /// Logger for this class, used only to warn when an OmahaChannel has no entry in the chosen
        /// table.
        /// </summary>
        private static readonly Logger _log = Logger.ForEnclosingType();

        /// <summary>
        /// Helper class mapping OmahaChannel to ReleaseChannel.
        /// </summary>
        private static class OmahaToReleaseChannelMap
        {
            /// <summary>
            /// Non-dev table, where two Omaha channels can share one release channel:
            /// TestingProdDaily and TestingProd both give ReleaseChannel.TestingProd. It has no
            /// entry for TestingDev or TestingDevDaily, so those fall through to the warning path.
            /// </summary>
            private static readonly System.Collections.Generic.IDictionary<
                OmahaChannel,
                ReleaseChannel
            > _omahaToReleaseChannel =
                new System.Collections.Generic.Dictionary<OmahaChannel, ReleaseChannel>
                {
                    { OmahaChannel.None, ReleaseChannel.UnknownChannel },
                    { OmahaChannel.Prod, ReleaseChannel.Prod },
                    { OmahaChannel.Beta, ReleaseChannel.Beta },
                    { OmahaChannel.Dogfood, ReleaseChannel.Dogfood },
                    { OmahaChannel.DogfoodCanary, ReleaseChannel.DogfoodCanary },
                    { OmahaChannel.InternalDaily, ReleaseChannel.DailyInternal },
                    { OmahaChannel.InternalWeekly, ReleaseChannel.WeeklyInternal },
                    { OmahaChannel.InternalCandidate, ReleaseChannel.CandidateInternal },
                    { OmahaChannel.InternalProdMirror, ReleaseChannel.ProdMirrorInternal },
                    { OmahaChannel.InternalExperimental, ReleaseChannel.ExperimentalInternal },
                    { OmahaChannel.TestingProd, ReleaseChannel.TestingProd },
                    { OmahaChannel.TestingProdDaily, ReleaseChannel.TestingProd },
                    { OmahaChannel.TestingInternal, ReleaseChannel.TestingInternal },
                    { OmahaChannel.TestingInternalDaily, ReleaseChannel.TestingInternal },
                    { OmahaChannel.EarlyAccess, ReleaseChannel.EarlyAccess },
                    { OmahaChannel.Teamfood, ReleaseChannel.Teamfood },
                };

            /// <summary>
            /// The 3p dev table covers only None plus the channels in OmahaChannelConverter's dev
            /// hash table. Beta, EarlyAccess, Teamfood, InternalExperimental and the TestingProd
            /// and TestingInternal variants are absent, so they end up as UnknownDevChannel through
            /// the fallback.
            /// </summary>
            private static readonly System.Collections.Generic.IDictionary<
                OmahaChannel,
                ReleaseChannel
            > _omahaToDevReleaseChannel =
                new System.Collections.Generic.Dictionary<OmahaChannel, ReleaseChannel>
                {
                    { OmahaChannel.None, ReleaseChannel.UnknownDevChannel },
                    { OmahaChannel.Prod, ReleaseChannel.Prod3pDev },
                    { OmahaChannel.Dogfood, ReleaseChannel.Dogfood3pDev },
                    { OmahaChannel.DogfoodCanary, ReleaseChannel.DogfoodCanary3pDev },
                    { OmahaChannel.InternalDaily, ReleaseChannel.DailyInternal3pDev },
                    { OmahaChannel.InternalWeekly, ReleaseChannel.WeeklyInternal3pDev },
                    { OmahaChannel.InternalCandidate, ReleaseChannel.CandidateInternal3pDev },
                    { OmahaChannel.InternalProdMirror, ReleaseChannel.ProdMirrorInternal3pDev },
                    { OmahaChannel.TestingDev, ReleaseChannel.TestingDev },
                    { OmahaChannel.TestingDevDaily, ReleaseChannel.TestingDev },
                };

            /// <summary>
            /// Returns false, with releaseChannel set to its default, when the table chosen solely
            /// by is3pDev lacks the channel.
            /// </summary>
            public static bool TryGetValue(
                OmahaChannel channel,
                out ReleaseChannel releaseChannel,
                bool is3pDev
            )
            {
                if (!is3pDev)
                {
                    return _omahaToReleaseChannel.TryGetValue(channel, out releaseChannel);
                }

                return _omahaToDevReleaseChannel.TryGetValue(channel, out releaseChannel);
            }
        }

        /// <summary>
        /// Maps generic release's OmahaChannel to Verbs' ReleaseChannel.
        /// </summary>
        /// <param name="omahaChannel">The OmahaChannel for the execution of the game.</param>
        /// <param name="isEngLocal">
        /// Whether the .apk was built locally (true if it's a local build)
        /// </param>
        /// <param name="is3pDev">Whether the execution was in the 3p dev channel</param>
        /// <returns><see cref="ReleaseChannel" /> proto corresponding to omahaChannel.</returns>
        public static ReleaseChannel GetReleaseChannel(
            OmahaChannel omahaChannel,
            bool isEngLocal,
            bool is3pDev
        )
        {
            // A local engineering build overrides the Omaha channel entirely, so omahaChannel is
            // ignored on this path.
            if (isEngLocal)
            {
                return is3pDev ? ReleaseChannel.EngLocal3pDev : ReleaseChannel.EngLocal;
            }

            ReleaseChannel releaseChannel;
            // For example, TestingDevDaily with is3pDev true yields TestingDev, but with is3pDev
            // false it misses and reaches the warning below.
            if (OmahaToReleaseChannelMap.TryGetValue(omahaChannel, out releaseChannel, is3pDev))
            {
                return releaseChannel;
            }

            // Unmapped input is logged rather than thrown, so callers still receive a
            // ReleaseChannel.
            _log.Warn($"Can't map OmahaChannel '{omahaChannel}' to ReleaseChannel");
            return is3pDev ? ReleaseChannel.UnknownDevChannel : ReleaseChannel.UnknownChannel;
        }
    }
}
