/*
 * Edits the fact in the edit-fact pane against the tree, running each change inside a
 * CommandBoundary and firing events once it has closed. The person is read from the root
 * WorkItem's SelectedPerson state on every access. Plain changes and deletes go through
 * DBManager.Facts; preferred, private, move and citation work goes through its VelbelioFactManager
 * cast. Told follows most edits with FactChanged and, for a person's name fact, PersonNameChanged.
 * Selected or added facts come back in through event subscriptions that redraw the pane and its
 * sources, note and media tabs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// Changes the fact the edit-fact pane shows: each change is one undoable command on the tree
    /// and is told through FactChanged (PersonNameChanged for names), PersonFactAdded or
    /// PersonFactDeleted. It also shows the fact the grid selects or adds.
    /// </summary>
    public class PeopleDetailsEditViewPresenter : Presenter<IPeopleDetailsEditFactView>
    {
        /// <summary>
        /// One balloon tip serves every fact row; FactDateError shows it under a row or hides it.
        /// </summary>
        private readonly ToolTip _errorTip = new ToolTip { IsBalloon = true, ToolTipIcon = ToolTipIcon.Error };
        private PeopleDetailsFactSourcesView _sourcesView;
        private PeopleDetailsFactNoteView _noteView;
        private PeopleDetailsFactMediaView _mediaView;

        [ServiceDependency]
        public IDataService DBManager { get; set; }

        /// <summary>The fact shown, or null.</summary>
        public IFact Fact { get; set; }

        /// <summary>The person whose facts the pane edits: the selected person.</summary>
        public IPerson Person
        {
            get
            {
                return SelectedPerson;
            }
        }

        public IPerson SelectedPerson
        {
            get
            {
                return WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
            }
        }

        /// <summary>For a couple's fact, the person's partner in that couple.</summary>
        public IPerson Spouse
        {
            get
            {
                // Only a fact owned by a relationship has a spouse. The result is whichever of
                // Primary and Secondary is not the selected person, so when neither is that
                // person, Primary is returned.
                IRelationship couple = (Fact as IOwned)?.Owner as IRelationship;
                return couple == null ? null : couple.Primary == Person ? couple.Secondary : couple.Primary;
            }
        }

        /// <summary>
        /// Created on first use and then reused; this view and NoteView are added to the WorkItem's
        /// SmartParts.
        /// </summary>
        public PeopleDetailsFactSourcesView SourcesView
        {
            get
            {
                return _sourcesView ?? (_sourcesView = WorkItem.SmartParts.AddNew<PeopleDetailsFactSourcesView>());
            }
        }

        public PeopleDetailsFactNoteView NoteView
        {
            get
            {
                return _noteView ?? (_noteView = WorkItem.SmartParts.AddNew<PeopleDetailsFactNoteView>());
            }
        }

        /// <summary>
        /// Unlike the two views above, this one is built with new and is not added to the
        /// WorkItem's SmartParts.
        /// </summary>
        public PeopleDetailsFactMediaView MediaView
        {
            get
            {
                return _mediaView ?? (_mediaView = new PeopleDetailsFactMediaView());
            }
        }

        public bool IsReadOnly()
        {
            return DBManager.IsReadOnly;
        }

        /// <summary>The fact as the tree holds it now; null once it has been deleted.</summary>
        public IFact ReloadFact(IFact fact)
        {
            // A fact counts as present only while its owner's Facts still contains that same
            // object.
            return fact != null && Container(fact).Facts.Contains(fact) ? fact : null;
        }

        public bool IsPreferredFact()
        {
            // The fact is preferred when its owner's GetPreferred for its type returns this very
            // fact; with no Fact the result is false.
            return Fact != null && Container(Fact).Facts.GetPreferred(Fact.Type.ID) == Fact;
        }

        public Task<int> GetFactMediaCountAsync(IFact fact)
        {
            // The count is read at once and wrapped in a finished task; a fact that is not a media
            // container counts as 0.
            return Task.FromResult((fact as IMediaContainer)?.Media.Count ?? 0);
        }

        public void ChangeFact(IFact fact, FactData data, FactMember member)
        {
            using (new CommandBoundary("Edit fact"))
            {
                DBManager.Facts.Change(fact, data, member);
            }

            // Told runs after the boundary has closed, so its handlers run outside the "Edit fact"
            // command.
            Told(fact);
        }

        /// <summary>Saves a name typed into the name row; with no name fact yet, the person gets one.</summary>
        public void ChangeName(IFact fact, IPersonName name)
        {
            // With an existing name fact, only its Text member changes. Otherwise a new Name fact
            // is created with no date or place and becomes Fact, and PersonFactAdded then
            // PersonNameChanged fire, but not FactChanged.
            if (fact != null)
            {
                ChangeFact(fact, new FactData { Text = new Text(name.Text) }, FactMember.Text);
                return;
            }
            using (new CommandBoundary("Add name"))
            {
                fact = Person.Facts.Create(FactTypeID.Name, new Text(name.Text), null, null);
            }

            Fact = fact;
            OnPersonFactAdded(fact);
            Fire("PersonNameChanged", new VELBELIO.Shared.EventArgs<IPerson>(Person));
        }

        public void ChangePlaceName(PlaceAuthorityTextBox place, string oldName)
        {
            // The typed text is trimmed and a null oldName counts as empty, so an old null and a
            // typed "  " give "" against "" and nothing changes. An emptied box stores a null
            // place.
            string name = place.PlaceNameString.Trim();
            if (Fact == null || name == (oldName ?? string.Empty))
            {
                return;
            }

            ChangeFact(Fact, new FactData { Place = name.Length == 0 ? null : new Place(name) }, FactMember.Place);
        }

        /// <summary>A date that reads but is unlikely (in the future, before the person's birth) gets a warning on its box.</summary>
        public void CheckForImprobableDate(IDate date, DateWithIconControl dateBox)
        {
            IDate today;
            // Today is formatted and parsed the way a typed date would be, so both compare as
            // IDate.
            Date.TryParse(DateTime.Today.ToString("d MMM yyyy", CultureInfo.InvariantCulture), out today);
            // A birth fact is not checked against the birth date it sets itself; a missing person
            // or birth date skips the birth check.
            IDate birth = Fact?.Type.ID == FactTypeID.Birth ? null : Person?.Birth?.Date;
            // The future warning wins over the before-birth one, and when neither holds, the
            // warning is cleared with null.
            dateBox.Warning = date.CompareTo(today) > 0 ? GlobalStrings.DateIsInTheFuture
                : birth != null && date.CompareTo(birth) < 0 ? GlobalStrings.DateIsBeforeBirth : null;
        }

        public void CheckForImprobableName(PersonNameWithIconControl nameBox)
        {
            // A digit anywhere, as in "Ann 2", flags the name.
            nameBox.Warning = nameBox.PersonNameString.Any(char.IsDigit) ? GlobalStrings.NameHasDigits : null;
        }

        /// <summary>A date that does not read changes nothing; the row shows why.</summary>
        public void FactDateError(DateParseError error, Control factRow)
        {
            if (error == DateParseError.None || factRow == null)
            {
                _errorTip.Hide(factRow);
            }
            else
            {
                // The tip sits just below the row's bottom edge (y equals the row height) and goes
                // after 4000 ms.
                _errorTip.Show(GlobalStrings.NotADate, factRow, 0, factRow.Height, 4000);
            }
        }

        public void DeleteFact()
        {
            // Fact is cleared before the events fire, so the deleted fact is kept here; the events
            // carry it, and its type decides whether PersonNameChanged follows.
            IFact fact = Fact;
            using (new CommandBoundary("Delete fact"))
            {
                DBManager.Facts.Delete(fact);
            }

            Fact = null;
            Fire("PersonFactDeleted", new VELBELIO.Shared.EventArgs<IFact>(fact));
            if (fact.Type.ID == FactTypeID.Name)
            {
                Fire("PersonNameChanged", new VELBELIO.Shared.EventArgs<IPerson>(Person));
            }

            View.DisplaySelectedFact(null, false);
        }

        /// <summary>Asks, then deletes the emptied name; false when the user keeps it.</summary>
        public bool DeleteNameFact()
        {
            // The user is asked only when there is a fact; No, or no fact, leaves the tree as it
            // was.
            if (Fact == null || MessageBox.Show(GlobalStrings.DeleteNameFact, GlobalStrings.Warning, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }

            DeleteFact();
            return true;
        }

        public void SetFactPreferred()
        {
            using (new CommandBoundary("Set preferred fact"))
            {
                Manager.SetPreferred(Fact);
            }

            Told(Fact);
        }

        public void SetFactPrivate(bool isPrivate)
        {
            using (new CommandBoundary("Set private fact"))
            {
                Manager.SetPrivate(Fact, isPrivate);
            }

            Told(Fact);
        }

        /// <summary>Moves a couple's fact to another couple of the person.</summary>
        public void MoveSharedFact(IRelationship couple)
        {
            // With no target, or with the fact already on that couple, no command boundary is
            // opened.
            if (couple == null || Container(Fact) == couple)
            {
                return;
            }

            using (new CommandBoundary("Move fact"))
            {
                Manager.Move(Fact, couple);
            }

            Told(Fact);
        }

        public void ShowAddSpouseDialog(Form owner)
        {
            // The owner form is not used; adding a spouse goes through the People_AddSpouse
            // command.
            WorkItem.Commands["People_AddSpouse"].Execute();
        }

        public void ShowHideMediaNotesTabs()
        {
            // No setting is changed here; only the event carrying FactSettings is fired.
            Fire("ProgramSettingsChanged", new VELBELIO.Shared.EventArgs<ProgramSettingsInfoChanged.SettingsChanged>(ProgramSettingsInfoChanged.SettingsChanged.FactSettings));
        }

        /// <summary>Turns the fact into one of another type the user picks, keeping its data.</summary>
        public void EditFactAttributes()
        {
            IFactType type = PickFactType();
            if (type != null)
            {
                // FactMember.ALL replaces every member. The text is copied into a new Text, while
                // date and place pass as they are. Even after Cancel, the assertions list is
                // refreshed.
                ChangeFact(Fact, new FactData { Type = type, Date = Fact.Date, Place = Fact.Place, Text = Fact.Text == null ? null : new Text(Fact.Text) }, FactMember.ALL);
            }

            View.RefreshAssertionsList();
        }

        /// <summary>Moves the fact's date, place and description to a new fact of a type the user picks.</summary>
        public void MoveFactData()
        {
            IFactType type = PickFactType();
            if (type == null)
            {
                return;
            }

            IFact old = Fact, fact;
            using (new CommandBoundary("Move fact data"))
            {
                // The new fact is made on the old one's owner, and the old one is deleted inside
                // the same boundary, so both steps undo together. Only text, date and place go
                // across, and Fact is not changed here.
                fact = Container(old).Facts.Create(type.ID, old.Text == null ? null : new Text(old.Text), old.Date, old.Place);
                DBManager.Facts.Delete(old);
            }
            // Delete is announced before add; the add then shows the new fact with focus through
            // OnFactAdded.
            Fire("PersonFactDeleted", new VELBELIO.Shared.EventArgs<IFact>(old));
            OnPersonFactAdded(fact);
        }

        public bool MergeDuplicateFactsEnabled
        {
            get
            {
                // Enabled when Fact has at least one other fact in its container that Duplicates
                // matches.
                return Duplicates().Any();
            }
        }

        /// <summary>Deletes the other facts of the same type that hold the same date, place and description; the fact keeps their sources.</summary>
        public void MergeDuplicateFacts()
        {
            // Taken as an array first, because Duplicates reads the container's facts lazily and
            // the deletes below change them.
            IFact[] duplicates = Duplicates().ToArray();
            using (new CommandBoundary("Merge duplicate facts"))
            {
                foreach (IFact duplicate in duplicates)
                {
                    // Only master sources that the kept fact does not already cite are added. For
                    // example, if a duplicate cites A and B and the kept fact cites B, only A is
                    // added. ToArray fixes the list while AddCitation changes Fact's citations.
                    foreach (IMasterSource source in ((ICitationContainer)duplicate).Citations.OfType<IMasterSource>().Except(((ICitationContainer)Fact).Citations.OfType<IMasterSource>()).ToArray())
                    {
                        Manager.AddCitation(Fact, source);
                    }

                    DBManager.Facts.Delete(duplicate);
                }
            }

            // Each deletion is announced after the boundary, then a single FactChanged follows for
            // the kept fact.
            foreach (IFact duplicate in duplicates)
            {
                Fire("PersonFactDeleted", new VELBELIO.Shared.EventArgs<IFact>(duplicate));
            }

            Told(Fact);
        }

        /// <summary>Takes off the link to the online person: the record id fact goes.</summary>
        public void UnmatchPersonFs()
        {
            // This deletes whatever Fact holds, so the record id fact must be the one shown.
            DeleteFact();
        }

        public void OnPersonFactAdded(IFact fact)
        {
            if (fact != null)
            {
                Fire("PersonFactAdded", new VELBELIO.Shared.EventArgs<IFact>(fact));
            }
        }

        /// <summary>Offers the surnames of the tree to the name box.</summary>
        public void GetFastFillSurnames(FastFillInfo info, ref AutoCompleteStringCollection data)
        {
            // Surnames come from each person's Name; null names, empty surnames and repeats are
            // left out, and the rest are appended to data.
            data.AddRange(DBManager.People.Select(p => p.Name?.Surname).Where(s => !string.IsNullOrEmpty(s)).Distinct().ToArray());
        }

        /// <summary>Asks, then turns the automatic record number into a fact of the container.</summary>
        public void OnAutoRINIconClicked(IFactContainer container, IFactType type, string autoRin)
        {
            if (MessageBox.Show(GlobalStrings.AreYouSureYouWantToEditThisAutoGeneratedRreferenceNumber, GlobalStrings.EditReferenceNumber, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            IFact fact;
            using (new CommandBoundary("Add reference number"))
            {
                // The automatic number becomes a stored fact of the given type on the container,
                // only after Yes.
                fact = container.Facts.Create(type.ID, new Text(autoRin), null, null);
            }

            OnPersonFactAdded(fact);
        }

        [EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
        public void OnFactSelected(object sender, VELBELIO.Shared.EventArgs<IFact> e)
        {
            // A selected fact is shown without focus, while an added one is shown with focus.
            Display(e.Data, false);
        }

        /// <summary>A new fact is shown ready for input.</summary>
        [EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
        public void OnFactAdded(object sender, VELBELIO.Shared.EventArgs<IFact> e)
        {
            Display(e.Data, true);
        }

        [EventSubscription("FactChanged", ThreadOption.UserInterface)]
        public void OnFactChanged(object sender, VELBELIO.Shared.EventArgs<IFact> e)
        {
            (View as PeopleDetailsEditFactView)?.UpdateTabTitlesAsync();
        }

        [EventSubscription("AutoRINSelected", ThreadOption.UserInterface)]
        public void OnAutoRINSelected(object sender, VELBELIO.Shared.EventArgs<IFactContainer> e)
        {
            View.DisplayAutoRIN(e.Data);
        }

        private void Display(IFact fact, bool focus)
        {
            View.DisplaySelectedFact(fact, focus);
            // The tabs follow the Fact property, not the argument, so they show the fact passed in
            // only when Fact already holds it. Of note and media, only the active tab is redrawn.
            SourcesView.DisplayFactSources(Fact, Person, true);
            if ((View as PeopleDetailsEditFactView)?.ActiveFactTabView == ActiveFactTabView.Note)
            {
                NoteView.DisplayNote(Fact, false);
            }
            else if ((View as PeopleDetailsEditFactView)?.ActiveFactTabView == ActiveFactTabView.Media)
            {
                MediaView.DisplayMedia(Fact);
            }

            (View as PeopleDetailsEditFactView)?.UpdateTabTitlesAsync();
        }

        private VelbelioFactManager Manager
        {
            get
            {
                // This cast fails when DBManager.Facts is not a VelbelioFactManager.
                return (VelbelioFactManager)DBManager.Facts;
            }
        }

        private static IFactContainer Container(IFact fact)
        {
            // Both casts fail for a fact that is not owned or whose owner holds no facts.
            return (IFactContainer)((IOwned)fact).Owner;
        }

        private System.Collections.Generic.IEnumerable<IFact> Duplicates()
        {
            // Facts match when type and their "d", "p" and "t" formatted strings are equal; the
            // fact itself is excluded by reference. The sequence is lazy.
            return Fact == null ? Enumerable.Empty<IFact>() :
            Container(Fact).Facts.Where(f => f != Fact && f.Type.ID == Fact.Type.ID && f.ToString("d") == Fact.ToString("d") && f.ToString("p") == Fact.ToString("p") && f.ToString("t") == Fact.ToString("t"));
        }

        private IFactType PickFactType()
        {
            // This uses the same picker as F4, so the same types are offered.
            return AddFactDialog.Ask(WorkItem, DBManager.FactTypes);
        }

        private void Told(IFact fact)
        {
            Fire("FactChanged", new VELBELIO.Shared.EventArgs<IFact>(fact));
            // PersonNameChanged follows only for a Name fact owned by a person, not one owned by a
            // couple.
            if (fact.Type.ID == FactTypeID.Name && Container(fact) is IPerson)
            {
                Fire("PersonNameChanged", new VELBELIO.Shared.EventArgs<IPerson>((IPerson)Container(fact)));
            }
        }

        private void Fire(string topic, EventArgs e)
        {
            // Every event goes through the WorkItem's named topic with global scope, so
            // subscribers outside this WorkItem receive it too.
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
