// Stand-in for the Composite UI Application Block's commands (not served by any package registry), written from its callers.
using System;
using System.Collections.Generic;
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
    private readonly List<KeyValuePair<object, string>> invokers = new List<KeyValuePair<object, string>>();
    private CommandStatus status = CommandStatus.Enabled;

    internal Command(string name) { Name = name; }

    public string Name { get; }

    public event EventHandler ExecuteAction;

    /// <summary>Sets Enabled of the invokers that have it; Unavailable also hides them (and leaving it shows them again).</summary>
    public CommandStatus Status
    {
      get { return status; }
      set
      {
        bool visibilityChanges = (status == CommandStatus.Unavailable) != (value == CommandStatus.Unavailable);
        status = value;
        foreach (KeyValuePair<object, string> invoker in invokers)
        {
          SetProperty(invoker.Key, "Enabled", value == CommandStatus.Enabled);
          if (visibilityChanges) SetProperty(invoker.Key, "Visible", value != CommandStatus.Unavailable);
        }
      }
    }

    /// <summary>Runs every handler synchronously when the command is Enabled.</summary>
    public void Execute()
    {
      if (status == CommandStatus.Enabled) ExecuteAction?.Invoke(this, EventArgs.Empty);
    }

    public void AddInvoker(object invoker, string eventName)
    {
      EventInfo ev = invoker.GetType().GetEvent(eventName);
      ev.AddEventHandler(invoker, InvokerHandler(ev));
      invokers.Add(new KeyValuePair<object, string>(invoker, eventName));
    }

    public void RemoveInvoker(object invoker, string eventName)
    {
      EventInfo ev = invoker.GetType().GetEvent(eventName);
      ev.RemoveEventHandler(invoker, InvokerHandler(ev));
      invokers.Remove(new KeyValuePair<object, string>(invoker, eventName));
    }

    private Delegate InvokerHandler(EventInfo ev)
    {
      Type argsType = ev.EventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType;
      MethodInfo method = typeof(Command).GetMethod(nameof(OnInvoked), BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(argsType);
      return Delegate.CreateDelegate(ev.EventHandlerType, this, method);
    }

    private void OnInvoked<TArgs>(object sender, TArgs e) => Execute();

    private static void SetProperty(object target, string name, bool value)
    {
      PropertyInfo property = target.GetType().GetProperty(name, typeof(bool));
      if (property != null && property.CanWrite) property.SetValue(target, value, null);
    }
  }
}
