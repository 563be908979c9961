/*
 * Holds one provider's hint for a person as a bindable view model; setting Hint re-notifies every
 * property derived from or shown alongside it.
 */
using System.Drawing;
using VELBELIO.Services.Research;
using VELBELIO.Shared.ViewModels;
using Microsoft.Practices.SmartClient.Library.Commands;
using VELBELIO.Shared.Controls.Hints;
using VELBELIO.Shared.Services;

namespace VELBELIO.People.PersonHints
{
   public class PersonHintResult : ViewModelBase, IPersonHintResult
   {
      private Hint _hint;

      public Hint Hint
      {
         get { return _hint; }
         set
         {
            _hint = value;
            RaisePropertyChanged("Hint");
            // Dependents are re-raised here because their own setters raise nothing.
            RaisePropertyChanged("HasHints");
            RaisePropertyChanged("Icon");
            RaisePropertyChanged("ToolTip");
            RaisePropertyChanged("ViewCommand");
         }
      }

      public bool HasHints
      {
         // A null Hint makes the sum null, and null > 0 is false; RecordCount 2 plus TreeCount 0
         // gives true.
         get { return (Hint?.RecordCount + Hint?.TreeCount) > 0; }
      }

      public HintProvider HintProvider { get; set; }

      public PersonHintResult()
      {
      }

      public Bitmap Icon { get; set; }
      public string ToolTip { get; set; }
      public ICommand ViewCommand { get; set; }
   }
}
