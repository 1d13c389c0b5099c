/*
 * Tests ReleaseChannelConverter.GetReleaseChannel. One theory compares the mapped channel for each
 * combination of the engLocal and 3pDev flags. The other also swaps Console.Error for a
 * StringWriter around the call and restores it afterwards, so it can check whether a warning line
 * was written.
 */
using System;
using System.IO;
using Google.Play.Games.Metrics;
using Xunit;

namespace Google.Play.Games.ReleaseInfo.Tests
{
    /// <summary>
    /// Tests of ReleaseChannelConverter.GetReleaseChannel.
    /// </summary>
    public class ReleaseChannelConverterTests
    {
        /// <summary>
        /// With isEngLocal true, both Beta and Dogfood map to an EngLocal value, chosen by the
        /// 3pDev flag.
        /// </summary>
        [Theory]
        [InlineData(OmahaChannel.Beta, false, false, ReleaseChannel.Beta)]
        [InlineData(OmahaChannel.Dogfood, false, true, ReleaseChannel.Dogfood3pDev)]
        [InlineData(OmahaChannel.TestingProdDaily, false, false, ReleaseChannel.TestingProd)]
        [InlineData(OmahaChannel.None, false, false, ReleaseChannel.UnknownChannel)]
        [InlineData(OmahaChannel.Beta, true, false, ReleaseChannel.EngLocal)]
        [InlineData(OmahaChannel.Dogfood, true, true, ReleaseChannel.EngLocal3pDev)]
        public void GetReleaseChannel_MapsOnChosenSide(
            OmahaChannel channel,
            bool isEngLocal,
            bool is3pDev,
            ReleaseChannel expected)
        {
            Assert.Equal(expected, ReleaseChannelConverter.GetReleaseChannel(channel, isEngLocal, is3pDev));
        }

        [Theory]
        [InlineData(OmahaChannel.Beta, true, ReleaseChannel.UnknownDevChannel, true)]
        [InlineData(OmahaChannel.TestingDevDaily, false, ReleaseChannel.UnknownChannel, true)]
        [InlineData(OmahaChannel.None, true, ReleaseChannel.UnknownDevChannel, false)]
        public void GetReleaseChannel_WarnsOnlyForUnmappedChannel(
            OmahaChannel channel,
            bool is3pDev,
            ReleaseChannel expected,
            bool warns)
        {
            TextWriter original = Console.Error;
            var error = new StringWriter();
            // Logger.Warn writes to Console.Error when it is called, so this redirect captures the
            // warning.
            Console.SetError(error);
            try
            {
                Assert.Equal(expected, ReleaseChannelConverter.GetReleaseChannel(channel, false, is3pDev));
            }
            finally
            {
                // Restoring in finally keeps a failed assertion from leaving standard error
                // redirected.
                Console.SetError(original);
            }

            // Follows Logger.Warn's "WARN name: message" format, for example "...OmahaChannel
            // 'Beta' to ReleaseChannel" plus a newline; the None row expects empty output.
            string expectedWarning = warns
                ? $"WARN ReleaseChannelConverter: Can't map OmahaChannel '{channel}' to ReleaseChannel{Environment.NewLine}"
                : "";
            Assert.Equal(expectedWarning, error.ToString());
        }
    }
}
