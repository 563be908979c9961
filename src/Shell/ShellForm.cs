// Stand-in for the host program (not part of this module): the main window and the start of the
// People module, doing the host's part and no more.
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Translators;
using VELBELIO.Data.NextDB;
using VELBELIO.Shared;

namespace VELBELIO.Shell
{
    /// <summary>
    /// The main window: the main menu, the content workspace and the modal-window workspace. It
    /// creates the root WorkItem with the services the module reads, opens a new, empty tree, then
    /// builds the People module into the root and loads it; it saves the module's settings when it closes.
    /// </summary>
    public class ShellForm : Form
    {
        public ShellForm()
        {
            Text = "VELBELIO";
            Size = new System.Drawing.Size(1100, 750);
            var mainWorkspace = new DeckWorkspace { Dock = DockStyle.Fill, Name = "MainWorkspace" };
            var mainMenu = new MenuStrip { Name = "MainMenu" };
            Controls.Add(mainWorkspace);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;

            RootWorkItem = new WorkItem();
            RootWorkItem.Services.Add<IWorkItemActivationService>(new WorkItemActivationService());
            DataManager tree = new DataManager();
            RootWorkItem.Services.Add<IDataService>(tree);
            RootWorkItem.Services.Add(tree.CommandManager);
            RootWorkItem.Services.Add<IVelbelioDatabaseNext>(new VelbelioDatabaseNext());
            RootWorkItem.Services.Add<IEntityTranslatorService>(new EntityTranslatorService());
            RootWorkItem.Services.Add<VELBELIO.Shared.Services.IHintService>(new VELBELIO.Services.Hints.HintService());
            RootWorkItem.Items.Add(mainMenu, "MainMenu");
            RootWorkItem.Workspaces.Add(mainWorkspace, "MainWorkspace");
            RootWorkItem.Workspaces.Add(new WindowWorkspace(this), "ModalWindows");

            // The Places module's part of Places_View (that module is not here): name the place opened.
            RootWorkItem.Commands["Places_View"].ExecuteAction += (sender, e) =>
                MessageBox.Show(this, (RootWorkItem.State["SelectedPlaceByOpen"] as IPlace)?.Name ?? "(no place)", "Places");

            MediaCommands.Add(RootWorkItem, this);
            TreeSharingCommands.Add(RootWorkItem, this);

            People.Module module = RootWorkItem.Items.AddNew<People.Module>();
            module.Load();
            FormClosed += (sender, e) =>
            {
                foreach (System.Configuration.ApplicationSettingsBase settings in module.Settings)
                {
                    settings.Save();
                }
            };
        }

        public WorkItem RootWorkItem { get; }
    }
}
