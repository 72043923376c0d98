using System;

namespace ZIVDriver.Commands
{
    /// <summary>
    /// A command line that names no command, an unknown one, or the wrong number of files.
    /// </summary>
    public class CommandException : Exception
    {
        public CommandException(string message) : base(message)
        {
        }
    }
}
