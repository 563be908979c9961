/*
 * Lists the selected person's relatives in a four-column grid and publishes the row that is
 * picked. Fill rebuilds the rows from Relatives, then picks the same relative again or falls back
 * to the first row. RefreshRelationshipList fills the grid and then publishes once. The selected
 * person is read from the root work item's shared state each time it is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// The Relationships view of the Person layout: the selected person's parents, spouses (the
    /// preferred one first), children and siblings, each with how they are related. Picking a row
    /// shows that relative in the relationship pane (RelationshipSelected); a double-click goes to
    /// the relative (PersonSelected).
    /// </summary>
    [ToolboxItem(false)]
    [SmartPart]
    public class PeopleDetailsRelationshipView : UserControl, IPeopleDetailsRelationshipView
    {
        private readonly DataGridView _grid = PeopleDetailsEventGridView.NewList();
        /// <summary>
        /// True while Fill or its selection reset runs, so the grid's own selection changes publish
        /// nothing.
        /// </summary>
        private bool _loading;

        public PeopleDetailsRelationshipView()
        {
            Name = "PeopleDetailsRelationshipView";
            foreach (string column in new[] { "Name", "Relationship", "Birth", "Death" })
            {
                _grid.Columns.Add(column, column);
            }

            Controls.Add(_grid);
            _grid.SelectionChanged += (sender, e) =>
            {
                if (!_loading)
                {
                    PublishSelection();
                }
            };
            _grid.CellDoubleClick += (sender, e) =>
            {
                // A double-click on the header reports row -1 and is ignored. The row's Tag holds
                // the relative that Fill stored there.
                if (e.RowIndex >= 0)
                {
                    Fire("PersonSelected", new EventArgs<Tuple<IPerson, bool>>(Tuple.Create((IPerson)_grid.Rows[e.RowIndex].Tag, false)));
                }
            };
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>The relative of the row picked, or null.</summary>
        public IPerson SelectedRelative
        {
            get
            {
                return _grid.CurrentRow?.Tag as IPerson;
            }
        }

        private IPerson SelectedPerson
        {
            get
            {
                return WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
            }
        }

        /// <summary>Lists the person's relatives and shows the first (or the one picked before) in the pane.</summary>
        public void RefreshRelationshipList(IPerson personSelected)
        {
            Fill(personSelected);
            PublishSelection();
        }

        public void ClearSelectedRelationships()
        {
            _grid.ClearSelection();
        }

        public void ViewActivated()
        {
            RefreshRelationshipList(SelectedPerson);
        }

        /// <summary>Lists the relatives again after a change to the links, keeping the row picked.</summary>
        public void RefreshRelationshipNature(IPerson person)
        {
            Fill(person);
        }

        public void ResetColumnWidths()
        {
            _grid.Columns[0].FillWeight = 40;
            _grid.Columns[1].FillWeight = 30;
        }

        public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            Fill(SelectedPerson);
        }

        public void ReceiveFocus()
        {
            _grid.Focus();
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        [EventSubscription("PersonAdded", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs e)
        {
            // Only the view in front refreshes on a new person; a view in the background catches
            // up in ViewActivated.
            if (WorkItem.Status == WorkItemStatus.Active)
            {
                RefreshRelationshipList(SelectedPerson);
            }
        }

        [EventSubscription("Relationship_Updated", ThreadOption.UserInterface)]
        [EventSubscription("RelationshipNatureChanged", ThreadOption.UserInterface)]
        [EventSubscription("PreferredSpouseChanged", ThreadOption.UserInterface)]
        [EventSubscription("PreferredParentsChanged", ThreadOption.UserInterface)]
        [EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
        public void OnRelationshipChanged(object sender, EventArgs e)
        {
            // These events only refill the grid and publish nothing, so the pane stays on the
            // relative it already shows.
            RefreshRelationshipNature(SelectedPerson);
        }

        private void Fill(IPerson person)
        {
            // The picked relative is read before the rows are cleared, because clearing loses the
            // current row.
            IPerson picked = SelectedRelative;
            _loading = true;
            _grid.Rows.Clear();
            if (person != null)
            {
                foreach ((IPerson relative, string relation) in Relatives(person))
                {
                    int index = _grid.Rows.Add(relative.ToString(), relation, relative.Birth?.ToString("d"), relative.Death?.ToString("d"));
                    _grid.Rows[index].Tag = relative;
                }
            }
            _grid.ClearSelection();
            // Rows are matched by reference to the same person object. If that relative is gone,
            // the first row is picked. An empty list picks nothing.
            DataGridViewRow row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == picked) ?? _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault();
            if (row != null)
            {
                _grid.CurrentCell = row.Cells[0];
                row.Selected = true;
            }
            // The flag is reset only after the new selection is set, so this pick by the code is
            // never published.
            _loading = false;
        }

        /// <summary>Parents (the preferred couple first), spouses in their order, children, then siblings.</summary>
        private static IEnumerable<(IPerson, string)> Relatives(IPerson person)
        {
            // listed starts with the person and is shared by all four passes. Anyone who fits two
            // roles appears only under the first one. HashSet.Add returning false filters out the
            // repeats, and the null check runs first, so null never enters the set.
            var listed = new HashSet<IPerson> { person };
            foreach (IRelationship parents in person.GetParents())
            {
                foreach (IPerson parent in new[] { parents.Primary, parents.Secondary }.Where(p => p != null && listed.Add(p)))
                {
                    yield return (parent, Word(parent, "F", "M", "P") + Nature(parents, person, parent));
                }
            }

            IRelationship preferred = person.GetPreferredRelationship();
            foreach (IRelationship couple in person.GetRelationships(false))
            {
                // The spouse is whichever partner is not the person. A couple with no other
                // partner yields null and is skipped.
                IPerson spouse = couple.Primary == person ? couple.Secondary : couple.Primary;
                if (spouse != null && listed.Add(spouse))
                {
                    // Only the couple equal to GetPreferredRelationship gets the suffix. Spouses
                    // keep the order that GetRelationships returns.
                    yield return (spouse, "E".ToKinship().ToProper() + (couple == preferred ? " (preferred)" : string.Empty));
                }
            }
            // Children come from a second pass over the couples, so every spouse is listed before
            // any child.
            foreach (IRelationship couple in person.GetRelationships(false))
            {
                foreach (IChild child in couple.GetChildren(false).Where(c => listed.Add(c.Person)))
                {
                    // The person is passed as the parent, so the suffix describes the child's link
                    // to this person rather than to the other partner.
                    yield return (child.Person, Word(child.Person, "S", "D", "C") + Nature(couple, child.Person, person));
                }
            }

            foreach (IRelationship parents in person.GetParents())
            {
                foreach (IChild child in parents.GetChildren(false).Where(c => listed.Add(c.Person)))
                {
                    // The person is already in listed, so they never appear as their own sibling.
                    // Siblings get no nature suffix.
                    yield return (child.Person, Word(child.Person, "B", "Z", "G"));
                }
            }
        }

        private static string Word(IPerson person, string male, string female, string unknown)
        {
            // Any Sex other than Male or Female takes the third code.
            return (person.Sex == Sex.Male ? male : person.Sex == Sex.Female ? female : unknown).ToKinship().ToProper();
        }

        /// <summary>" (adopted)" and the like when the child's link to that parent is not biological.</summary>
        private static string Nature(IRelationship family, IPerson child, IPerson parent)
        {
            IChild link = family.GetChildren(false).FirstOrDefault(c => c.Person == child);
            // The father link is used when the parent is the family's Primary, and the mother link
            // otherwise. A child not found in the family gets no suffix.
            RelationshipInfo info = link == null ? null : parent == family.Primary ? link.RelationshipWithFather : link.RelationshipWithMother;
            return info == null || info.Nature == RelationshipNature.Biological ? string.Empty : " (" + RelationshipFormatInfo.Format(info.Nature).ToLowerInvariant() + ")";
        }

        private void PublishSelection()
        {
            // With no selected person nothing is published. Otherwise the event is sent even when
            // no row is picked, and it then carries null.
            if (SelectedPerson != null)
            {
                Fire("RelationshipSelected", new EventArgs<IPerson>(SelectedRelative));
            }
        }

        private void Fire(string topic, System.EventArgs args)
        {
            WorkItem.EventTopics[topic].Fire(this, args, WorkItem, PublicationScope.Global);
        }
    }
}
