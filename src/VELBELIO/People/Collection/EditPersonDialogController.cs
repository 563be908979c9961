using System;
using System.Windows.Forms;
using VELBELIO.Data.Commands;
using VELBELIO.Data.Commands.CommandCreators;
using VELBELIO.Data.Commands.Person;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using VELBELIO.Shared.Controls;
using VELBELIO.People.Properties;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared.Interfaces;
using System.Collections.Generic;
using VELBELIO.Data;

namespace VELBELIO.People.Collection
{
    class EditPersonDialogController : WorkItemController
    {
        #region Private Members

        private EditPersonDialogII _dialog;

        public IFactContainer FactContainer;

        /// <summary>How the dialog was closed.</summary>
        public DialogResult DialogResult
        {
            get { return _dialog.DialogResult; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the dialog workitem.
        /// </summary>
        public override void Run()
        {
            //save the root work item's selected person
            IPerson previousSelectedPerson = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];

            //set selected person to the fact container if this was suppose to happen from somewhere else we should have set the correct value for the fact container
            if (FactContainer is IPerson)
            {
                // The dialog is opened for whatever SelectedPerson holds below, so the container
                // person must be placed there first. The previous value is restored after the
                // dialog closes.
                WorkItem.RootWorkItem.State["SelectedPerson"] = FactContainer;
            }

            // The dialog is created once per controller. Its saved size is applied only at
            // creation.
            if (_dialog == null)
            {
                _dialog = WorkItem.Items.AddNew<EditPersonDialogII>();
                _dialog.FactContainer = this.FactContainer;
                _dialog.Size = VELBELIO.People.Properties.Settings.Default.EditPersonDialogSize;
            }

            CommandManager commandManager = WorkItem.Services.Get<CommandManager>();

            // remember where the command manager is before we do things so that we know what to undo
            CommandManager.Bookmark startingBookmark = commandManager.GetBookmark();

            //temporarily disable publishing of media events for child dialog
            WorkItem.RootWorkItem.State["MediaAllowPublishOverride"] = true;
            WorkItem.RootWorkItem.State["MediaPublishOverride"] = false;

            //change the publishing scope to descendants
            using (new PublishBehavior(this, WorkItem, PublicationScope.Descendants))
            {
                // This must be a non-null IPerson. A null value throws at person.ToString().
                IPerson person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];

                //open the dialog in edit person mode
                using (PersonCommandCreator.Create<CommandEditPerson>(person.ToString(), person.ID))
                {
                    // The code below reads DialogResult and Size, so it relies on Show returning
                    // only after the dialog closes.
                    WorkItem.Workspaces["ModalWindows"].Show(_dialog);
                }

                //restore the media allow publish override
                WorkItem.RootWorkItem.State["MediaAllowPublishOverride"] = false;

                //save the resized dialog size
                VELBELIO.People.Properties.Settings.Default.EditPersonDialogSize = _dialog.Size;

                // clean up when we're all done
                WorkItem.Terminate();

                //restore the root work item's selected person
                WorkItem.RootWorkItem.State["SelectedPerson"] = previousSelectedPerson;

                //undo we want to throw away all the changes we made
                if (_dialog.DialogResult != DialogResult.OK)
                {
                    // Rolls back every command recorded since the bookmark, including changes made
                    // in nested dialogs.
                    commandManager.Undo(startingBookmark, true);
                }
            }

            // The publish scope has been disposed, so the events below go out globally.
            if (_dialog.DialogResult == DialogResult.OK)
            {
                if (_dialog.CheckForDuplicatePerson && FactContainer is IPerson)
                {
                    WorkItem.EventTopics["CheckForDuplicatePerson"].Fire(this, new VELBELIO.Shared.EventArgs<IPerson>(FactContainer as IPerson), WorkItem, PublicationScope.Global);
                }
            }

            // Fires on cancel too, since the undo above also changes data.
            WorkItem.EventTopics["GlobalRefresh"].Fire(this, EventArgs.Empty, WorkItem, PublicationScope.Global);

            // Copied source IDs are announced even when the edits were undone.
            if (_dialog.SourceIDCopied)
            {
                IList<SourceID> copiedSourceIDs = (IList<SourceID>)WorkItem.RootWorkItem.State["CopiedSourceIDs"];
                WorkItem.EventTopics["SourceIDsCopied"].Fire(this, new VELBELIO.Shared.EventArgs<IList<SourceID>>(copiedSourceIDs), WorkItem, PublicationScope.Global);
            }
        }

        /// <summary>
        /// Fires when an AutoRIN Fact has been created.
        /// </summary>
        [EventPublication("AutoRINFactCreated", PublicationScope.Global)]
        public event EventHandler<VELBELIO.Shared.EventArgs<IFact>> AutoRINFactCreated;

        /// <summary>
        /// This event is fired when the lightning bold icon is clicked to be able to edit Auto RIN's in VELBELIO.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The data associated with this event</param>
        [EventSubscription("AutoRINIconClicked", ThreadOption.UserInterface)]
        public void HandleAutoRINSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IFactContainer, IFactType, string>> e)
        {
            if (DialogResult.Yes == MessageBox.Show(VELBELIO.Shared.GlobalStrings.AreYouSureYouWantToEditThisAutoGeneratedRreferenceNumber,
                VELBELIO.Shared.GlobalStrings.EditReferenceNumber, MessageBoxButtons.YesNo))
            {
                // Item1 is the container and Item2 the fact type. Item3 becomes the new fact's
                // text, so the value shown is kept.
                IFact newFact = e.Data.Item1.Facts.Create(e.Data.Item2.ID, new MyFamily.Shared.Text(e.Data.Item3), null, null);
                // The fact is created even when nobody subscribes.
                if (null != AutoRINFactCreated)
                {
                    AutoRINFactCreated(this, new VELBELIO.Shared.EventArgs<IFact>(newFact));
                }
            }
        }
        #endregion
    }
}
