using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Translators;
using VELBELIO.Data.NextDB;
using VELBELIO.People.Collection;
using VELBELIO.Shared;
using Xunit;

// WinForms under Mono does not take two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeM.Tests
{
  /// <summary>
  /// Joins the module to a root WorkItem as the host does (services, main menu, workspaces) and
  /// loads it; the modal windows workspace hands each dialog to Answer instead of showing it.
  /// </summary>
  public class ModuleHarness : IWorkspace
  {
    public readonly WorkItem Root = new WorkItem();
    public readonly DataManager Tree = new DataManager();
    public readonly MenuStrip MainMenu = new MenuStrip();
    public readonly DeckWorkspace MainWorkspace = new DeckWorkspace();
    public readonly VelbelioDatabaseNext Database = new VelbelioDatabaseNext();
    public readonly VELBELIO.Services.Hints.HintService Hints = new VELBELIO.Services.Hints.HintService();

    /// <summary>Answers the next dialog shown in the modal windows workspace.</summary>
    public Action<Form> Answer;

    public ModuleHarness(string lastUsedLayout = null)
    {
      Database.LastUsedPeopleSubWorkspace = lastUsedLayout;
      Root.Services.Add<IWorkItemActivationService>(new WorkItemActivationService());
      Root.Services.Add<IDataService>(Tree);
      Root.Services.Add(Tree.CommandManager);
      Root.Services.Add<IVelbelioDatabaseNext>(Database);
      Root.Services.Add<IEntityTranslatorService>(new EntityTranslatorService());
      Root.Services.Add<VELBELIO.Shared.Services.IHintService>(Hints);
      Root.Items.Add(MainMenu, "MainMenu");
      Root.Workspaces.Add(MainWorkspace, "MainWorkspace");
      Root.Workspaces.Add(this, "ModalWindows");
      Root.Items.AddNew<VELBELIO.People.Module>().Load();
    }

    void IWorkspace.Show(object smartPart) => Answer((Form)smartPart);

    public IPerson SelectedPerson => (IPerson)Root.State["SelectedPerson"];

    /// <summary>People > Add Person > kind ("Father", "Unrelated", ...), typing the name in the dialog.</summary>
    public IPerson Add(string kind, string name, DialogResult result = DialogResult.OK)
    {
      Answer = form =>
      {
        AttributeFactControl nameRow = FactsView(form).Controls.OfType<AttributeFactControl>().Single();
        nameRow.TextField.Text = name;
        Leave(nameRow.TextField);
        form.DialogResult = result;
      };
      Root.Commands["People_Add" + kind].Execute();
      return SelectedPerson;
    }

    public static PeopleCollectionEditFactsView FactsView(Form dialog) => dialog.Controls.OfType<PeopleCollectionEditFactsView>().Single();

    /// <summary>As the user leaves the control: its Leave and LostFocus handlers run.</summary>
    public static void Leave(Control control)
    {
      foreach (string method in new[] { "OnLeave", "OnLostFocus" })
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }
  }
}
