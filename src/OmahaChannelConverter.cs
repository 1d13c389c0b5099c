using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Google.Play.Games.ReleaseInfo
{
    /// <summary>
    /// Utilities to convert omaha App Id and version to OmahaChannel.
    ///
    /// Mapping from appid and version to OmahaChannel is based on hashes of both values.
    /// </summary>
    public static class OmahaChannelConverter
    {
        /// <summary>
        /// Computes OmahaChannel from omahaAppId and omahaChannelVersion.
        /// </summary>
        /// <param name="omahaAppId">Omaha AppId used to determine the release product and channel.</param>
        /// <param name="omahaChannelVersion">Omaha Channel Version including the Omaha Product Seed.</param>
        /// <param name="isDev">Is this a Dev OmahaChannel (or prod, otherwise).</param>
        /// <returns>OmahaChannel</returns>
        public static OmahaChannel
        ComputeOmahaChannel(string omahaAppId, string omahaChannelVersion, bool isDev)
        {
            // Without an app id there is nothing to hash, so the channel is None whatever the
            // version or dev flag says.
            if (string.IsNullOrEmpty(omahaAppId))
            {
                return OmahaChannel.None;
            }

            // One MD5 instance serves both the id hash and the version hash; it is disposed when
            // the lookup ends, so it must not escape this block.
            using (MD5 md5 = MD5.Create())
            {
                // The key is two hex characters from the id hash plus two from the version hash,
                // or just the two id characters when the version is null or empty.
                var hash = ComputeCompactHashVersion(omahaAppId, omahaChannelVersion, md5);

                OmahaChannel omahaChannel;
                // The dev flag picks the table, so the same hash can map to different channels in
                // dev and prod, and a key found only in the other table yields None.
                if ((isDev ? _versionHashToDevChannel : _versionHashToProdChannel).TryGetValue(hash, out omahaChannel))
                {
                    return omahaChannel;
                }
            }

            // Reached when the hash matches no entry in the chosen table, including an id that
            // hashes to a known prefix paired with an unknown version.
            return OmahaChannel.None;
        }

        /// <summary>
        /// Computes whether the omaha channel is Dev, Prod, or unknown (null) from its omahaAppId (only)
        /// </summary>
        /// <param name="omahaAppId">Omaha AppId used to determine whether the owning channel is dev, prod, or unknown.</param>
        /// <returns>Returns true if associated channel is a Dev channel, false for a prod channel, or null if the channel is unknown.</returns>
        public static bool? IsDev(string omahaAppId)
        {
            // Unlike ComputeOmahaChannel, the version is ignored here; only the app id hash
            // decides dev or prod.
            if (string.IsNullOrEmpty(omahaAppId))
            {
                return null;
            }

            using (MD5 md5 = MD5.Create())
            {
                var hash = GetIdHash(omahaAppId, md5);
                // Prod is checked first, so a prefix that ever appeared in both tables would
                // report prod.
                if (_idHashesProd.Contains(hash))
                {
                    return false;
                }
                else if (_idHashesDev.Contains(hash))
                {
                    return true;
                }
            }

            // An id whose hash prefix is in neither table is unknown rather than prod.
            return null;
        }

        // The keys are the last two hex characters of the md5 hash of the omaha appid concatenated with
        // the last two hex characters of the md5 hash of the channel version (if any).
        private static readonly IReadOnlyDictionary<string, OmahaChannel> _versionHashToDevChannel =
            new Dictionary<string, OmahaChannel>
            {
                { "1DF7", OmahaChannel.Prod },
                { "1DD0", OmahaChannel.Dogfood },
                { "1D07", OmahaChannel.DogfoodCanary },
                { "2726", OmahaChannel.InternalDaily },
                { "2790", OmahaChannel.InternalWeekly },
                { "271E", OmahaChannel.InternalCandidate },
                { "2740", OmahaChannel.InternalProdMirror },
                { "D923", OmahaChannel.TestingDevDaily },
                { "D97C", OmahaChannel.TestingDev },
                { "D9CF", OmahaChannel.TestingDev },
                { "D9E9", OmahaChannel.TestingDev },
                { "D9D3", OmahaChannel.TestingDev },
                { "D94E", OmahaChannel.TestingDev },
            };

        /// <summary>
        /// Derived from the first two characters of each dev key, so adding a dev key with a new id
        /// prefix also makes IsDev recognise it.
        /// </summary>
        private static readonly ISet<string> _idHashesDev = _versionHashToDevChannel.Keys.Select(key => key.Substring(0, 2)).ToHashSet();

        // The keys follow the same scheme as the dev channel keys above
        private static readonly IReadOnlyDictionary<string, OmahaChannel> _versionHashToProdChannel =
            new Dictionary<string, OmahaChannel>
            {
                { "1A", OmahaChannel.Prod },
                { "1A92", OmahaChannel.Beta },
                { "1ABC", OmahaChannel.Dogfood },
                { "1A51", OmahaChannel.DogfoodCanary },
                { "1A71", OmahaChannel.EarlyAccess },
                { "1A96", OmahaChannel.Teamfood },
                { "5226", OmahaChannel.InternalDaily },
                { "5290", OmahaChannel.InternalWeekly },
                { "521E", OmahaChannel.InternalCandidate },
                { "5259", OmahaChannel.InternalProdMirror },
                { "5293", OmahaChannel.InternalExperimental },
                { "5878", OmahaChannel.TestingProdDaily },
                { "58CB", OmahaChannel.TestingProd },
                { "58EE", OmahaChannel.TestingProd },
                { "58C4", OmahaChannel.TestingProd },
                { "58DA", OmahaChannel.TestingProd },
                { "5802", OmahaChannel.TestingProd },
                { "495B", OmahaChannel.TestingInternalDaily },
                { "49E4", OmahaChannel.TestingInternal },
                { "4936", OmahaChannel.TestingInternal },
                { "4958", OmahaChannel.TestingInternal },
                { "496C", OmahaChannel.TestingInternal },
                { "49E6", OmahaChannel.TestingInternal },
            };

        /// <summary>
        /// A bare two-character key such as "1A" yields itself as the prefix, so it is counted the
        /// same way as four-character keys.
        /// </summary>
        private static readonly ISet<string> _idHashesProd = _versionHashToProdChannel.Keys.Select(key => key.Substring(0, 2)).ToHashSet();

        private static string ComputeCompactHashVersion(
            string productId,
            string channelVersion,
            MD5 md5)
        {
            // Both halves of the key use this same last-byte scheme, which keeps the id part
            // aligned with the prefix sets.
            string idHash = GetIdHash(productId, md5);

            string versionHash = "";
            if (!string.IsNullOrEmpty(channelVersion))
            {
                versionHash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(channelVersion)));
                // BitConverter output is dash-separated uppercase hex, so the last two characters
                // are exactly the final byte and match the uppercase table keys.
                versionHash = versionHash.Substring(versionHash.Length - 2);
            }

            return idHash + versionHash;
        }

        private static string GetIdHash(string productId, MD5 md5)
        {
            var idHash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(productId)));
            // Only the final digest byte is kept, giving 256 possible values, so distinct app ids
            // can share a prefix.
            return idHash.Substring(idHash.Length - 2);
        }
    }
}
