// Stand-in for the Composite UI Application Block's commands (not served by any package registry), written from its callers.
using System;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
    public enum CommandStatus { Enabled, Disabled, Unavailable }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName) { CommandName = commandName; }

        public string CommandName { get; }
    }

    /// <summary>A named command: Execute raises ExecuteAction; invokers' events call Execute.</summary>
    public class Command
    {
        internal Command(string name) { Name = name; }

        public string Name { get; }

        public event EventHandler ExecuteAction;

        public CommandStatus Status { get; set; } = CommandStatus.Enabled;

        /// <summary>Runs every handler synchronously when the command is Enabled.</summary>
        public void Execute()
        {
            if (Status == CommandStatus.Enabled)
            {
                ExecuteAction?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raising the invoker's event (EventHandler-shaped) executes the command.</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            EventInfo ev = invoker.GetType().GetEvent(eventName);
            Type argsType = ev.EventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType;
            MethodInfo method = typeof(Command).GetMethod(nameof(OnInvoked), BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(argsType);
            ev.AddEventHandler(invoker, Delegate.CreateDelegate(ev.EventHandlerType, this, method));
        }

        private void OnInvoked<TArgs>(object sender, TArgs e)
        {
            Execute();
        }
    }
}
