using System;

namespace PedigreeTreeLibrary.ViewModel
{
    /// <summary>The chart's name for the program's command that runs an action.</summary>
    public class RelayCommand : VELBELIO.Shared.ViewModels.RelayCommand
    {
        public RelayCommand(Action execute) : base(execute)
        {
        }
    }
}
