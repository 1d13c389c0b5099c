using System;
using Google.Play.Games.Metrics;
using Google.Play.Games.ReleaseInfo;

namespace Example
{
    /// <summary>
    /// Prints the dev flag, Omaha channel and release channel of an Omaha app id and channel version.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point: args are the Omaha app id and, optionally, the channel version.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example <omahaAppId> [<omahaChannelVersion>]");
                return 1;
            }

            bool? isDev = OmahaChannelConverter.IsDev(args[0]);
            OmahaChannel omahaChannel = OmahaChannelConverter.ComputeOmahaChannel(
                args[0],
                args.Length > 1 ? args[1] : null,
                isDev == true);
            ReleaseChannel releaseChannel = ReleaseChannelConverter.GetReleaseChannel(omahaChannel, false, isDev == true);

            Console.WriteLine($"IsDev: {(isDev.HasValue ? isDev.Value.ToString() : "unknown")}");
            Console.WriteLine($"OmahaChannel: {omahaChannel}");
            Console.WriteLine($"ReleaseChannel: {releaseChannel}");
            return 0;
        }
    }
}
