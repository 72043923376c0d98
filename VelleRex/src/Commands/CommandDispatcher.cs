using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obbera.Base;
using VelleRex;

namespace ZIVDriver.Commands
{
    /// <summary>
    /// Finds the commands and runs the one that the command line names.
    /// </summary>
    public static class CommandDispatcher
    {
        /// <summary>
        /// Returns one instance of every concrete Command in the assembly of the given type.
        /// </summary>
        public static IEnumerable<Command> FindCommandsInSameAssemblyAs(Type type)
        {
            return type.Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Command)) && !t.IsAbstract)
                .Select(t => (Command)Activator.CreateInstance(t))
                .ToList();
        }

        /// <summary>
        /// Runs the command whose letter is args[0], in any case, with the remaining arguments.
        /// </summary>
        /// <exception cref="CommandException">No letter, an unknown letter, or a file count that
        /// the command does not take.</exception>
        public static void DispatchCommand(IEnumerable<Command> commands, string[] args)
        {
            if (args == null || args.Length == 0)
            {
                throw new CommandException(Localize.GetText(App.GetResourceManager(), "Commands.Missing"));
            }

            Command command = commands.FirstOrDefault(c => string.Equals(c.Letter, args[0], StringComparison.OrdinalIgnoreCase));
            if (command == null)
            {
                throw new CommandException(string.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Commands.Unknown"), args[0]));
            }

            if (args.Length - 1 != command.FileCount)
            {
                throw new CommandException(string.Format(CultureInfo.CurrentCulture,
                    Localize.GetText(App.GetResourceManager(), "Commands.WrongFileCount"), command.Letter, command.FileCount, args.Length - 1));
            }

            command.Execute(args.Skip(1).ToArray());
        }
    }
}
