using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data.NextDB;
using VELBELIO.People;
using VELBELIO.People.Collection;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using Xunit;

// WinForms under Mono does not take two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeM.Tests
{
  /// <summary>People > Add Person and the edit-person dialog, with the dialog answered by the test.</summary>
  public class AddAndEditPersonTests : IWorkspace
  {
    private readonly WorkItem _root = new WorkItem();
    private readonly DataManager _tree = new DataManager();
    private Action<EditPersonDialogII> _answer;

    public AddAndEditPersonTests()
    {
      _root.Services.Add<IWorkItemActivationService>(new WorkItemActivationService());
      _root.Services.Add<IDataService>(_tree);
      _root.Services.Add(_tree.CommandManager);
      _root.Services.Add<IVelbelioDatabaseNext>(new VelbelioDatabaseNext());
      _root.Items.Add(new MenuStrip(), "MainMenu");
      _root.Workspaces.Add(new DeckWorkspace(), "MainWorkspace");
      _root.Workspaces.Add(this, "ModalWindows");
      _root.Items.AddNew<VELBELIO.People.Module>().Load();
    }

    /// <summary>The modal workspace: the test answers the dialog.</summary>
    void IWorkspace.Show(object smartPart) => _answer((EditPersonDialogII)smartPart);

    private IPerson Add(string kind, string name, DialogResult result)
    {
      _answer = dialog =>
      {
        AttributeFactControl nameRow = Rows<AttributeFactControl>(dialog).Single();
        nameRow.TextField.Text = name;
        Leave(nameRow.TextField);
        dialog.DialogResult = result;
      };
      _root.Commands["People_Add" + kind].Execute();
      return (IPerson)_root.State["SelectedPerson"];
    }

    private static T[] Rows<T>(EditPersonDialogII dialog) =>
      dialog.Controls.OfType<PeopleCollectionEditFactsView>().Single().Controls.OfType<T>().ToArray();

    /// <summary>As the user leaves the box: its Leave and LostFocus handlers run.</summary>
    private static void Leave(Control control)
    {
      foreach (string method in new[] { "OnLeave", "OnLostFocus" })
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void AddsAFatherLinkedToTheSelectedPersonWhoBecomesSelected()
    {
      IPerson anna = Add("Unrelated", "Anna Berg", DialogResult.OK);
      IPerson per = Add("Father", "Per Berg", DialogResult.OK);

      Assert.Equal("Anna Berg", anna.ToString());
      Assert.Same(per, anna.Father);
      Assert.Equal(Sex.Male, per.Sex);
      Assert.Equal(per.ID, _tree.CurrentPerson);
    }

    [Fact]
    public void CancelTakesBackThePersonAndEveryEdit()
    {
      IPerson anna = Add("Unrelated", "Anna Berg", DialogResult.OK);
      IPerson olav = Add("Spouse", "Olav Berg", DialogResult.OK);
      Assert.Same(olav, Add("Child", "Kari Berg", DialogResult.Cancel));

      Assert.Equal(new[] { "Anna Berg", "Olav Berg" }, _tree.People.Select(p => p.ToString()).OrderBy(n => n));
      IRelationship couple = anna.GetRelationships(false).Single();
      Assert.Equal(new[] { anna, olav }, new[] { couple.Primary, couple.Secondary });
      Assert.Empty(couple.GetChildren(false));
    }

    [Fact]
    public void ADateThatDoesNotParseIsRefusedAndAGoodOneIsKept()
    {
      DateParseError? error = null;
      _answer = dialog =>
      {
        DateTextFactControl birth = Rows<DateTextFactControl>(dialog).First(r => r.FactTypeID == FactTypeID.Birth);
        TextBox dateBox = birth.Date.Controls.OfType<HintTextBox>().Single();
        dateBox.Text = "32 Foo 1901";
        Leave(dateBox);
        error = birth.Date.NonCriticalParseError;
        Assert.Null(birth.Fact);
        dateBox.Text = "3 mar 1901";
        Leave(dateBox);
        dialog.DialogResult = DialogResult.OK;
      };
      _root.Commands["People_AddUnrelated"].Execute();

      Assert.Equal(DateParseError.Invalid, error);
      Assert.Equal("3 Mar 1901", ((IPerson)_root.State["SelectedPerson"]).Birth.Date.ToString());
    }
  }
}
