using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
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

        void IWorkspace.Show(object smartPart)
        {
            Answer((Form)smartPart);
        }

        public IPerson SelectedPerson
        {
            get
            {
                return (IPerson)Root.State["SelectedPerson"];
            }
        }

        /// <summary>People > Add Person > kind ("Father", "Unrelated", ...), typing the name in the dialog.</summary>
        public IPerson Add(string kind, string name, DialogResult result = DialogResult.OK)
        {
            Answer = Naming(name, result);
            Root.Commands["People_Add" + kind].Execute();
            return SelectedPerson;
        }

        /// <summary>Answers the edit-person dialog: types the name and closes with result.</summary>
        public static Action<Form> Naming(string name, DialogResult result = DialogResult.OK)
        {
            return form =>
        {
            AttributeFactControl nameRow = FactsView(form).Controls.OfType<AttributeFactControl>().Single();
            nameRow.TextField.Text = name;
            Leave(nameRow.TextField);
            form.DialogResult = result;
        };
        }

        /// <summary>As a view picks the person: publishes PersonSelected.</summary>
        public void Select(IPerson person)
        {
            Root.EventTopics["PersonSelected"].Fire(this, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(person, false)), Root, PublicationScope.Global);
        }

        public static IDate Date(string text)
        {
            IDate date;
            MyFamily.Shared.Date.TryParse(text, out date);
            return date;
        }

        /// <summary>Every control under parent, depth first.</summary>
        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public static T Find<T>(Control parent) where T : Control
        {
            return All(parent).OfType<T>().FirstOrDefault();
        }

        /// <summary>A private field of a form or view, such as a designer's control.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static PeopleCollectionEditFactsView FactsView(Form dialog)
        {
            return dialog.Controls.OfType<PeopleCollectionEditFactsView>().Single();
        }

        /// <summary>As the user leaves the control: its Leave and LostFocus handlers run.</summary>
        public static void Leave(Control control)
        {
            foreach (string method in new[] { "OnLeave", "OnLostFocus" })
            {
                Raise(control, method);
            }
        }

        /// <summary>As the user clicks the control, also when it is not on screen (PerformClick would not).</summary>
        public static void Click(Control control)
        {
            Raise(control, "OnClick");
        }

        /// <summary>As the user presses the keys in the control (a form or view's ProcessCmdKey).</summary>
        public static bool Press(Control control, Keys keys)
        {
            return (bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new Message(), keys });
        }

        private static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
