using System;
using VelleRex.Model;
using VelleRex.Utils;

namespace ZIVDriver.Commands
{
    /// <summary>
    /// A job of the driver, chosen by its letter as the first command-line argument and followed by
    /// a fixed number of file arguments.
    /// </summary>
    public abstract class Command
    {
        protected Command(string letter, int fileCount)
        {
            Letter = letter;
            FileCount = fileCount;
        }

        /// <summary>
        /// The letter that selects this command, in any case.
        /// </summary>
        public string Letter { get; }

        /// <summary>
        /// How many file arguments follow the letter.
        /// </summary>
        public int FileCount { get; }

        /// <summary>
        /// Runs the command with the file arguments that follow the letter.
        /// </summary>
        public abstract void Execute(string[] args);

        /// <summary>
        /// Runs the job on a driver for the registry configuration and writes its answer to the
        /// output file. The driver, and with it the instrument connection, is disposed afterwards.
        /// </summary>
        protected static void Answer<T>(Func<Driver, T> job, string outputFile)
        {
            using (var driver = new Driver(new Configuration()))
            {
                XmlSerializeHelper.Serialize(job(driver), outputFile);
            }
        }
    }
}
