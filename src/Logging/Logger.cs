using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Google.Play.Games.Logging
{
    /// <summary>
    /// Writes messages to standard error, each tagged with its level and the name of the type that owns the logger.
    /// </summary>
    public class Logger
    {
        private readonly string _name;

        private Logger(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Creates a logger named after the type whose code calls this method.
        /// </summary>
        /// <returns>Logger named after the calling type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger ForEnclosingType()
        {
            // Frame 1 is the caller, such as the static constructor that runs a field initializer.
            return new Logger(new StackFrame(1).GetMethod().DeclaringType.Name);
        }

        /// <summary>
        /// Writes a warning line to the current standard error.
        /// </summary>
        /// <param name="message">The text of the warning.</param>
        public void Warn(string message)
        {
            Console.Error.WriteLine($"WARN {_name}: {message}");
        }
    }
}
