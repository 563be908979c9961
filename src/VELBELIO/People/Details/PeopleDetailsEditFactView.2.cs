using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELBELIO.UI.Common;
using VELBELIO.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared;
using VELBELIO.Data;

namespace VELBELIO.People.Details
{
	[ToolboxItem(false), SmartPart()]
	public class PeopleDetailsEditFactView :
        UserControl, IPeopleDetailsEditFactView
	{
        private bool _isTimeline = false;
        public bool IsTimelineInView
        {
            get { return _isTimeline; }
            set { _isTimeline = value; }
        }

        private IFact _fact;
        private Point _posOfCombo;
        private Point _posOfPrimary;
        private Rectangle _boundsOfPrimary;
        private bool _isUnionFact;
        private bool _masterSpouseComboEnabled = true;
        private Point _posOfNoteTab;
        private ActiveFactTabView _activeFactTabView = ActiveFactTabView.None;
        internal ActiveFactTabView ActiveFactTabView
        {
            get { return _activeFactTabView; }
        }

        private TabButton _activeTab;

        private const int WM_KEYDOWN = 0x100;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator seperator1;
        private System.Windows.Forms.Label lblTabs;
        private VELBELIO.UI.Common.Panel3D tabContentPanel;
        private VELBELIO.UI.Common.TabButton tabSources;
        private VELBELIO.UI.Common.TabButton tabMedia;
        private VELBELIO.UI.Common.TabButton tabNote;
        private System.Windows.Forms.Panel tabsPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuFact;
        private System.Windows.Forms.ToolStripMenuItem menuFactPreferred;
        private System.Windows.Forms.ToolStripMenuItem menuFactPrivate;
        private System.Windows.Forms.ToolStripMenuItem menuFactEditAttributes;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuShowFactMedia;
        private System.Windows.Forms.ToolStripMenuItem menuShowFactNotes;
        private VELBELIO.UI.Common.MultiLineLabel dividerLine;
        private System.Windows.Forms.ToolStripMenuItem menuFactMoveFactData;
        private System.Windows.Forms.Panel panelPrimary;
        private System.Windows.Forms.ComboBox comboSpouse;
        private System.Windows.Forms.Label lblFactType;
        private System.Windows.Forms.Button btnFactOptions;
        private System.Windows.Forms.PictureBox picPreferred;
        private System.Windows.Forms.PictureBox picPrivate;
        private System.Windows.Forms.Panel panelAssertions;
        private System.Windows.Forms.ToolStripMenuItem mergeDuplicateFactsToolStripMenuItem;

		public PeopleDetailsEditFactView()
		{
			InitializeComponent();
            InitializeCode();
		}

		private PeopleDetailsEditViewPresenter _presenter;

		/// <summary>
		/// ObjectBuilder creates and injects a new presenter. The setter links it back to this view
		/// and opens on the Sources tab, which needs the presenter's sources view.
		/// </summary>
		[CreateNew()]
		public PeopleDetailsEditViewPresenter Presenter
		{
			set
			{
				_presenter = value;
				_presenter.View = this;
                DisplaySourcesView();

                // Fact editing is disabled when the presenter reports read-only data.
                if (_presenter.IsReadOnly())
                {
                    panelAssertions.Enabled = false;
                }
                else
                {
                    panelAssertions.Enabled = true;
                }
            }
			get
			{
				return _presenter;
			}
		}

		#region Form Init

		private void InitializeCode()
		{
            panelAssertions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            picPreferred.Image = GlobalResources.Checkmark;
            picPrivate.Image = GlobalResources.notes_lock_enabled;
            btnFactOptions.FlatAppearance.BorderColor = Settings.Default.ControlDarkColor;
            btnFactOptions.Image = GlobalResources.arrow_down;

            // These designer positions are captured before any layout changes and serve as
            // reference points for later shifts.
            _posOfCombo = comboSpouse.Location;
            _posOfPrimary = panelPrimary.Location;
            _posOfNoteTab = tabNote.Location;
            _boundsOfPrimary = panelPrimary.Bounds;
            ShowHideTabs();
            SetDisplayColors();
		}

        /// <summary>
        /// Colours and tab visibility are refreshed only for the settings flags that changed. Tab
        /// changes also force a relayout.
        /// </summary>
        void IPeopleDetailsEditFactView.PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            if ((info & ProgramSettingsInfoChanged.SettingsChanged.DisplayUpdated) == ProgramSettingsInfoChanged.SettingsChanged.DisplayUpdated)
            {
                SetDisplayColors();
            }
            if ((info & ProgramSettingsInfoChanged.SettingsChanged.ShowHideTabsUpdated) == ProgramSettingsInfoChanged.SettingsChanged.ShowHideTabsUpdated)
            {
                ShowHideTabs();
                // The tabs panel sits below the primary panel, so showing or hiding tabs forces a
                // full relayout.
                RepositionControls(true);
            }
        }

        public void PrivatizeControl(bool privatize)
        {
            if (privatize)
            {
                panelAssertions.Enabled = false;
            }
            else
            {
                panelAssertions.Enabled = true;
            }
        }

        private void SetDisplayColors()
        {
            BackColor = Settings.Default.ControlLightColor;
            dividerLine.BackColor = Settings.Default.GrayTextColor;
        }

        private void ShowHideTabs()
        {
            tabMedia.Visible = Settings.Default.DisplayFactMedia;
            tabNote.Visible = Settings.Default.DisplayFactNotes;

            // If the active tab has just been hidden, the view falls back to Sources.
            if ((_activeFactTabView == ActiveFactTabView.Media && !Settings.Default.DisplayFactMedia) ||
                (_activeFactTabView == ActiveFactTabView.Note && !Settings.Default.DisplayFactNotes))
            {
                DisplaySourcesView();
            }
            // Move the Note button if needed
            if (Settings.Default.DisplayFactNotes && Settings.Default.DisplayFactMedia == false)
            {
                if (tabNote.Location.X == _posOfNoteTab.X)
                {
                    tabNote.Location = tabMedia.Location;
                }
            }
            else if (Settings.Default.DisplayFactNotes && Settings.Default.DisplayFactMedia)
            {
                if (tabNote.Location.X != _posOfNoteTab.X)
                {
                    tabNote.Location = _posOfNoteTab;
                }
            }
        }

        bool IPeopleDetailsEditFactView.AllowFactDataOptions
        {
            set { menuFactMoveFactData.Visible = value; }
        }

        #endregion

        void IPeopleDetailsEditFactView.ShowHideFactDisplays()
        {
            ShowHideTabs();
            ((IPeopleDetailsEditFactView)this).DisplaySelectedFact(_fact, false);
            RepositionControls(true);
        }

        void IPeopleDetailsEditFactView.WarnDeletePreferredAssertion()
        {
            MessageBox.Show(string.Format(GlobalStrings.DeletingPreferredAssertionWarning, _fact.Type.ToString()), GlobalStrings.Warning);
        }

        void IPeopleDetailsEditFactView.RefreshAssertionsList()
        {
            ((IPeopleDetailsEditFactView)this).DisplaySelectedFact(_fact, false);
        }

        void IPeopleDetailsEditFactView.SpouseComboEnabled(bool enabled)
        {
            _masterSpouseComboEnabled = enabled;
        }

        private void ClearPrimaryControls()
        {
            // Only one editor is ever added to the primary panel, so disposing the first child
            // releases it before the collection is emptied.
            if (panelPrimary.Controls.Count > 0)
            {
                panelPrimary.Controls[0].Dispose();
            }
            panelPrimary.Controls.Clear();
        }

        void IPeopleDetailsEditFactView.GlobalRefresh(EventArgs e)
        {
            // A media-changed refresh is ignored unless the media tab is showing. Every other
            // refresh reloads the fact from the presenter and redraws it.
            if (e is Shared.EventArgs<RefreshType> && ((Shared.EventArgs<RefreshType>)e).Data == RefreshType.MediaChanged && _activeFactTabView != ActiveFactTabView.Media)
                return;
            _fact = _presenter.Fact;
            ((IPeopleDetailsEditFactView)this).DisplaySelectedFact(_fact, false);
            ShowHideTabs();
        }

        void IPeopleDetailsEditFactView.DisplaySelectedFact(IFact fact, bool showFocus)
        {
            // The fact is reloaded through the presenter before anything is shown, so the view and
            // the presenter work on the same instance.
            _fact = _presenter.ReloadFact(fact);

            ClearDisplayFields();

            _presenter.Fact = _fact;

            // A missing fact or fact type clears the view and hides all fact controls. While the
            // timeline is in view, any fact type without the Timeline flag is treated the same
            // way.
            if (_fact == null || _fact.Type == null || (IsTimelineInView &&  (_fact.Type.Info & FactTypeInfo.Timeline) != FactTypeInfo.Timeline))
            {
                _fact = null;
                _presenter.Fact = null;
                lblFactType.Text = "";
                ClearPrimaryControls();
                if (_presenter.SourcesView != null && _presenter.SourcesView.SourcesView != null)
                {
                    _presenter.SourcesView.SourcesView.AllowNewCitations = false;
                }
                tabsPanel.Visible = false;
                picPrivate.Visible = false;
                picPreferred.Visible = false;
                btnFactOptions.Visible = false;
                DisplaySpouseList(false);
                return;
            }

            // A hidden tabs panel means the previous call cleared the view, so the controls hidden
            // there are shown again here.
            if (!tabsPanel.Visible)
            {
                if (_presenter.SourcesView != null && _presenter.SourcesView.SourcesView != null)
                {
                    _presenter.SourcesView.SourcesView.AllowNewCitations = true;
                }
                tabsPanel.Visible = true;
                picPrivate.Visible = true;
                picPreferred.Visible = true;
                btnFactOptions.Visible = true;
            }

            if ((_fact.Type.Info & FactTypeInfo.IsUnionFact) == FactTypeInfo.IsUnionFact)
            {
                _isUnionFact = true;
            }
            else
            {
                _isUnionFact = false;
            }
            
            DisplaySpouseList(_isUnionFact && _masterSpouseComboEnabled);
            lblFactType.Text = string.Format("{0}:", _fact.Type.ToString());
            // The private marker never shows for the sex fact, which matches the context menu
            // keeping "private" disabled for it.
            picPrivate.Visible = (_fact.Type.ID != FactTypeID.SEX) && _fact.IsPrivate;
            bool hasPrefer = _presenter.IsPreferredFact();
            picPreferred.Visible = hasPrefer;
            RepositionFactButtons();

            UserControl ctrl = null;

            bool basicInfo = ((_fact.Type.Info & FactTypeInfo.Date) == FactTypeInfo.Date);
            bool place = ((_fact.Type.Info & FactTypeInfo.Place) == FactTypeInfo.Place);
            bool attributePlace = ((_fact.Type.Info & FactTypeInfo.IsPlace) == FactTypeInfo.IsPlace);
            bool hasPresenter = false;

            // The order of these tests decides which editor is used. Name, sex, gender identity
            // and adoption are matched by ID before the date, place and attribute flags are
            // checked. Anything left over gets the event editor.
            if (_fact.Type.ID == FactTypeID.NAME)
            {
                ctrl = new NameFactControl(_fact, _presenter);
			}
			else if (_fact.Type.ID == FactTypeID.SEX)
			{
				ctrl = new SexFactControl(_fact, _presenter);
			}
            else if (_fact.Type.ID == FactTypeID.GENDER_IDENTITY || _fact.Type.ID == FactTypeID.ADOPTION)
            {
                ctrl = new AttributeFactControl(_fact, _presenter);
                hasPresenter = true;
            }
            else if (basicInfo && place && !attributePlace)
            {
                ctrl = new DatePlaceFactControl(_fact, _presenter);
            }
            else if (attributePlace && !basicInfo && !place && _fact.Type.ID != FactTypeID.NAME && _fact.Type.ID != FactTypeID.SEX)
            {
                ctrl = new AttributeFactControl(_fact, _presenter);
			}
            else
            {
				ctrl = new EventFactControl(_fact, _presenter);
                ((EventFactControl)ctrl).DateErrorOccurred += new EventHandler<Shared.EventArgs<MyFamily.Shared.DateParseError>>(FactDateError);
			}

			ctrl.Width = panelPrimary.Width;
            ClearPrimaryControls();
            panelPrimary.Controls.Add(ctrl);
            ctrl.Location = new Point(0, 0);
            // Records the bounds before the height changes, so RepositionControls can measure how
            // far the editor grew or shrank.
            _boundsOfPrimary = panelPrimary.Bounds;
            panelPrimary.Height = ctrl.Height;
            if (showFocus)
            {
				// These branches must mirror the ones that built the editor. Otherwise the "as"
				// cast yields null when DisplayFocus is called.
				if (_fact.Type.ID == FactTypeID.NAME)
				{
					((ctrl as NameFactControl)).DisplayFocus();
				}
                else if (hasPresenter)
                {
                    ((ctrl as AttributeFactControl)).DisplayFocus();
                }
                else if (basicInfo && place && !attributePlace)
                {
                    ((ctrl as DatePlaceFactControl)).DisplayFocus();
                }
                else if (attributePlace && !basicInfo && !place && _fact.Type.ID != FactTypeID.NAME && _fact.Type.ID != FactTypeID.SEX)
                {
                    ((ctrl as AttributeFactControl)).DisplayFocus();
                }
                else
                {
                    ((ctrl as EventFactControl)).DisplayFocus();
                }
            }
            RepositionControls(false);
		}

        private void FactDateError(object sender, Shared.EventArgs<DateParseError> e)
        {
            _presenter.FactDateError(e.Data, sender as Control);
        }

        void IPeopleDetailsEditFactView.DisplayAutoRIN(IFactContainer factContainer)
        {
            ClearDisplayFields();

            _fact = null;
            _presenter.Fact = null;
            lblFactType.Text = "";
            ClearPrimaryControls();
            if (_presenter.SourcesView != null && _presenter.SourcesView.SourcesView != null)
            {
                _presenter.SourcesView.SourcesView.AllowNewCitations = false;
            }
            tabsPanel.Visible = false;
            picPrivate.Visible = false;
            picPreferred.Visible = false;
            btnFactOptions.Visible = false;

            IRelationship relationship = factContainer as IRelationship;
            string refNum = string.Empty;

            if (relationship != null)
            {
                _isUnionFact = true;
                refNum = relationship.GetAutoReferenceNumber();
            }
            else
            {
                IPerson person = factContainer as IPerson;
                _isUnionFact = false;
                // factContainer is expected to be either an IRelationship or an IPerson.
                refNum = person.GetAutoReferenceNumber();
            }

            // The editor is labelled with the adoption type for a relationship and the
            // gender-identity type for a person. The spouse combo is shown but disabled here.
            IFactType factType = _presenter.DBManager.FactTypes.Get(_isUnionFact ? FactTypeID.ADOPTION : FactTypeID.GENDER_IDENTITY);
            DisplaySpouseList(_isUnionFact && _masterSpouseComboEnabled, true);
            lblFactType.Text = string.Format("{0}:", factType.ToString());
            picPrivate.Visible = false;
            bool hasPrefer = false;
            picPreferred.Visible = hasPrefer;
            RepositionFactButtons();

            UserControl ctrl = new AutoRINControl(factContainer, factType, _presenter);
            ((AutoRINControl)ctrl).LoadAutoRIN(refNum);
            ctrl.Width = panelPrimary.Width;
            ClearPrimaryControls();
            panelPrimary.Controls.Add(ctrl);
            ctrl.Location = new Point(0, 0);
            _boundsOfPrimary = panelPrimary.Bounds;
            panelPrimary.Height = ctrl.Height;
            RepositionControls(false);
        }

        #region Tabs

        /// <summary>
        /// The tab buttons overlap, so all three are sent back and the active one is brought to the
        /// front in the pressed state.
        /// </summary>
        private void ActivateTab(TabButton activeTab)
        {
            _activeTab = activeTab;
            tabSources.SendToBack();
            tabMedia.SendToBack();
            tabNote.SendToBack();
            tabNote.State = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            tabMedia.State = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            tabSources.State = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            _activeTab.BringToFront();
            _activeTab.State = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
        }

        private void ActivateView(Control view, bool force)
        {
            // Unless forced, the same view is not removed and re-added. RepositionTabs forces it
            // so the view is resized to the panel's new size.
            if (!force && view != null && tabContentPanel.Controls.Count == 1 && tabContentPanel.Controls[0] == view)
                return;
            // Remove the old control.
            tabContentPanel.Controls.Clear();

            // Add the desired one.
			if (view != null)
            {
				tabContentPanel.Controls.Add(view);
				// The view is inset 3 pixels on each side, so it is 6 pixels narrower and shorter
				// than the content panel.
				view.Size = new Size(tabContentPanel.Width - 6, tabContentPanel.Height - 6);
				tabContentPanel.Controls[0].Location = new Point(3, 3);
                tabContentPanel.Controls[0].Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            }
        }

        public void DisplaySourcesView()
        {
            ActivateTab(tabSources);
            // The active tab sits one pixel higher (Top 10 against 11) so it joins the content
            // panel below it.
            tabSources.Top = 10;
            tabMedia.Top = 11;
            tabNote.Top = 11;
            ActivateView(_presenter.SourcesView, false);
            _activeFactTabView = ActiveFactTabView.Sources;
        }

        public void DisplayNoteView()
        {
            // If note display is turned off, the user is asked whether to turn it on. If they
            // decline, the active tab stays unchanged.
            if (!Settings.Default.DisplayFactNotes)
            {
                if (MessageBox.Show(GlobalStrings.TheNoteViewForFactsIsNotCurrentlyShowingDoYouWantToShowIt, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Settings.Default.DisplayFactNotes = true;
                    ShowHideTabs();
                }
            }

            if (Settings.Default.DisplayFactNotes)
            {
                ActivateTab(tabNote);
                tabSources.Top = 11;
                tabMedia.Top = 11;
                tabNote.Top = 10;
                ActivateView(_presenter.NoteView, false);
                _activeFactTabView = ActiveFactTabView.Note;
                _presenter.NoteView.DisplayNote(_fact, false);
            }
        }

        public void DisplayMediaView()
        {
            // If media display is turned off, the user is asked whether to turn it on. If they
            // decline, the active tab stays unchanged.
            if (!Settings.Default.DisplayFactMedia)
            {
                if (MessageBox.Show(GlobalStrings.TheMediaViewForFactsIsNotCurrentlyShowingDoYouWantToShowIt, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Settings.Default.DisplayFactMedia = true;
                    ShowHideTabs();
                }
            }

            if (Settings.Default.DisplayFactMedia)
            {
                ActivateTab(tabMedia);
                tabSources.Top = 11;
                tabMedia.Top = 10;
                tabNote.Top = 11;
                ActivateView(_presenter.MediaView, false);
                _activeFactTabView = ActiveFactTabView.Media;
                _presenter.MediaView.DisplayMedia(_fact);
            }

        }

        #endregion

        private void ClearDisplayFields()
        {
            lblFactType.Text = GlobalStrings.Assertions;
            comboSpouse.Items.Clear();
        }

        private void DisplaySpouseList(bool show)
        {
            DisplaySpouseList(show, false);
        }

        private void DisplaySpouseList(bool show, bool isAutoRIN)
        {
            if (show)
            {
                comboSpouse.Items.Clear();

                bool selectUnknownSpouse = true;
                if (_presenter.Person != null)
                {
                    IList<IRelationship> spouses = ((VelbelioPerson)_presenter.Person).GetSortedRelationships();
                    if (spouses != null && spouses.Count > 0)
                    {
                        IPerson selectedSpouse = _presenter.Spouse;
                        // index counts only the items actually added, so it matches the combo
                        // position even when a relationship has no partner other than this person.
                        int index = 0;

                        IPerson person;
                        foreach (IRelationship rel in spouses)
                        {
                            // find out which one is the spouse
                            // the relationship can be returned with the master as the primary or secondary
                            person = null;
                            // The person may be either side of the relationship, so the partner is
                            // whichever side has a different ID.
                            if (rel.Secondary != null && rel.Secondary.ID != _presenter.Person.ID)
                            {
                                person = rel.Secondary;
                            }
                            else if (rel.Primary != null && rel.Primary.ID != _presenter.Person.ID)
                            {
                                person = rel.Primary;
                            }

                            if (person != null)
                            {
                                comboSpouse.Items.Add(new SpouseItem(person, rel));
                                if (selectedSpouse != null && person.ID == selectedSpouse.ID)
                                {
                                    comboSpouse.SelectedIndex = index;
                                    selectUnknownSpouse = false;
                                }
                                index++;
                            }
                        }
                    }
                }

                // An "unknown spouse" entry is added and selected only when no listed spouse
                // matches the presenter's spouse.
                if (selectUnknownSpouse)
                {   // Unknown Spouse
                    comboSpouse.Items.Add( new SpouseItem(GlobalStrings.UnknownSpouseLabel, false) );
                    comboSpouse.SelectedIndex = comboSpouse.Items.Count - 1;
                }

                // Add new spouse combobox item
                comboSpouse.Items.Add(new SpouseItem(GlobalStrings.AddSpouseDropDown, true));

                // This falls back to the first entry if nothing has been selected yet.
                if (comboSpouse.SelectedIndex == -1)
                {
                    comboSpouse.SelectedIndex = 0;
                }
                comboSpouse.Visible = true;
                comboSpouse.Enabled = !isAutoRIN;
            }
            else
            {
                comboSpouse.Visible = false;
            }
        }

        private void RepositionFactButtons()
        {
            // The preferred marker sits just left of the private marker, or takes over its slot
            // when private is hidden. The fact-type label is then cut off where the preferred
            // marker starts.
            if (picPrivate.Visible)
            {
                picPreferred.Location = new Point(picPrivate.Location.X - picPreferred.Width, picPrivate.Location.Y);
            }
            else
            {
                picPreferred.Location = picPrivate.Location;
                picPreferred.BringToFront();
            }
            lblFactType.Width = picPreferred.Location.X - lblFactType.Location.X;
        }

        private void RepositionControls(bool force)
        {
            int shift = 0;
            bool showingSpouseList = true;
            // The spouse list's visibility is read from the layout itself: the primary panel sits
            // above its designer position only after it was shifted up for a hidden combo.
            if (panelPrimary.Location.Y < _posOfPrimary.Y)  // the combo isn't displaying
            {
                showingSpouseList = false;
            }

            if (_isUnionFact && !showingSpouseList && _masterSpouseComboEnabled)
            {   // move the primary control down for the spouse dropdown
                // Returns the primary panel to its designer position, which leaves room for the
                // spouse combo.
                shift = _posOfPrimary.Y - panelPrimary.Location.Y;
            }
            else if (((!_isUnionFact || !_masterSpouseComboEnabled) && showingSpouseList)
                    || (!_masterSpouseComboEnabled && showingSpouseList))
            {   // move the primary control up when the spouse dropdown isn't needed
                // Moves the primary panel up from its current spot by the gap between the combo
                // and the primary panel plus 7 pixels. With the combo at Y=30 and the primary
                // panel at Y=57, the shift is -(57 - 30 + 7) = -34.
                shift = -(_posOfPrimary.Y - _posOfCombo.Y + 7);
            }
            
            // A non-forced call with no shift and no change in editor height leaves the layout as
            // it is.
            if (!force && shift == 0 && panelPrimary.Height == _boundsOfPrimary.Height)
            {   // no need to do anything
                return;
            }

            panelPrimary.Location = new Point(panelPrimary.Location.X, panelPrimary.Location.Y + shift);
            // both up and down shifts are relative to the original shift, so must adjust to the current size
            shift += panelPrimary.Height - _boundsOfPrimary.Height;

            Control ctrl;
            for (int i = 0; i < panelAssertions.Controls.Count; i++)
            {
                ctrl = panelAssertions.Controls[i];
                // Only controls below the primary panel move. The spouse combo is skipped by name
                // so it keeps its fixed slot above the panel.
                if (ctrl.Location.Y > panelPrimary.Location.Y && ctrl.Name != comboSpouse.Name)
                {
                    ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y + shift);
                }
            }

            RepositionTabs();
        }

        private void ShowFactMenu(object sender, EventArgs e)
        {
            // The menu is placed right-aligned with the options button and just below it.
            Point pt = new Point(btnFactOptions.Width - contextMenuFact.Width, btnFactOptions.Height);
            contextMenuFact.Show(btnFactOptions, pt);
        }

        private void RepositionTabs()
        {
            tabsPanel.Location = new Point(tabsPanel.Location.X, panelPrimary.Location.Y + panelPrimary.Height);
            tabsPanel.Height = Height - tabsPanel.Location.Y;
            if (tabContentPanel.Controls.Count > 0)
            {
                Control ctrl = tabContentPanel.Controls[0];
                ActivateView(ctrl, true);
            }
        }

        private void chkPreferred_Click(object sender, EventArgs e)
        {
            // Marking a fact preferred cannot be undone here; the menu item is also disabled once
            // the fact is preferred.
            if (_fact != null)
            {   // don't allow un-preferring
                if (!_presenter.IsPreferredFact())
                {
                    _presenter.SetFactPreferred();
                }
                picPreferred.Visible = true;
            }
            RepositionFactButtons();
        }

        private void chkPrivate_Click(object sender, EventArgs e)
        {
            // With CheckOnClick set, Checked already holds the new value when Click fires. Nothing
            // changes unless it differs from the fact's current privacy.
            if (_fact != null && _fact.IsPrivate != menuFactPrivate.Checked)
            {
                picPrivate.Visible = menuFactPrivate.Checked;
                _presenter.SetFactPrivate(menuFactPrivate.Checked);
                RepositionFactButtons();
            }
        }

        private void comboSpouse_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SpouseItem item = comboSpouse.SelectedItem as SpouseItem;

            if (item != null)
            {
                if (item._person != null)
                {
                    _presenter.MoveSharedFact(item._relationship);
                }
                else if (item._isAddSpouse)
                {
                    _presenter.ShowAddSpouseDialog(this.ParentForm);
                }
            }
        }

        #region Notifications from Tabs

        private void tabSources_Click(object sender, EventArgs e)
        {
            DisplaySourcesView();
        }

        private void tabNote_Click(object sender, EventArgs e)
        {
            DisplayNoteView();
        }

        private void tabMedia_Click(object sender, EventArgs e)
        {
            DisplayMediaView();
        }

        private void picPreferred_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(picPreferred, string.Format(GlobalStrings.FactIsPreferredToolTip, _fact.Type.ToString(), _presenter.Person.Name.ToString()));
            }
        }

        private void picPrivate_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(picPrivate, string.Format(GlobalStrings.FactIsPrivateToolTip, _fact.Type.ToString()));
            }
        }

        private void tabSources_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(tabSources, string.Format(GlobalStrings.TabSourcesToolTip, _fact.Type.ToString()));
            }
        }

        private void tabMedia_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(tabMedia, string.Format(GlobalStrings.TabMediaToolTip, _fact.Type.ToString(), ""));
            }
        }

        private void tabNote_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(tabNote, string.Format(GlobalStrings.TabNotesToolTip, _fact.Type.ToString()));
            }
        }

        #endregion

        #region Fact Context Menu

        private void menuShowFactMedia_Click(object sender, EventArgs e)
        {
            // This toggles the setting and then shows the media tab if it is now on. The presenter
            // is told as well, so other views can update their tabs.
            Settings.Default.DisplayFactMedia = !Settings.Default.DisplayFactMedia;
            ShowHideTabs();
            if (Settings.Default.DisplayFactMedia)
            {
                DisplayMediaView();
            }
            _presenter.ShowHideMediaNotesTabs();
        }

        private void menuShowFactNotes_Click(object sender, EventArgs e)
        {
            // This toggles the setting and then shows the note tab if it is now on. The presenter
            // is told as well, so other views can update their tabs.
            Settings.Default.DisplayFactNotes = !Settings.Default.DisplayFactNotes;
            ShowHideTabs();
            if (Settings.Default.DisplayFactNotes)
            {
                DisplayNoteView();
            }
            _presenter.ShowHideMediaNotesTabs();
        }

        private void menuFactEditAttributes_Click(object sender, EventArgs e)
        {
            _presenter.EditFactAttributes();
        }

        void IPeopleDetailsEditFactView.ReceiveFocus()
        {
            if (panelPrimary.Controls.Count > 0)
                panelPrimary.Controls[0].SelectNextControl(panelPrimary.Controls[0], true, true, true, true);
        }

		#endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    // Ctrl + Shift + Page Up keys
                    case Keys.PageUp | Keys.Control | Keys.Shift:
                        // Ctrl+Shift+PageUp and Ctrl+Shift+PageDown cycle through the tabs in
                        // opposite directions, skipping any tab that is hidden.
                        switch (_activeFactTabView)
                        {
                            case ActiveFactTabView.Sources: 
                                if (tabNote.Visible)
                                    tabNote_Click(tabNote, EventArgs.Empty);
                                else if (tabMedia.Visible)
                                    tabMedia_Click(tabMedia, EventArgs.Empty);
                                break;
                            case ActiveFactTabView.Media: tabSources_Click(tabSources, EventArgs.Empty); break;
                            case ActiveFactTabView.Note:
                                if (tabMedia.Visible)
                                    tabMedia_Click(tabMedia, EventArgs.Empty);
                                else
                                    tabSources_Click(tabSources, EventArgs.Empty);
                                break;
                        }
                         break;

                    // Ctrl + Home keys
                    case Keys.Home | Keys.Control:
                        // With no tab active, Ctrl+Home falls through to normal key-message
                        // handling instead of moving focus to the tabs.
                        if (_activeFactTabView == ActiveFactTabView.None)
                        {
                            return base.ProcessKeyMessage(ref msg);
                        }
                        tabsPanel.Focus();
                        return base.ProcessCmdKey(ref msg, keyData);

                    // Ctrl + Shift + Page Down keys
                    case Keys.PageDown | Keys.Control | Keys.Shift:
                        switch (_activeFactTabView)
                        {
                            case ActiveFactTabView.Sources: 
                                if (tabMedia.Visible)
                                    tabMedia_Click(tabMedia, EventArgs.Empty);
                                else if (tabNote.Visible)
                                    tabNote_Click(tabNote, EventArgs.Empty);
                                break;
                            case ActiveFactTabView.Media:
                                if (tabNote.Visible)
                                    tabNote_Click(tabNote, EventArgs.Empty);
                                else
                                    tabSources_Click(tabSources, EventArgs.Empty);
                                break;
                            case ActiveFactTabView.Note: tabSources_Click(tabSources, EventArgs.Empty); break;
                        }
                        break;

                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
		}

        private void contextMenuFact_Opening(object sender, CancelEventArgs e)
        {
            btnFactOptions.Focus();

            // With no fact selected, the menu is not opened at all.
            if (_fact == null)
            {
                e.Cancel = true;
            }
            else
            {
                // Moving fact data and editing attributes are disabled for name, sex, gender
                // identity and adoption facts.
                if (_fact.Type.ID == FactTypeID.NAME || _fact.Type.ID == FactTypeID.SEX || _fact.Type.ID == FactTypeID.GENDER_IDENTITY || _fact.Type.ID == FactTypeID.ADOPTION)
                {
                    menuFactMoveFactData.Enabled = false;
                    menuFactEditAttributes.Enabled = false;
                }
                else
                {
                    menuFactMoveFactData.Enabled = true;
                    menuFactEditAttributes.Enabled = true;
                }

                if (_fact.Type.ID == FactTypeID.SEX)
                {
                    menuFactPrivate.Checked = false;
                    menuFactPrivate.Enabled = false;
                }
                else
                {
                    menuFactPrivate.Checked = _fact.IsPrivate;
                    menuFactPrivate.Enabled = true;
                }

                bool isPreferred = _presenter.IsPreferredFact();
                menuFactPreferred.Checked = isPreferred;
                // Preferred can only be turned on, never off, from the menu.
                menuFactPreferred.Enabled = !isPreferred;

                menuShowFactNotes.Checked = Settings.Default.DisplayFactNotes;
                menuShowFactMedia.Checked = Settings.Default.DisplayFactMedia;
                mergeDuplicateFactsToolStripMenuItem.Enabled = _presenter.MergeDuplicateFactsEnabled;
            }

        }

        private void menuFactMoveFactData_Click(object sender, EventArgs e)
        {
            _presenter.MoveFactData();
        }

        private void panelPrimary_SizeChanged(object sender, EventArgs e)
        {
            // This keeps the hosted editor as wide as the primary panel when the panel is resized.
            if (panelPrimary.Controls.Count > 0 && panelPrimary.Controls[0].Width != panelPrimary.Width)
            {
                foreach (Control ctrl in panelPrimary.Controls)
                {
                    ctrl.Width = panelPrimary.Width;
                }
            }
        }

        private void mergeDuplicateFactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.MergeDuplicateFacts();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                {
                    // The view owns its injected presenter and disposes it along with itself.
                    _presenter.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsEditFactView));
            this.seperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFact = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuFactPreferred = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFactPrivate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFactEditAttributes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFactMoveFactData = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeDuplicateFactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuShowFactMedia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowFactNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTabs = new System.Windows.Forms.Label();
            this.tabsPanel = new System.Windows.Forms.Panel();
            this.tabContentPanel = new VELBELIO.UI.Common.Panel3D();
            this.tabSources = new VELBELIO.UI.Common.TabButton();
            this.tabMedia = new VELBELIO.UI.Common.TabButton();
            this.tabNote = new VELBELIO.UI.Common.TabButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dividerLine = new VELBELIO.UI.Common.MultiLineLabel();
            this.panelPrimary = new System.Windows.Forms.Panel();
            this.comboSpouse = new System.Windows.Forms.ComboBox();
            this.lblFactType = new System.Windows.Forms.Label();
            this.btnFactOptions = new System.Windows.Forms.Button();
            this.picPreferred = new System.Windows.Forms.PictureBox();
            this.picPrivate = new System.Windows.Forms.PictureBox();
            this.panelAssertions = new System.Windows.Forms.Panel();
            this.contextMenuFact.SuspendLayout();
            this.tabsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreferred)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrivate)).BeginInit();
            this.panelAssertions.SuspendLayout();
            this.SuspendLayout();
            // 
            // seperator1
            // 
            resources.ApplyResources(this.seperator1, "seperator1");
            this.seperator1.Name = "seperator1";
            // 
            // contextMenuFact
            // 
            resources.ApplyResources(this.contextMenuFact, "contextMenuFact");
            this.contextMenuFact.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFactPreferred,
            this.menuFactPrivate,
            this.menuFactEditAttributes,
            this.menuFactMoveFactData,
            this.mergeDuplicateFactsToolStripMenuItem,
            this.toolStripSeparator1,
            this.menuShowFactMedia,
            this.menuShowFactNotes});
            this.contextMenuFact.Name = "contextMenuFact";
            this.toolTip1.SetToolTip(this.contextMenuFact, resources.GetString("contextMenuFact.ToolTip"));
            this.contextMenuFact.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFact_Opening);
            // 
            // menuFactPreferred
            // 
            resources.ApplyResources(this.menuFactPreferred, "menuFactPreferred");
            this.menuFactPreferred.CheckOnClick = true;
            this.menuFactPreferred.Name = "menuFactPreferred";
            this.menuFactPreferred.Click += new System.EventHandler(this.chkPreferred_Click);
            // 
            // menuFactPrivate
            // 
            resources.ApplyResources(this.menuFactPrivate, "menuFactPrivate");
            this.menuFactPrivate.CheckOnClick = true;
            this.menuFactPrivate.Name = "menuFactPrivate";
            this.menuFactPrivate.Click += new System.EventHandler(this.chkPrivate_Click);
            // 
            // menuFactEditAttributes
            // 
            resources.ApplyResources(this.menuFactEditAttributes, "menuFactEditAttributes");
            this.menuFactEditAttributes.Name = "menuFactEditAttributes";
            this.menuFactEditAttributes.Click += new System.EventHandler(this.menuFactEditAttributes_Click);
            // 
            // menuFactMoveFactData
            // 
            resources.ApplyResources(this.menuFactMoveFactData, "menuFactMoveFactData");
            this.menuFactMoveFactData.Name = "menuFactMoveFactData";
            this.menuFactMoveFactData.Click += new System.EventHandler(this.menuFactMoveFactData_Click);
            // 
            // mergeDuplicateFactsToolStripMenuItem
            // 
            resources.ApplyResources(this.mergeDuplicateFactsToolStripMenuItem, "mergeDuplicateFactsToolStripMenuItem");
            this.mergeDuplicateFactsToolStripMenuItem.Name = "mergeDuplicateFactsToolStripMenuItem";
            this.mergeDuplicateFactsToolStripMenuItem.Click += new System.EventHandler(this.mergeDuplicateFactsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // menuShowFactMedia
            // 
            resources.ApplyResources(this.menuShowFactMedia, "menuShowFactMedia");
            this.menuShowFactMedia.Name = "menuShowFactMedia";
            this.menuShowFactMedia.Click += new System.EventHandler(this.menuShowFactMedia_Click);
            // 
            // menuShowFactNotes
            // 
            resources.ApplyResources(this.menuShowFactNotes, "menuShowFactNotes");
            this.menuShowFactNotes.Name = "menuShowFactNotes";
            this.menuShowFactNotes.Click += new System.EventHandler(this.menuShowFactNotes_Click);
            // 
            // lblTabs
            // 
            resources.ApplyResources(this.lblTabs, "lblTabs");
            this.lblTabs.Name = "lblTabs";
            this.toolTip1.SetToolTip(this.lblTabs, resources.GetString("lblTabs.ToolTip"));
            // 
            // tabsPanel
            // 
            resources.ApplyResources(this.tabsPanel, "tabsPanel");
            this.tabsPanel.Controls.Add(this.tabContentPanel);
            this.tabsPanel.Controls.Add(this.tabSources);
            this.tabsPanel.Controls.Add(this.tabMedia);
            this.tabsPanel.Controls.Add(this.tabNote);
            this.tabsPanel.Controls.Add(this.lblTabs);
            this.tabsPanel.Name = "tabsPanel";
            this.toolTip1.SetToolTip(this.tabsPanel, resources.GetString("tabsPanel.ToolTip"));
            // 
            // tabContentPanel
            // 
            resources.ApplyResources(this.tabContentPanel, "tabContentPanel");
            this.tabContentPanel.BackColor = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.Draw3D = false;
            this.tabContentPanel.GradientBegin = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.GradientEnd = System.Drawing.Color.FromArgb(204, 220, 238);
            this.tabContentPanel.Name = "tabContentPanel";
            this.toolTip1.SetToolTip(this.tabContentPanel, resources.GetString("tabContentPanel.ToolTip"));
            // 
            // tabSources
            // 
            resources.ApplyResources(this.tabSources, "tabSources");
            this.tabSources.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabSources.Name = "tabSources";
            this.toolTip1.SetToolTip(this.tabSources, resources.GetString("tabSources.ToolTip"));
            this.tabSources.UseVisualStyleBackColor = false;
            this.tabSources.Click += new System.EventHandler(this.tabSources_Click);
            this.tabSources.MouseHover += new System.EventHandler(this.tabSources_MouseHover);
            // 
            // tabMedia
            // 
            resources.ApplyResources(this.tabMedia, "tabMedia");
            this.tabMedia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabMedia.Name = "tabMedia";
            this.toolTip1.SetToolTip(this.tabMedia, resources.GetString("tabMedia.ToolTip"));
            this.tabMedia.UseVisualStyleBackColor = false;
            this.tabMedia.Click += new System.EventHandler(this.tabMedia_Click);
            this.tabMedia.MouseHover += new System.EventHandler(this.tabMedia_MouseHover);
            // 
            // tabNote
            // 
            resources.ApplyResources(this.tabNote, "tabNote");
            this.tabNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabNote.Name = "tabNote";
            this.toolTip1.SetToolTip(this.tabNote, resources.GetString("tabNote.ToolTip"));
            this.tabNote.UseVisualStyleBackColor = false;
            this.tabNote.Click += new System.EventHandler(this.tabNote_Click);
            this.tabNote.MouseHover += new System.EventHandler(this.tabNote_MouseHover);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
            // 
            // dividerLine
            // 
            resources.ApplyResources(this.dividerLine, "dividerLine");
            this.dividerLine.BackColor = System.Drawing.Color.Black;
            this.dividerLine.Name = "dividerLine";
            this.dividerLine.TabStop = false;
            this.toolTip1.SetToolTip(this.dividerLine, resources.GetString("dividerLine.ToolTip"));
            // 
            // panelPrimary
            // 
            resources.ApplyResources(this.panelPrimary, "panelPrimary");
            this.panelPrimary.MinimumSize = new System.Drawing.Size(170, 27);
            this.panelPrimary.Name = "panelPrimary";
            this.toolTip1.SetToolTip(this.panelPrimary, resources.GetString("panelPrimary.ToolTip"));
            this.panelPrimary.SizeChanged += new System.EventHandler(this.panelPrimary_SizeChanged);
            // 
            // comboSpouse
            // 
            resources.ApplyResources(this.comboSpouse, "comboSpouse");
            this.comboSpouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSpouse.FormattingEnabled = true;
            this.comboSpouse.Name = "comboSpouse";
            this.comboSpouse.TabStop = false;
            this.toolTip1.SetToolTip(this.comboSpouse, resources.GetString("comboSpouse.ToolTip"));
            this.comboSpouse.SelectionChangeCommitted += new System.EventHandler(this.comboSpouse_SelectionChangeCommitted);
            // 
            // lblFactType
            // 
            resources.ApplyResources(this.lblFactType, "lblFactType");
            this.lblFactType.AutoEllipsis = true;
            this.lblFactType.Name = "lblFactType";
            this.toolTip1.SetToolTip(this.lblFactType, resources.GetString("lblFactType.ToolTip"));
            // 
            // btnFactOptions
            // 
            resources.ApplyResources(this.btnFactOptions, "btnFactOptions");
            this.btnFactOptions.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnFactOptions.Name = "btnFactOptions";
            this.btnFactOptions.TabStop = false;
            this.toolTip1.SetToolTip(this.btnFactOptions, resources.GetString("btnFactOptions.ToolTip"));
            this.btnFactOptions.UseVisualStyleBackColor = true;
            this.btnFactOptions.Click += new System.EventHandler(this.ShowFactMenu);
            // 
            // picPreferred
            // 
            resources.ApplyResources(this.picPreferred, "picPreferred");
            this.picPreferred.Name = "picPreferred";
            this.picPreferred.TabStop = false;
            this.toolTip1.SetToolTip(this.picPreferred, resources.GetString("picPreferred.ToolTip"));
            this.picPreferred.MouseHover += new System.EventHandler(this.picPreferred_MouseHover);
            // 
            // picPrivate
            // 
            resources.ApplyResources(this.picPrivate, "picPrivate");
            this.picPrivate.Name = "picPrivate";
            this.picPrivate.TabStop = false;
            this.toolTip1.SetToolTip(this.picPrivate, resources.GetString("picPrivate.ToolTip"));
            this.picPrivate.MouseHover += new System.EventHandler(this.picPrivate_MouseHover);
            // 
            // panelAssertions
            // 
            resources.ApplyResources(this.panelAssertions, "panelAssertions");
            this.panelAssertions.ContextMenuStrip = this.contextMenuFact;
            this.panelAssertions.Controls.Add(this.picPrivate);
            this.panelAssertions.Controls.Add(this.picPreferred);
            this.panelAssertions.Controls.Add(this.btnFactOptions);
            this.panelAssertions.Controls.Add(this.lblFactType);
            this.panelAssertions.Controls.Add(this.comboSpouse);
            this.panelAssertions.Controls.Add(this.panelPrimary);
            this.panelAssertions.Name = "panelAssertions";
            this.panelAssertions.TabStop = true;
            this.toolTip1.SetToolTip(this.panelAssertions, resources.GetString("panelAssertions.ToolTip"));
            // 
            // PeopleDetailsEditFactView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dividerLine);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.panelAssertions);
            this.DoubleBuffered = true;
            this.Name = "PeopleDetailsEditFactView";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuFact.ResumeLayout(false);
            this.tabsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrivate)).EndInit();
            this.panelAssertions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
