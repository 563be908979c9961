using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data.NextDB;
using VELBELIO.People.Collection;
using VELBELIO.People.Collection.Views.ExportBranch;
using VELBELIO.People.Details;
using VELBELIO.People.Properties;
using VELBELIO.People.Translators;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People
{
    /// <summary>
    /// Starts the People module: puts the People menu into the shell's main menu, shows the People
    /// workspace with its Family ("Collection") and Person ("Details") layouts, each in its own
    /// WorkItem, and switches between them.
    /// </summary>
    public class PeopleModuleController : WorkItemController
    {
        private ModuleComponent _moduleComponent;
        private TabControl _layouts;
        private WorkItem _collectionWorkItem;
        private ControlledWorkItem<DetailsController> _detailsWorkItem;
        private PeopleCollectionView _collectionView;
        private bool _switching;
        private bool _collectionKeys;

        public override void Run()
        {
            IDataService dataService = WorkItem.Services.Get<IDataService>(true);
            WorkItem.RootWorkItem.State["SelectedPerson"] = dataService.People.Get(dataService.CurrentPerson);

            AddMenu();
            AddViews();
            AddTranslators();

            string lastUsed = WorkItem.RootWorkItem.Services.Get<IVelbelioDatabaseNext>().DbSettingsManager.LastUsedPeopleSubWorkspace;
            if (lastUsed == ((int)SubPeopleWorkSpaceState.Person).ToString())
            {
                ShowLayout(_detailsWorkItem, 1);
            }
            else
            {
                ShowLayout(_collectionWorkItem, 0);
            }
        }

        /// <summary>
        /// Moves the People menu into the shell's main menu and joins each item that has no sub-menu
        /// to the command named after it: menuAddFather runs People_AddFather.
        /// </summary>
        private void AddMenu()
        {
            _moduleComponent = new ModuleComponent();
            MenuStrip mainMenu = WorkItem.RootWorkItem.Items.Get<MenuStrip>("MainMenu");
            ToolStripItem[] items = new ToolStripItem[_moduleComponent.menuMain.Items.Count];
            _moduleComponent.menuMain.Items.CopyTo(items, 0);
            mainMenu.Items.AddRange(items);
            foreach (ToolStripItem item in items)
            {
                AddInvokers(item as ToolStripMenuItem);
            }
        }

        /// <summary>
        /// Registers the module's translators with the root translator service, through which other
        /// parts of the program turn a tree person into the exchange model the online services send.
        /// </summary>
        private void AddTranslators()
        {
            IEntityTranslatorService translators = WorkItem.RootWorkItem.Services.Get<IEntityTranslatorService>(true);
            translators.RegisterEntityTranslator(new PMPersonTranslator());
            translators.RegisterEntityTranslator(new PMSourceTranslator());
            translators.RegisterEntityTranslator(new PMRelationNatureTranslator());
            translators.RegisterEntityTranslator(new PMRoleTranslator());
        }

        private void AddInvokers(ToolStripMenuItem menuItem)
        {
            if (menuItem == null)
            {
                return;
            }

            if (menuItem.DropDownItems.Count == 0)
            {
                WorkItem.Commands["People_" + menuItem.Name.Substring("menu".Length)].AddInvoker(menuItem, "Click");
            }

            foreach (ToolStripItem item in menuItem.DropDownItems)
            {
                AddInvokers(item as ToolStripMenuItem);
            }
        }

        /// <summary>
        /// Shows the two layouts as tabs in the shell's content workspace. A tab the user picks is
        /// reached through the layout's own switch, as the views' own keys and buttons reach it.
        /// </summary>
        private void AddViews()
        {
            _collectionWorkItem = WorkItem.WorkItems.AddNew<WorkItem>();
            _collectionView = _collectionWorkItem.SmartParts.AddNew<PeopleCollectionView>();
            AddPersonPanel();
            _collectionWorkItem.Workspaces["DeckWorkspaceCenter"].Show(_collectionWorkItem.SmartParts.AddNew<PeopleCollectionPedigreeView>());
            _collectionWorkItem.Workspaces["DeckWorkspaceCenterBottom"].Show(_collectionWorkItem.SmartParts.AddNew<PeopleCollectionFamilyPanel>(RelationshipCommands.FamilyPanelId));
            _collectionWorkItem.Items.AddNew<RelationshipCommands>();
            // The index of individuals: People > Index of Individuals shows it; it keeps the history.
            _collectionWorkItem.SmartParts.AddNew<PeopleCollectionListView>();
            _detailsWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<DetailsController>>();
            _detailsWorkItem.Run();

            _layouts = new TabControl { Dock = DockStyle.Fill, Name = "PeopleLayouts" };
            _layouts.TabPages.Add(new TabPage(Resources.CollectionTabLabel));
            _layouts.TabPages.Add(new TabPage(Resources.DetailsTabLabel));
            _collectionView.Dock = DockStyle.Fill;
            _layouts.TabPages[0].Controls.Add(_collectionView);
            _detailsWorkItem.Controller.View.Dock = DockStyle.Fill;
            _layouts.TabPages[1].Controls.Add(_detailsWorkItem.Controller.View);
            _layouts.SelectedIndexChanged += Layouts_SelectedIndexChanged;
            WorkItem.RootWorkItem.Workspaces["MainWorkspace"].Show(_layouts);
        }

        /// <summary>
        /// The person panel in the Family layout's right-hand pane; Ctrl+Enter and Ctrl+Shift+Enter
        /// cycle its panels.
        /// </summary>
        private void AddPersonPanel()
        {
            PeopleCollectionEditNavView navView = _collectionWorkItem.SmartParts.AddNew<PeopleCollectionEditNavView>();
            _collectionWorkItem.Workspaces["DeckWorkspaceRight"].Show(navView);
            _collectionView.PersonNavEvent += (sender, e) => navView.PersonNavEvent();
            _collectionView.PersonNavReverseEvent += (sender, e) => navView.PersonNavReverseEvent();
        }

        private void Layouts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_switching)
            {
                return;
            }

            if (_layouts.SelectedIndex == 1)
            {
                _collectionView.ShowDetails();
            }
            else
            {
                _detailsWorkItem.Controller.View.ShowCollection();
            }
        }

        [CommandHandler("People_ViewFamily")]
        public void OnViewFamily(object sender, System.EventArgs e)
        {
            ShowLayout(_collectionWorkItem, 0);
        }

        [CommandHandler("People_ViewPerson")]
        public void OnViewPerson(object sender, System.EventArgs e)
        {
            ShowLayout(_detailsWorkItem, 1);
        }

        [CommandHandler("People_AddFather")]
        public void OnAddFather(object sender, System.EventArgs e)
        {
            AddPerson(Sex.Male, RelationshipCommands.LinkFather);
        }

        [CommandHandler("People_AddMother")]
        public void OnAddMother(object sender, System.EventArgs e)
        {
            AddPerson(Sex.Female, RelationshipCommands.LinkMother);
        }

        [CommandHandler("People_AddSpouse")]
        public void OnAddSpouse(object sender, System.EventArgs e)
        {
            IPerson selected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            Sex sex = selected?.Sex == Sex.Male ? Sex.Female : selected?.Sex == Sex.Female ? Sex.Male : Sex.Unknown;
            AddPerson(sex, RelationshipCommands.LinkSpouse);
        }

        [CommandHandler("People_AddChild")]
        public void OnAddChild(object sender, System.EventArgs e)
        {
            AddPerson(Sex.Unknown, RelationshipCommands.LinkChild);
        }

        [CommandHandler("People_AddUnrelated")]
        public void OnAddUnrelated(object sender, System.EventArgs e)
        {
            AddPerson(Sex.Unknown, null);
        }

        /// <summary>People > Export Branch: the wizard writes the selected person's branch to a file.</summary>
        [CommandHandler("People_ExportBranch")]
        public void OnExportBranch(object sender, System.EventArgs e)
        {
            ExportBranchWizard wizard = WorkItem.Items.AddNew<ExportBranchWizard>();
            WorkItem.RootWorkItem.Workspaces["ModalWindows"].Show(wizard);
            WorkItem.Items.Remove(wizard);
            wizard.Dispose();
        }

        /// <summary>People > Delete Person: asks Yes/No naming the selected person; Yes deletes them.</summary>
        [CommandHandler("People_DeletePerson")]
        public void OnDeletePerson(object sender, System.EventArgs e)
        {
            IPerson selected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            if (selected == null || MessageBox.Show(string.Format(VELBELIO.Shared.GlobalStrings.DeletePersonQuestion, selected),
                VELBELIO.Shared.GlobalStrings.DeletePerson, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            ControlledWorkItem<DeletePersonController> delete = WorkItem.WorkItems.AddNew<ControlledWorkItem<DeletePersonController>>();
            delete.Controller.Person = selected;
            delete.Run();
        }

        /// <summary>People > Merge People: merges a person picked in the find-person dialog into the selected person.</summary>
        [CommandHandler("People_MergePeople")]
        public void OnMergePeople(object sender, System.EventArgs e)
        {
            IPerson selected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            if (selected == null)
            {
                return;
            }

            ControlledWorkItem<MergePeopleController> merge = WorkItem.WorkItems.AddNew<ControlledWorkItem<MergePeopleController>>();
            merge.Controller.Destination = selected;
            merge.Run();
        }

        /// <summary>
        /// Adds a new person, linked to the selected person by link (Unrelated has no link), and opens
        /// them in the edit-person dialog. OK keeps the person, who becomes the selected person;
        /// Cancel takes back the whole addition. With nobody selected, a linked kind does nothing.
        /// </summary>
        private void AddPerson(Sex sex, System.Func<IDataService, IPerson, IPerson, IRelationship> link)
        {
            IPerson selected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            if (link != null && selected == null)
            {
                return;
            }

            IDataService data = WorkItem.Services.Get<IDataService>(true);
            CommandManager commandManager = WorkItem.Services.Get<CommandManager>(true);
            CommandManager.Bookmark bookmark = commandManager.GetBookmark();
            IPerson person;
            using (new CommandBoundary("Add person"))
            {
                person = data.People.Create();
                if (sex != Sex.Unknown)
                {
                    person.Facts.Create(FactTypeID.Sex, new Text(sex.ToString()), null, null);
                }

                link?.Invoke(data, selected, person);
            }

            ControlledWorkItem<EditPersonDialogController> dialog = WorkItem.WorkItems.AddNew<ControlledWorkItem<EditPersonDialogController>>();
            dialog.Controller.FactContainer = person;
            dialog.Run();
            if (dialog.Controller.DialogResult != DialogResult.OK)
            {
                commandManager.Undo(bookmark, true);
                WorkItem.EventTopics["GlobalRefresh"].Fire(this, System.EventArgs.Empty, WorkItem, PublicationScope.Global);
                return;
            }
            Select(person);
            WorkItem.EventTopics["PersonAdded"].Fire(this, new VELBELIO.Shared.EventArgs<IPerson>(person), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// A person picked anywhere (family panel, index, relationships, chart) becomes the selected
        /// person of both layouts and the tree's current person. The controller subscribes first, so
        /// the other subscribers read the new selection.
        /// </summary>
        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<System.Tuple<IPerson, bool>> e)
        {
            Select(e.Data.Item1);
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, VELBELIO.Shared.EventArgs<FamilyInfo> e)
        {
            Select(e.Data.FocusPerson);
        }

        private void Select(IPerson person)
        {
            WorkItem.RootWorkItem.State["SelectedPerson"] = person;
            if (person != null)
            {
                WorkItem.Services.Get<IDataService>(true).CurrentPerson = person.ID;
            }
        }

        private void ShowLayout(WorkItem layoutWorkItem, int tabIndex)
        {
            _switching = true;
            _layouts.SelectedIndex = tabIndex;
            _switching = false;
            if (layoutWorkItem == _collectionWorkItem && !_collectionKeys)
            {
                _collectionView.SubscribeToUnhandledUserKeystrokes(WorkItem.RootWorkItem);
            }
            else if (layoutWorkItem != _collectionWorkItem && _collectionKeys)
            {
                _collectionView.UnsubscribeToUnhandledUserKeystrokes(WorkItem.RootWorkItem);
            }

            _collectionKeys = layoutWorkItem == _collectionWorkItem;
            layoutWorkItem.Activate();
        }
    }
}
