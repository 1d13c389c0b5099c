using Xunit;

namespace Google.Play.Games.ReleaseInfo.Tests
{
    /// <summary>
    /// Tests of OmahaChannelConverter. Inputs are arbitrary strings picked by the last MD5 byte of
    /// their hash: ids app-232 (1A, prod), app-68 (1D, dev), app-0 (9F, neither); versions 5.16 (92), 5.37 (D0).
    /// </summary>
    public class OmahaChannelConverterTests
    {
        [Theory]
        [InlineData("app-232", "5.16", false, OmahaChannel.Beta)]
        [InlineData("app-68", "5.37", true, OmahaChannel.Dogfood)]
        [InlineData("app-232", null, false, OmahaChannel.Prod)]
        [InlineData("app-232", "5.16", true, OmahaChannel.None)]
        [InlineData("", "5.16", false, OmahaChannel.None)]
        public void ComputeOmahaChannel_LooksUpIdAndVersionHashInChosenTable(
            string appId,
            string version,
            bool isDev,
            OmahaChannel expected)
        {
            Assert.Equal(expected, OmahaChannelConverter.ComputeOmahaChannel(appId, version, isDev));
        }

        [Theory]
        [InlineData("app-232", false)]
        [InlineData("app-68", true)]
        [InlineData("app-0", null)]
        [InlineData("", null)]
        public void IsDev_DecidesFromIdHashPrefix(string appId, bool? expected)
        {
            Assert.Equal(expected, OmahaChannelConverter.IsDev(appId));
        }
    }
}
