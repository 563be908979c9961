/*
 * Lays out the fact rows of the edit-person dialog, fills them and sends each edit to the
 * presenter. The Presenter setter links the injected presenter back to this view.
 * DisplayFactContainer builds the rows on first use, clears them and loads each row's preferred
 * fact. Every change handler goes through Save or the sex box handler, which call ChangeFact and
 * keep the fact it returns. The next edit then passes that fact back in, so it updates it instead
 * of starting from none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// The facts editor of the edit-person dialog: a row each for the name, sex, birth and death
    /// (date, description and place) and the record number; for a couple, the marriage row.
    /// Leaving a changed row saves it.
    /// </summary>
    public class PeopleCollectionEditFactsView : UserControl, IPeopleCollectionEditFactsView
    {
        /// <summary>
        /// Rows sit at slot × 28 pixels. An event row takes two slots because its place line uses
        /// the next one: birth at slot 2 is at y 56 and its place at y 84.
        /// </summary>
        private const int RowHeight = 28;

        private PeopleCollectionEditFactsViewPresenter _presenter;
        private readonly List<EditFactControl> _rows = new List<EditFactControl>();
        /// <summary>
        /// Place controls are not in _rows, so this map lets ClearEditFields and
        /// DisplayFactContainer reach each event row's place.
        /// </summary>
        private readonly Dictionary<DateTextFactControl, PlaceNameWithIconControl> _places = new Dictionary<DateTextFactControl, PlaceNameWithIconControl>();
        private readonly Label _sexLabel = new Label { AutoSize = true };
        private readonly ComboBox _sexBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        /// <summary>
        /// The sex fact passed to ChangeFact and replaced by its result, so repeated choices go to
        /// the same fact.
        /// </summary>
        private IFact _sexFact;
        private IPerson _person;

        public PeopleCollectionEditFactsView()
        {
            AutoScroll = true;
            _sexBox.Items.AddRange(Enum.GetValues(typeof(Sex)).Cast<object>().ToArray());
            // SelectionChangeCommitted fires only on a user choice, not on the SelectedItem
            // assignment in DisplayFactContainer, so loading a person saves nothing.
            _sexBox.SelectionChangeCommitted += (sender, e) =>
                _sexFact = _presenter.ChangeFact(FactTypeID.Sex, _sexFact, new FactData { Text = new Text(_sexBox.SelectedItem.ToString()) }, FactMember.Text);
        }

        /// <summary>
        /// ObjectBuilder creates a fresh presenter when the view is built, and the setter gives it
        /// this view.
        /// </summary>
        [CreateNew]
        public PeopleCollectionEditFactsViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        public bool NeedResize
        {
            get
            {
                return false;
            }
        }

        public int ContainerWidth
        {
            get
            {
                return Width;
            }
        }

        public int ContainerHeight
        {
            get
            {
                return Height;
            }
        }

        /// <summary>Builds the rows once: a person's, or a couple's marriage row.</summary>
        public void LoadCustomizeControls()
        {
            // Rows are built once, and the layout of the first container is kept. A later call,
            // even for a different kind of container, reuses the rows already built.
            if (_rows.Count > 0)
            {
                return;
            }

            // Any container that is not a person, such as a couple, gets only the marriage row at
            // slot 0.
            if (!(_presenter.FactContainer is IPerson))
            {
                AddEventRow(FactTypeID.Marriage, 0);
                return;
            }
            // The name row has no slot given, so it takes slot _rows.Count = 0 and stays _rows[0],
            // the row that CreateNameSource and LinkToNameSource focus.
            AttributeFactControl name = new AttributeFactControl(_presenter) { FactTypeID = FactTypeID.Name };
            name.DataChanged += (sender, e) => Save(name, new FactData { Text = new Text(name.TextField.Text) }, FactMember.Text);
            AddRow(name);

            _sexLabel.Text = string.Format(VELBELIO.Shared.GlobalStrings.LabelFormat, _presenter.DBManager.FactTypes.Get(FactTypeID.Sex));
            // The sex line takes slot 1 (y 28). The label is 4 pixels lower so its text lines up
            // with the box, and the box is aligned with the name's text control.
            _sexLabel.Location = new System.Drawing.Point(3, 4 + RowHeight * _rows.Count);
            _sexBox.Location = new System.Drawing.Point(name.TextControl.Left, RowHeight * _rows.Count);
            Controls.Add(_sexLabel);
            Controls.Add(_sexBox);

            // Birth uses slots 2–3 and death slots 4–5, counting their place lines, which leaves
            // slot 6 (y 168) for the record number.
            AddEventRow(FactTypeID.Birth, 2);
            AddEventRow(FactTypeID.Death, 4);

            RINFactControl rin = new RINFactControl(_presenter) { FactTypeID = FactTypeID.AutomatedRecordIdentifier };
            rin.DataChanged += (sender, e) => Save(rin, new FactData { Text = new Text(rin.TextField.Text) }, FactMember.Text);
            AddRow(rin, 6);
        }

        public void DisplaySelectedPerson(IPerson person)
        {
            DisplayFactContainer(person);
        }

        /// <summary>Shows the facts of a person, or the marriage of a couple.</summary>
        public void DisplayFactContainer(IFactContainer container)
        {
            IPerson person = container as IPerson;
            _person = person;
            _presenter.FactContainer = container;
            LoadCustomizeControls();
            ClearEditFields();
            foreach (EditFactControl row in _rows)
            {
                row.FactName = _presenter.DBManager.FactTypes.Get(row.FactTypeID).ToString();
                IFact fact = container.Facts.GetPreferred(row.FactTypeID);
                // With no stored record-number fact, the row shows the person's automatic
                // reference number instead of an empty field.
                if (row is RINFactControl && fact == null)
                {
                    ((RINFactControl)row).LoadAutoRIN(person, _presenter.DBManager.FactTypes.Get(row.FactTypeID), person.GetAutoReferenceNumber());
                }
                else
                {
                    row.LoadData(fact);
                }

                // Rows without a date control return null and skip this step.
                if (row.Date != null)
                {
                    row.Date.Person = person;
                }

                // The place text is filled only when the fact has a place; otherwise
                // ClearEditFields has already left it empty.
                if (row is DateTextFactControl && fact?.Place != null)
                {
                    _places[(DateTextFactControl)row].PlaceNameString = fact.Place.Name;
                }
            }
            // For a couple the sex box stays cleared.
            if (person == null)
            {
                return;
            }

            _sexFact = person.Facts.GetPreferred(FactTypeID.Sex);
            // This assignment does not raise SelectionChangeCommitted, so the sex fact is not
            // saved again.
            _sexBox.SelectedItem = person.Sex;
        }

        public void ClearEditFields()
        {
            foreach (EditFactControl row in _rows)
            {
                row.Clear();
            }

            foreach (PlaceNameWithIconControl place in _places.Values)
            {
                place.PlaceNameString = null;
            }

            _sexFact = null;
            // Index -1 blanks the box for a container that has no sex.
            _sexBox.SelectedIndex = -1;
        }

        public void FocusOnSelectedPerson(IPerson person)
        {
            // The view reloads only for a different person, so the values already shown for the
            // same person are kept.
            if (person != _person)
            {
                DisplaySelectedPerson(person);
            }

            ReceiveFocus();
        }

        /// <summary>Shows the fact again in the row of its type.</summary>
        public void RefreshFactControl(IFact fact, bool sourceChanged)
        {
            // The first row of the fact's type is used. A fact whose type has no row, such as sex,
            // is not reloaded here.
            EditFactControl row = _rows.FirstOrDefault(r => r.FactTypeID == fact.Type.ID);
            if (row != null)
            {
                row.LoadData(fact);
            }
        }

        public void ReceiveFocus()
        {
            // The null-conditional does nothing when no rows have been built.
            _rows.FirstOrDefault()?.TextControl.Focus();
        }

        public void CreateNameSource()
        {
            _rows[0].SourceImage.Focus();
        }

        public void LinkToNameSource()
        {
            _rows[0].SourceImage.Focus();
        }

        public void PrivatizeControl(bool privatize)
        {
            Enabled = !privatize;
        }

        public void SourceIDCopied()
        {
        }

        private void AddRow(EditFactControl row, int index = -1)
        {
            // A negative index puts the row at the next free slot by count. The list keeps the
            // order rows were added, not their slot order.
            row.Location = new System.Drawing.Point(0, RowHeight * (index < 0 ? _rows.Count : index));
            _rows.Add(row);
            Controls.Add(row);
        }

        private void AddEventRow(FactTypeID type, int index)
        {
            DateTextFactControl row = new DateTextFactControl(_presenter) { FactTypeID = type };
            row.DateChanged += (sender, e) => Save(row, new FactData { Date = row.Date.Date }, FactMember.Date);
            row.TextFieldChanged += (sender, e) =>
            {
                // This saves only a real change and never creates a fact for empty text. With no
                // fact and an empty field nothing happens; with a fact "x" and an empty field, the
                // empty text is saved.
                if (row.Fact?.Text != row.TextField.Text && (row.Fact != null || row.TextField.Text.Length > 0))
                {
                    Save(row, new FactData { Text = new Text(row.TextField.Text) }, FactMember.Text);
                }
            };
            AddRow(row, index);

            // The place goes on the line under the date, so that the rows fit a narrow pane.
            PlaceNameWithIconControl place = new PlaceNameWithIconControl { Location = new System.Drawing.Point(row.Date.Left, row.Top + RowHeight), Width = row.TextField.Right - row.Date.Left };
            // An empty place name saves a null place, which removes the fact's place.
            place.PlaceChanged += (sender, e) =>
                Save(row, new FactData { Place = place.PlaceNameString.Length == 0 ? null : new Place(place.PlaceNameString) }, FactMember.Place);
            place.button.Click += (sender, e) =>
            {
                // The Places view reads the fact's place from root state, or null when there is
                // none, so the state is set before the command runs.
                _presenter.WorkItem.RootWorkItem.State["SelectedPlaceByOpen"] = row.Fact?.Place;
                _presenter.WorkItem.RootWorkItem.Commands["Places_View"].Execute();
            };
            _places.Add(row, place);
            Controls.Add(place);
        }

        private void Save(EditFactControl row, FactData data, FactMember member)
        {
            // The returned fact is kept on the row so later edits of this row change the same
            // fact.
            row.Fact = _presenter.ChangeFact(row.FactTypeID, row.Fact, data, member);
        }
    }
}
