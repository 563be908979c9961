/*
 * A Windows Forms user control that edits one fact of a person or relationship, working with a
 * PeopleDetailsEditViewPresenter assigned through the Presenter property. DisplaySelectedFact asks
 * the presenter to reload the fact and picks an editor control from the fact's type ID and
 * behavior flags. It puts that editor in panelPrimary, and RepositionControls and RepositionTabs
 * then shift the spouse combo row, the controls below and the tab strip to fit. Three tab buttons
 * swap the content panel between the presenter's sources, note and media views, and their
 * visibility follows Settings.Default. The context menu, hover tooltips and key shortcuts act
 * through the same presenter and the shared _fact field, so the presenter must be set before any
 * display method runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using FamilyTreeMerge.ReM;
using VELBELIO.Data;
using VELBELIO.People.Data.Import;
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using VELBELIO.UI.Extra;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Details
{
    [ToolboxItem(false)]
    [SmartPart]
    public class PeopleDetailsEditFactView : UserControl, IPeopleDetailsEditFactView
    {
        /// <summary>
        /// Built lazily in display order Sources, Media, Note; ShowHideTabs lays the visible ones
        /// out left to right in this order and the count update resizes them against each other.
        /// </summary>
        List<TabButton> _tabButtonsList;
        /// <summary>
        /// The Win32 key-down message; ProcessCmdKey handles its tab shortcuts only for this
        /// message.
        /// </summary>
        private const Int32 WM_KEYDOWN = 0X100;

        /// <summary>
        /// First used from InitializeCode, which runs after InitializeComponent has created the
        /// three tab buttons, so the list never holds nulls.
        /// </summary>
        List<TabButton> TabButtonsList
        {
            get
            {
                return _tabButtonsList ?? (_tabButtonsList = new List<TabButton> { tabSources, tabMedia, tabNote });
            }
        }

        bool _isTimeline;
        /// <summary>
        /// When true, DisplaySelectedFact shows only facts whose type has the Date behavior and
        /// blanks the view for any other.
        /// </summary>
        public bool IsTimelineInView
        {
            get { return _isTimeline; }
            set { _isTimeline = value; }
        }

        /// <summary>
        /// Stays None until DisplaySourcesView first runs from the Presenter setter; ShowHideTabs
        /// and the key shortcuts read it to know which tab content is showing.
        /// </summary>
        ActiveFactTabView _activeFactTabView = ActiveFactTabView.None;
        internal ActiveFactTabView ActiveFactTabView => _activeFactTabView;

        IFact _fact;
        /// <summary>
        /// Designer positions captured in InitializeCode; RepositionControls compares the live
        /// panelPrimary position with _posOfPrimary to tell whether the panel has been moved up
        /// over the spouse combo row.
        /// </summary>
        Point _posOfCombo, _posOfPrimary;
        /// <summary>
        /// Recorded right after a new editor is added and before the panel takes the editor's
        /// height, so RepositionControls can shift lower controls by the height difference.
        /// </summary>
        Rectangle _boundsOfPrimary;
        /// <summary>
        /// Set from the Union behavior flag, or from whether an auto-RIN container is a
        /// relationship; it decides whether the spouse combo row is shown or collapsed.
        /// </summary>
        bool _isUnionFact;
        Point _posOfNoteTab;
        private TabButton _activeTab;
        /// <summary>
        /// When false, the spouse combo stays hidden and its row collapsed even for union facts.
        /// </summary>
        bool _masterSpouseComboEnabled = true;

        #region Constructor

        /// <summary>
        /// The designer layout must exist before InitializeCode captures its positions.
        /// </summary>
        public PeopleDetailsEditFactView()
        {
            InitializeComponent();
            InitializeCode();
        }

        /// <summary>
        /// Note and citation counts come straight from the fact and are 0 when there is no fact or
        /// it is not that kind of container. The media count is awaited from the presenter. Any
        /// exception during the await or resize is swallowed, so the media count and the tab sizes
        /// keep their old values. Callers do not wait for this to finish.
        /// </summary>
        public async void UpdateTabTitlesAsync()
        {
            tabNote.Count = (_fact as INoteContainer)?.Notes?.Count ?? 0;
            tabSources.Count = (_fact as ICitationContainer)?.Citations?.Count ?? 0;
            try
            {
                tabMedia.Count = await _presenter.GetFactMediaCountAsync(_fact);
                // Sizes are updated only after all three counts are set, since each tab is sized
                // against the whole list.
                foreach (var tabButton in TabButtonsList)
                {
                    tabButton.UpdateTabSize(TabButtonsList);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
            }
        }

        PeopleDetailsEditViewPresenter _presenter;

        /// <summary>
        /// The ObjectBuilder CreateNew attribute has a new presenter built and assigned here. The
        /// setter links the presenter back to this view, opens the sources tab, starts the count
        /// update and enables editing unless the presenter is read-only.
        /// </summary>
        [CreateNew]
        public PeopleDetailsEditViewPresenter Presenter
        {
            get { return _presenter; }
            set
            {
                _presenter = value;
                // View must be linked first because DisplaySourcesView reads
                // _presenter.SourcesView.
                _presenter.View = this;
                DisplaySourcesView();
                UpdateTabTitlesAsync();
                // A read-only presenter disables the whole assertions panel: header, spouse combo
                // and editor.
                if (_presenter.IsReadOnly())
                {
                    panelAssertions.Enabled = false;
                }
                else
                {
                    panelAssertions.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The designed positions and bounds must be read before ShowHideTabs or any relayout moves
        /// controls, because RepositionControls measures every later shift from them.
        /// </summary>
        void InitializeCode()
        {
            panelAssertions.BorderStyle = BorderStyle.None;
            picPreferred.Image = GlobalResources.Checkmark;
            picPrivate.Image = GlobalResources.notes_lock_enabled;
            btnFactOptions.FlatAppearance.BorderColor = Settings.Default.ControlDarkColor;
            btnFactOptions.Image = GlobalResources.arrow_down;
            _posOfCombo = comboSpouse.Location;
            _posOfPrimary = panelPrimary.Location;
            _posOfNoteTab = tabNote.Location;
            _boundsOfPrimary = panelPrimary.Bounds;
            ShowHideTabs();
            SetDisplayColors();
        }

        /// <summary>
        /// The settings value is a flag set, so both branches can run. Display changes only
        /// repaint; fact setting changes reapply tab visibility and force a full relayout.
        /// </summary>
        void IPeopleDetailsEditFactView.PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            if ((info & ProgramSettingsInfoChanged.SettingsChanged.DisplaySettings) != 0)
            {
                SetDisplayColors();
            }
            if ((info & ProgramSettingsInfoChanged.SettingsChanged.FactSettings) != 0)
            {
                ShowHideTabs();
                RepositionControls(true);
            }
        }

        /// <summary>
        /// Uses the same switch as the read-only check in the Presenter setter, so either caller
        /// can re-enable the panel.
        /// </summary>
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

        void SetDisplayColors()
        {
            BackColor = Settings.Default.ControlLightColor;
            dividerLine.BackColor = Settings.Default.GrayTextColor;
        }

        /// <summary>
        /// Shows or hides the media and note tabs from settings, then packs the visible tabs.
        /// Example: Sources at X=0 and width 80, Media hidden, Note visible. At i=0 Sources sets
        /// pos 0 and width 80 and Media is skipped. At i=1 the hidden Media keeps those values, so
        /// Note lands at 0+80-1=79. The -1 overlaps neighboring tab borders, and Sources itself
        /// never moves.
        /// </summary>
        void ShowHideTabs()
        {
            tabMedia.Visible = Settings.Default.DisplayFactMedia;
            tabNote.Visible = Settings.Default.DisplayFactNotes;

            // If the tab being shown was just hidden, fall back to sources. While the state is
            // still None, as during construction before a presenter exists, this is skipped.
            if ((_activeFactTabView == ActiveFactTabView.Media && !Settings.Default.DisplayFactMedia) || (_activeFactTabView == ActiveFactTabView.Note && !Settings.Default.DisplayFactNotes))
            {
                DisplaySourcesView();
            }

            // refresh tab positions
            var posOfActiveTab = new Point();
            var widthOfActiveTab = 0;
            for (var i = 0; i < TabButtonsList.Count - 1; i++)
            {
                var activeTab = TabButtonsList[i];
                var nextTab = TabButtonsList[i + 1];
                if (activeTab.Visible)
                {
                    posOfActiveTab = activeTab.Location;
                    widthOfActiveTab = activeTab.Width;
                }
                if (nextTab.Visible)
                {
                    nextTab.Location = new Point(posOfActiveTab.X + widthOfActiveTab - 1, nextTab.Location.Y);
                    posOfActiveTab = nextTab.Location;
                    widthOfActiveTab = nextTab.Width;
                }
            }
        }

        /// <summary>
        /// Shows or hides the move-fact-data menu item; contextMenuFact_Opening separately decides
        /// whether it is enabled.
        /// </summary>
        bool IPeopleDetailsEditFactView.AllowFactDataOptions
        {
            set { menuFactMoveFactData.Visible = value; }
        }
        #endregion

        #region View Interface Members
        /// <summary>
        /// Rebuilds the editor for the current fact after the tab settings change, then forces the
        /// relayout even if no height changed.
        /// </summary>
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

        /// <summary>
        /// Only stores the flag; it takes effect at the next DisplaySelectedFact, DisplayAutoRIN or
        /// RepositionControls.
        /// </summary>
        void IPeopleDetailsEditFactView.SpouseComboEnabled(bool enabled)
        {
            _masterSpouseComboEnabled = enabled;
        }

        void ClearPrimaryControls()
        {
            // Every child is disposed: the fact editor and, for a record-id fact, the unmatch button.
            for (int i = panelPrimary.Controls.Count - 1; i >= 0; i--)
            {
                // Walking from the end keeps the indexes valid if disposing a child takes it out
                // of the collection.
                panelPrimary.Controls[i].Dispose();
            }
            // Detaches anything left, so the panel is empty before a new editor is added.
            panelPrimary.Controls.Clear();
        }

        void IPeopleDetailsEditFactView.GlobalRefresh(EventArgs e)
        {
            if (e is VELBELIO.Shared.EventArgs<RefreshType> && (e as VELBELIO.Shared.EventArgs<RefreshType>).Data == RefreshType.Notes && _activeFactTabView != Details.ActiveFactTabView.Media)
            {
                //DateError is called then the facts Edit View is disposed via FactDateErrorEvent
                //The edit view remains alive but it tries to refresh the fact notes with the event args.
                //We were seeing an unhandled exception when tabbing through the fact rows.
                return;
            }

            // Any other refresh takes the presenter's current fact, rebuilds the editor and
            // reapplies tab visibility.
            _fact = _presenter.Fact;
            ((IPeopleDetailsEditFactView)this).DisplaySelectedFact(_fact, false);
            ShowHideTabs();
        }

        /// <summary>
        /// Reloads the fact through the presenter, then either blanks the view or builds a new
        /// editor. The type ID is checked first: Name, Sex and the two record identifiers have
        /// their own editors. After that the behavior flags decide: Date and Place without Value
        /// gives a date-place editor, Value alone gives an attribute editor, and Value and Date
        /// without Place gives a date-text editor. Anything else, such as Date alone, Place alone
        /// or all three flags, gets an event editor.
        /// </summary>
        void IPeopleDetailsEditFactView.DisplaySelectedFact(IFact fact, bool showFocus)
        {
            // The reloaded fact, not the argument, is what is shown and given to the presenter; a
            // null result falls into the blank state below.
            _fact = _presenter.ReloadFact(fact);
            ClearDisplayFields();
            _presenter.Fact = _fact;
            // && binds tighter than ||, so this reads: no fact or type, or timeline mode with a
            // fact type that has no Date behavior.
            if (_fact?.Type == null || IsTimelineInView && (_fact.Type.Info & FactTypeBehaviors.Date) != FactTypeBehaviors.Date)
            {
                // The blank state hides tabs, icons, options button and spouse combo, and stops
                // new citations being added to the sources view.
                _fact = null;
                _presenter.Fact = null;
                lblFactType.Text = "";
                ClearPrimaryControls();
                if (_presenter.SourcesView?.SourcesView != null)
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
            // Restores what a previous blank state or record-ID display hid.
            if (!tabsPanel.Visible)
            {
                if (_presenter.SourcesView?.SourcesView != null)
                {
                    _presenter.SourcesView.SourcesView.AllowNewCitations = true;
                }
                tabsPanel.Visible = true;
                picPrivate.Visible = true;
                picPreferred.Visible = true;
                btnFactOptions.Visible = true;
            }
            if ((_fact.Type.Info & FactTypeBehaviors.Union) == FactTypeBehaviors.Union) { _isUnionFact = true; } else { _isUnionFact = false; }
            DisplaySpouseList(_isUnionFact && _masterSpouseComboEnabled);
            lblFactType.Text = string.Format("{0}:", _fact.Type.ToString());
            // Sex never shows the private icon even if its flag is set, matching the menu, which
            // disables Private for Sex.
            picPrivate.Visible = _fact.Type.ID != FactTypeID.Sex && _fact.IsPrivate;
            var isPreferred = _presenter.IsPreferredFact();
            picPreferred.Visible = isPreferred;
            // Runs after both icons have their visibility, since the preferred icon is placed
            // relative to the private one.
            RepositionFactButtons();
            UserControl newControl = null;
            var isDate = (_fact.Type.Info & FactTypeBehaviors.Date) == FactTypeBehaviors.Date;
            var isPlace = (_fact.Type.Info & FactTypeBehaviors.Place) == FactTypeBehaviors.Place;
            var isValue = (_fact.Type.Info & FactTypeBehaviors.Value) == FactTypeBehaviors.Value;
            var isAttributeControl = false;
            if (_fact.Type.ID == FactTypeID.Name)
            {
                newControl = new NameFactControl(_fact, _presenter);
            }
            else if (_fact.Type.ID == FactTypeID.Sex)
            {
                newControl = new SexFactControl(_fact, _presenter);
            }
            else if (_fact.Type.ID == FactTypeID.AutomatedRecordIdentifier || _fact.Type.ID == FactTypeID.AutomatedRecordIdentifierUnion)
            {
                newControl = new AttributeFactControl(_fact, _presenter);
                isAttributeControl = true;
            }
            else if (isDate & isPlace && !isValue)
            {
                newControl = new DatePlaceFactControl(_fact, _presenter);
            }
            else if (isValue && !(isDate || isPlace) && _fact.Type.ID != FactTypeID.Name && _fact.Type.ID != FactTypeID.Sex)
            {
                newControl = new AttributeFactControl(_fact, _presenter);
            }
            else if (isValue && isDate && !isPlace)
            {
                newControl = new DateTextFactControl(_fact, _presenter);
                (newControl as DateTextFactControl).DateErrorOccurred += FactDateError;
            }
            else
            {
                newControl = new EventFactControl(_fact, _presenter);
                (newControl as EventFactControl).DateErrorOccurred += FactDateError;
            }
            // Width is set before adding; after that, panelPrimary_SizeChanged keeps it equal to
            // the panel's width.
            newControl.Width = panelPrimary.Width;
            // ClearPrimaryControls disposes what the panel holds, so the new editor is added
            // only after the old one is gone.
            ClearPrimaryControls();
            panelPrimary.Controls.Add(newControl);
            newControl.Location = new Point(0, 0);
            // Taken while the panel still has the previous editor's height, so RepositionControls
            // sees the change once the height is set below.
            _boundsOfPrimary = panelPrimary.Bounds;

            //Display the 'Unmatch' button for a FamilySearchRecordID type fact
            if (_fact?.Type?.ID == FactTypeID.FamilySearchRecordId)
            {
                // This helper sets the panel height itself to leave room for the unmatch button.
                CreateFamilySearchIdEditor(panelPrimary, newControl);
            }
            else
            {
                panelPrimary.Height = newControl.Height;
            }
            if (showFocus)
            {
                // The chain repeats the editor choice. Sex and date-text editors reach the last
                // branch, where the ?. cast makes the call happen only if the editor is an
                // EventFactControl.
                if (_fact.Type.ID == FactTypeID.Name)
                {
                    (newControl as NameFactControl)?.DisplayFocus();
                }
                else if (isAttributeControl)
                {
                    (newControl as AttributeFactControl)?.DisplayFocus();
                }
                else if (isDate & isPlace && !isValue)
                {
                    (newControl as DatePlaceFactControl)?.DisplayFocus();
                }
                else if (isValue && !(isDate || isPlace) && _fact.Type.ID != FactTypeID.Name && _fact.Type.ID != FactTypeID.Sex)
                {
                    (newControl as AttributeFactControl)?.DisplayFocus();
                }
                else
                {
                    (newControl as EventFactControl)?.DisplayFocus();
                }
            }
            // Not forced: it returns early when the panel has neither moved nor changed height.
            RepositionControls(false);
        }

        /// <summary>
        /// Turns the display into a read-only record-ID view: tabs hidden, options button kept,
        /// spouse combo hidden, and the editor made read-only when it is an attribute editor. An
        /// Unmatch button goes under the editor at the right. Example: an editor 40 high and a
        /// button 23 high give a panel height of 40+23+6=69, with the button at Y=39 and X = panel
        /// width - 85 - 3.
        /// </summary>
        private void CreateFamilySearchIdEditor(Panel holder, UserControl factEditControl)
        {
            //Clear sources, note and media
            if (_presenter.SourcesView?.SourcesView != null)
            {
                _presenter.SourcesView.SourcesView.AllowNewCitations = false;
            }
            
            tabsPanel.Visible = false;
            btnFactOptions.Visible = true;
            DisplaySpouseList(false);

            var factControl = factEditControl as AttributeFactControl;
            if (factControl != null)
            {
                factControl.IsReadOnly = true;
            }

            // Display the 'Unmatch' button for a FamilySearchRecordID type fact
            var unmatchButton = new Button
            {
                Anchor = AnchorStyles.Right | AnchorStyles.Top,
                Width = 85,
                Text = GlobalStrings.Unmatch,
                UseVisualStyleBackColor = true
            };
            unmatchButton.Location = new Point(holder.Width - unmatchButton.Width - 3, factEditControl.Height - 1);
            var toolTip = new ToolTip();
            toolTip.SetToolTip(unmatchButton, GlobalStrings.RemoveLinkToFamilySearchPerson);
            // The next ClearPrimaryControls disposes the button, and this disposes its tooltip
            // along with it.
            unmatchButton.Disposed += (sender, e) => toolTip.Dispose();
            holder.Controls.Add(unmatchButton);
            holder.Height = factEditControl.Height + unmatchButton.Height + 6;
            unmatchButton.Click += OnClickUnmatchButton;
        }

        /// <summary>
        /// Delete the current id.
        /// </summary>
        private void OnClickUnmatchButton(object sender, EventArgs e)
        {
            _presenter.UnmatchPersonFs();
        }

        /// <summary>
        /// Hands the parse error and the editor that raised it to the presenter; the control is
        /// null when the sender is not a Control.
        /// </summary>
        void FactDateError(object sender, VELBELIO.Shared.EventArgs<DateParseError> e)
        {
            _presenter.FactDateError(e.Data, sender as Control);
        }

        /// <summary>
        /// Populate the view with automated RIN info
        /// </summary>
        /// <remarks>Don't add new fields to this method.  Base display logic on the IFactContainer
        /// passed into the method rather than a IFact item</remarks>
        void IPeopleDetailsEditFactView.DisplayAutoRIN(IFactContainer factContainer)
        {
            // Starts from the same blank state as a missing fact, then builds an AutoRINControl
            // for the container itself.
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

            var value = string.Empty;
            // A relationship gets the union identifier type and its own auto number. A person gets
            // the plain type. Any other container keeps the empty value and the _isUnionFact left
            // from the previous display.
            var rel = factContainer as IRelationship;
            if (rel != null)
            {
                _isUnionFact = true;
                value = rel.GetAutoReferenceNumber();
            }
            else
            {
                var person = factContainer as IPerson;
                if (person != null)
                {
                    _isUnionFact = false;
                    value = person.GetAutoReferenceNumber();
                }
            }

            var type = _presenter.DBManager.FactTypes.Get(_isUnionFact ? FactTypeID.AutomatedRecordIdentifierUnion : FactTypeID.AutomatedRecordIdentifier);
            // The spouse combo is listed but disabled (isAutoRIN), so the auto number cannot be
            // moved to another spouse.
            DisplaySpouseList(_isUnionFact && _masterSpouseComboEnabled, true);
            lblFactType.Text = string.Format("{0}:", type.ToString());
            picPrivate.Visible = false;
            picPreferred.Visible = false;
            RepositionFactButtons();
            var newControl = new AutoRINControl(factContainer, type, _presenter);
            newControl.LoadAutoRIN(value);
            newControl.Width = panelPrimary.Width;
            // Cleared again right before the add so the panel holds only the new control.
            ClearPrimaryControls();
            panelPrimary.Controls.Add(newControl);
            newControl.Location = new Point(0, 0);
            _boundsOfPrimary = panelPrimary.Bounds;
            panelPrimary.Height = newControl.Height;
            RepositionControls(false);
        }
        #endregion

        #region Tabs
        /// <summary>
        /// Every tab goes to the back and the Normal state, then the chosen one comes to the front
        /// and is Pressed. This way only one tab looks pressed, and its overlapping edges draw on
        /// top.
        /// </summary>
        void ActivateTab(TabButton activeTab)
        {
            _activeTab = activeTab;
            tabSources.SendToBack();
            tabMedia.SendToBack();
            tabNote.SendToBack();
            tabNote.State = PushButtonState.Normal;
            tabMedia.State = PushButtonState.Normal;
            tabSources.State = PushButtonState.Normal;
            _activeTab.BringToFront();
            _activeTab.State = PushButtonState.Pressed;
        }

        /// <summary>
        /// Skips the swap when the same view is already the only child, unless forced. Example: a
        /// 300x200 content panel holds the view at (3,3) sized 294x194, anchored on all sides. A
        /// null view leaves the panel empty. Clear only detaches the previous view without
        /// disposing it, so the presenter's views can be shown again.
        /// </summary>
        void ActivateView(Control view, bool force)
        {
            if (!force && view != null && tabContentPanel.Controls.Count == 1 && tabContentPanel.Controls[0] == view)
                return;
            tabContentPanel.Controls.Clear();
            if (view != null)
            {
                tabContentPanel.Controls.Add(view);
                view.Size = new Size(tabContentPanel.Width - 6, tabContentPanel.Height - 6);
                tabContentPanel.Controls[0].Location = new Point(3, 3);
                tabContentPanel.Controls[0].Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left;
            }
        }

        public void DisplaySourcesView()
        {
            ActivateTab(tabSources);
            // The active tab sits one pixel higher (Top 10) than the others (Top 11); the note and
            // media methods follow the same pattern.
            tabSources.Top = 10;
            tabMedia.Top = 11;
            tabNote.Top = 11;

            ActivateView(_presenter.SourcesView, false);

            _activeFactTabView = ActiveFactTabView.Sources;
        }

        /// <summary>
        /// If notes are turned off, the user is asked. Yes turns the setting on and shows the tab;
        /// No leaves the current view as it is, because the second check below then fails.
        /// </summary>
        public void DisplayNoteView()
        {
            if (!Settings.Default.DisplayFactNotes)
            {
                DialogResult result = MessageBox.Show(GlobalStrings.TheNoteViewForFactsIsNotCurrentlyShowingDoYouWantToShowIt, "", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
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

                // The note is loaded only after the view is placed in the content panel.
                _presenter.NoteView.DisplayNote(_fact, false);
            }
        }

        public void DisplayMediaView()
        {
            // Same ask-then-recheck flow as DisplayNoteView, for the media setting.
            if (!Settings.Default.DisplayFactMedia)
            {
                DialogResult result = MessageBox.Show(GlobalStrings.TheMediaViewForFactsIsNotCurrentlyShowingDoYouWantToShowIt, "", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes) { Settings.Default.DisplayFactMedia = true; ShowHideTabs(); }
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

        #region Display Fields
        void ClearDisplayFields()
        {
            // The label shows a placeholder until the caller sets the fact type text.
            lblFactType.Text = GlobalStrings.Assertions;
            comboSpouse.Items.Clear();
        }

        void DisplaySpouseList(bool show)
        {
            DisplaySpouseList(show, false);
        }

        /// <summary>
        /// Lists each other partner from the person's sorted relationships, then one final
        /// add-spouse entry. Examples: two partners with the second matching the presenter's spouse
        /// gives [A, B, Add] with index 1. No match gives [A, B, Unknown, Add] with index 2. No
        /// person gives [Unknown, Add] with index 0.
        /// </summary>
        void DisplaySpouseList(bool show, bool isAutoRIN)
        {
            if (show)
            {
                comboSpouse.Items.Clear();
                var addUnknown = true;
                if (_presenter.Person != null)
                {
                    var people = (_presenter.Person as VelbelioPerson).GetSortedRelationships();
                    if (people != null && people.Count > 0)
                    {
                        var selectedSpouse = _presenter.Spouse;
                        var indexCounter = 0;
                        foreach (IRelationship spouse in people)
                        {
                            IPerson displayPerson = null;
                            // The partner is whichever side is not the current person. A
                            // relationship with no such side is skipped and does not advance
                            // indexCounter, so the counter stays equal to the combo positions.
                            if (spouse.Secondary != null && spouse.Secondary.ID != _presenter.Person.ID)
                            {
                                displayPerson = spouse.Secondary;
                            }
                            else if (spouse.Primary != null && spouse.Primary.ID != _presenter.Person.ID)
                            {
                                displayPerson = spouse.Primary;
                            }
                            if (displayPerson != null)
                            {
                                comboSpouse.Items.Add(new SpouseItem(displayPerson, spouse));
                                if (selectedSpouse != null && displayPerson.ID == selectedSpouse.ID)
                                {
                                    comboSpouse.SelectedIndex = indexCounter;
                                    addUnknown = false;
                                }
                                indexCounter++;
                            }
                        }
                    }
                }
                if (addUnknown)
                {
                    comboSpouse.Items.Add(new SpouseItem(GlobalStrings.UnknownSpouseLabel, false));
                    comboSpouse.SelectedIndex = comboSpouse.Items.Count - 1;
                }
                comboSpouse.Items.Add(new SpouseItem(GlobalStrings.AddSpouseDropDown, true));
                if (comboSpouse.SelectedIndex == -1)
                {
                    comboSpouse.SelectedIndex = 0;
                }
                comboSpouse.Visible = true;
                // Auto-RIN displays show the combo disabled.
                comboSpouse.Enabled = !isAutoRIN;
            }
            else
            {
                comboSpouse.Visible = false;
            }
        }

        /// <summary>
        /// Example: private icon at X=300 and preferred icon 16 wide puts preferred at X=284, and a
        /// label starting at X=10 gets width 274. With no private icon, preferred takes its spot
        /// and is brought to the front.
        /// </summary>
        void RepositionFactButtons()
        {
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

        /// <summary>
        /// Moves the editor panel up over the spouse combo row or back down, then shifts lower
        /// controls by that move plus the editor height change. Example: with designed primary Y 60
        /// and combo Y 30, a non-union fact with the panel in place gives -(60-30+7) = -37. If the
        /// panel then grows from a recorded 50 to 80, the shift becomes -37+30 = -7, so controls
        /// below rise by 7.
        /// </summary>
        void RepositionControls(bool force)
        {
            var updateHeight = 0;
            bool isPanelDockedToTop = true;
            // Being above its designed Y means an earlier call already moved the panel up over the
            // combo row.
            if (panelPrimary.Location.Y < _posOfPrimary.Y)
            {
                isPanelDockedToTop = false;
            }
            // A union fact with the spouse combo allowed needs the row back, so the panel moves
            // down to its designed Y.
            if (_isUnionFact && !isPanelDockedToTop && _masterSpouseComboEnabled)
            {
                updateHeight = _posOfPrimary.Y - panelPrimary.Location.Y;
            }
            else if ((!_isUnionFact && isPanelDockedToTop) || (!_masterSpouseComboEnabled && isPanelDockedToTop))
            {
                updateHeight = -(_posOfPrimary.Y - _posOfCombo.Y + 7);
            }
            // Forced calls always continue, so the tab strip is refitted even when no shift is
            // needed.
            if (!force && updateHeight == 0 && panelPrimary.Height == _boundsOfPrimary.Height)
                return;
            panelPrimary.Location = new Point(panelPrimary.Location.X, panelPrimary.Location.Y + updateHeight);
            updateHeight += panelPrimary.Height - _boundsOfPrimary.Height;
            for (int i = 0; i < panelAssertions.Controls.Count; i++)
            {
                var ctl = panelAssertions.Controls[i];
                // Only controls below the panel's new top move. The combo is excluded because its
                // spot is fixed; it is either shown there or covered.
                if (ctl.Location.Y > panelPrimary.Location.Y && ctl.Name != comboSpouse.Name)
                {
                    ctl.Location = new Point(ctl.Location.X, ctl.Location.Y + updateHeight);
                }
            }
            RepositionTabs();
        }

        /// <summary>
        /// Opens the menu just under the options button, with the menu's right edge level with the
        /// button's right edge.
        /// </summary>
        void ShowFactMenu(object sender, EventArgs e)
        {
            var pos = new Point(btnFactOptions.Width - contextMenuFact.Width, btnFactOptions.Height);
            contextMenuFact.Show(btnFactOptions, pos);
        }

        #endregion

        #region Events

        /// <summary>
        /// Puts the tab strip at the bottom of the editor panel and stretches it to the bottom of
        /// this control. Then it re-runs ActivateView with force so the current view takes the
        /// content panel's new size.
        /// </summary>
        void RepositionTabs()
        {
            tabsPanel.Location = new Point(tabsPanel.Location.X, panelPrimary.Location.Y + panelPrimary.Height);
            tabsPanel.Height = Height - tabsPanel.Location.Y;
            if (tabContentPanel.Controls.Count > 0)
            {
                var ctl = tabContentPanel.Controls[0];
                ActivateView(ctl, true);
            }
        }

        /// <summary>
        /// Only sets the fact as preferred; no path here clears it, and the menu item is disabled
        /// while the fact is already preferred.
        /// </summary>
        void chkPreferred_Click(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                if (!_presenter.IsPreferredFact())
                {
                    _presenter.SetFactPreferred();
                }
                picPreferred.Visible = true;
            }
            RepositionFactButtons();
        }

        /// <summary>
        /// With CheckOnClick set, Checked already holds the new value when this runs; nothing
        /// changes unless it differs from the fact's current flag.
        /// </summary>
        void chkPrivate_Click(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                if (_fact.IsPrivate != menuFactPrivate.Checked)
                {
                    picPrivate.Visible = menuFactPrivate.Checked;
                    _presenter.SetFactPrivate(menuFactPrivate.Checked);
                    RepositionFactButtons();
                }
            }
        }

        /// <summary>
        /// A real spouse moves the shared fact to that relationship, and the add-spouse entry opens
        /// the add dialog. The unknown-spouse entry has neither, so choosing it does nothing.
        /// </summary>
        void comboSpouse_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var spouseSel = comboSpouse.SelectedItem as SpouseItem;
            if (spouseSel != null)
            {
                if (spouseSel._person != null)
                {
                    _presenter.MoveSharedFact(spouseSel._relationship);
                }
                else
                {
                    if (spouseSel._isAddSpouse)
                    {
                        _presenter.ShowAddSpouseDialog(ParentForm);
                    }
                }
            }
        }

        void tabSources_Click(object sender, EventArgs e)
        {
            DisplaySourcesView();
        }

        void tabNote_Click(object sender, EventArgs e)
        {
            DisplayNoteView();
        }

        void tabMedia_Click(object sender, EventArgs e)
        {
            DisplayMediaView();
        }

        /// <summary>
        /// Tooltips are filled in on hover from the current fact's type; with no fact, any earlier
        /// tip stays.
        /// </summary>
        void picPreferred_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(picPreferred, string.Format(GlobalStrings.FactIsPreferredToolTip, _fact.Type.ToString(), _presenter.Person.Name.ToString()));
            }
        }

        void picPrivate_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(picPrivate, string.Format(GlobalStrings.FactIsPrivateToolTip, _fact.Type.ToString()));
            }
        }

        void tabSources_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(tabSources, string.Format(GlobalStrings.TabSourcesToolTip, _fact.Type.ToString()));
            }
        }

        void tabMedia_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                // The media tooltip's second format argument is passed as an empty string.
                toolTip1.SetToolTip(tabMedia, string.Format(GlobalStrings.TabMediaToolTip, _fact.Type.ToString(), ""));
            }
        }

        void tabNote_MouseHover(object sender, EventArgs e)
        {
            if (_fact != null)
            {
                toolTip1.SetToolTip(tabNote, string.Format(GlobalStrings.TabNotesToolTip, _fact.Type.ToString()));
            }
        }

        void menuShowFactMedia_Click(object sender, EventArgs e)
        {
            // After the toggle, ShowHideTabs returns to sources if the media tab was showing and
            // is now hidden; turning it on also opens the media tab.
            Settings.Default.DisplayFactMedia = !Settings.Default.DisplayFactMedia;
            ShowHideTabs();
            if (Settings.Default.DisplayFactMedia)
            {
                DisplayMediaView();
            }
            _presenter.ShowHideMediaNotesTabs();
        }

        void menuShowFactNotes_Click(object sender, EventArgs e)
        {
            // Same toggle flow as media, for notes.
            Settings.Default.DisplayFactNotes = !Settings.Default.DisplayFactNotes;
            ShowHideTabs();
            if (Settings.Default.DisplayFactNotes)
            {
                DisplayNoteView();
            }
            _presenter.ShowHideMediaNotesTabs();
        }

        void menuFactEditAttributes_Click(object sender, EventArgs e)
        {
            _presenter.EditFactAttributes();
        }

        /// <summary>
        /// Selects the first tab-stop control inside the editor, searching forward into nested
        /// children and wrapping.
        /// </summary>
        void IPeopleDetailsEditFactView.ReceiveFocus()
        {
            if (panelPrimary.Controls.Count > 0)
            {
                panelPrimary.Controls[0].SelectNextControl(panelPrimary.Controls[0], true, true, true, true);
            }
        }

        /// <summary>
        /// Ctrl+Shift+PageUp cycles Sources to Note to Media to Sources, and Ctrl+Shift+PageDown
        /// cycles the other way. Both skip hidden tabs and do nothing while the state is None.
        /// Handled switches still fall through to the base handling at the end. Ctrl+Home focuses
        /// the tab strip unless the note view is active, where the message goes to
        /// ProcessKeyMessage instead.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case (Keys.Control | Keys.Shift | Keys.PageUp):
                        {
                            switch (_activeFactTabView)
                            {
                                case ActiveFactTabView.Sources:
                                    if (tabNote.Visible)
                                    {
                                        tabNote_Click(tabNote, EventArgs.Empty);
                                    }
                                    else if (tabMedia.Visible)
                                    {
                                        tabMedia_Click(tabMedia, EventArgs.Empty);
                                    }
                                    break;
                                case ActiveFactTabView.Media:
                                    tabSources_Click(tabSources, EventArgs.Empty);
                                    break;
                                case ActiveFactTabView.Note:
                                    if (tabMedia.Visible)
                                    {
                                        tabMedia_Click(tabMedia, EventArgs.Empty);
                                    }
                                    else
                                    {
                                        tabSources_Click(tabSources, EventArgs.Empty);
                                    }
                                    break;
                            }
                            break;
                        }
                    case (Keys.Control | Keys.Home):
                        {
                            if (_activeFactTabView != ActiveFactTabView.Note)
                            {
                                tabsPanel.Focus();
                            }
                            else
                            {
                                return base.ProcessKeyMessage(ref msg);
                            }
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                    case (Keys.Control | Keys.Shift | Keys.PageDown):
                        {
                            switch (_activeFactTabView)
                            {
                                case ActiveFactTabView.Sources:
                                    if (tabMedia.Visible)
                                    {
                                        tabMedia_Click(tabMedia, EventArgs.Empty);
                                    }
                                    else if (tabNote.Visible)
                                    {
                                        tabNote_Click(tabNote, EventArgs.Empty);
                                    }
                                    break;
                                case ActiveFactTabView.Media:
                                    if (tabNote.Visible)
                                    {
                                        tabNote_Click(tabNote, EventArgs.Empty);
                                    }
                                    else
                                    {
                                        tabSources_Click(tabSources, EventArgs.Empty);
                                    }
                                    break;
                                case ActiveFactTabView.Note:
                                    tabSources_Click(tabSources, EventArgs.Empty);
                                    break;
                            }
                            break;
                        }
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Cancels when there is no fact. Otherwise, Name, Sex and record-ID facts cannot move data
        /// or edit attributes, and Sex cannot be made private. FamilySearch IDs cannot toggle the
        /// media and note tabs. Preferred is checked and disabled once set, and the show items
        /// mirror the current settings.
        /// </summary>
        private void contextMenuFact_Opening(object sender, CancelEventArgs e)
        {
            btnFactOptions.Focus();
            if (_fact == null)
            {
                e.Cancel = true;
                return;
            }

            if (_fact.Type.ID == FactTypeID.Name || _fact.Type.ID == FactTypeID.Sex || _fact.Type.ID == FactTypeID.AutomatedRecordIdentifier || _fact.Type.ID == FactTypeID.FamilySearchRecordId || _fact.Type.ID == FactTypeID.AutomatedRecordIdentifierUnion)
            {
                menuFactMoveFactData.Enabled = false;
                menuFactEditAttributes.Enabled = false;
            }
            else
            {
                menuFactMoveFactData.Enabled = true;
                menuFactEditAttributes.Enabled = true;
            }
            //Don't allow sex to be private
            if (_fact.Type.ID == FactTypeID.Sex)
            {
                menuFactPrivate.Checked = false;
                menuFactPrivate.Enabled = false;
            }
            else
            {
                menuFactPrivate.Checked = _fact.IsPrivate;
                menuFactPrivate.Enabled = true;
            }
            //Make FS media/notes behavior consistent
            if (_fact.Type.ID == FactTypeID.FamilySearchRecordId)
            {
                menuShowFactMedia.Enabled = menuShowFactNotes.Enabled = false;
            }
            else
            {
                menuShowFactMedia.Enabled = menuShowFactNotes.Enabled = true;
            }
            var isPreferred = _presenter.IsPreferredFact();
            menuFactPreferred.Checked = isPreferred;
            menuFactPreferred.Enabled = !isPreferred;
            menuShowFactNotes.Checked = Settings.Default.DisplayFactNotes;
            menuShowFactMedia.Checked = Settings.Default.DisplayFactMedia;
            mergeDuplicateFactsToolStripMenuItem.Enabled = _presenter.MergeDuplicateFactsEnabled;
        }

        void menuFactMoveFactData_Click(object sender, EventArgs e)
        {
            _presenter.MoveFactData();
        }

        /// <summary>
        /// Widens every non-button child to the panel's width, so the anchored Unmatch button keeps
        /// its 85-pixel width.
        /// </summary>
        private void panelPrimary_SizeChanged(object sender, EventArgs e)
        {
            // controls resize logic (fact edit control and facttabs are resized along with panelPrimary)
            if (panelPrimary.Controls.Count > 0 && panelPrimary.Controls[0].Width != panelPrimary.Width)
            {
                foreach (Control ctrl in panelPrimary.Controls)
                {
                    if (!(ctrl is Button))
                    {
                        ctrl.Width = panelPrimary.Width;
                    }
                }
            }
        }

        private void mergeDuplicateFactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.MergeDuplicateFacts();
        }
        #endregion

        #region Clean up

        /// <summary>
        /// Disposes the presenter this view was given and the designer components, which hold
        /// contextMenuFact and toolTip1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null) { _presenter.Dispose(); }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated Code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Resources set the designed positions and sizes that InitializeCode records right after
        /// this runs.
        /// </summary>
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
            this.tabSources = new VELBELIO.UI.Common.TabButtonWithCount();
            this.tabMedia = new VELBELIO.UI.Common.TabButtonWithCount();
            this.tabNote = new VELBELIO.UI.Common.TabButtonWithCount();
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
            this.seperator1.Name = "seperator1";
            resources.ApplyResources(this.seperator1, "seperator1");
            // 
            // contextMenuFact
            // 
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
            resources.ApplyResources(this.contextMenuFact, "contextMenuFact");
            this.contextMenuFact.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFact_Opening);
            // 
            // menuFactPreferred
            // 
            this.menuFactPreferred.CheckOnClick = true;
            this.menuFactPreferred.Name = "menuFactPreferred";
            resources.ApplyResources(this.menuFactPreferred, "menuFactPreferred");
            this.menuFactPreferred.Click += new System.EventHandler(this.chkPreferred_Click);
            // 
            // menuFactPrivate
            // 
            this.menuFactPrivate.CheckOnClick = true;
            this.menuFactPrivate.Name = "menuFactPrivate";
            resources.ApplyResources(this.menuFactPrivate, "menuFactPrivate");
            this.menuFactPrivate.Click += new System.EventHandler(this.chkPrivate_Click);
            // 
            // menuFactEditAttributes
            // 
            this.menuFactEditAttributes.Name = "menuFactEditAttributes";
            resources.ApplyResources(this.menuFactEditAttributes, "menuFactEditAttributes");
            this.menuFactEditAttributes.Click += new System.EventHandler(this.menuFactEditAttributes_Click);
            // 
            // menuFactMoveFactData
            // 
            this.menuFactMoveFactData.Name = "menuFactMoveFactData";
            resources.ApplyResources(this.menuFactMoveFactData, "menuFactMoveFactData");
            this.menuFactMoveFactData.Click += new System.EventHandler(this.menuFactMoveFactData_Click);
            // 
            // mergeDuplicateFactsToolStripMenuItem
            // 
            this.mergeDuplicateFactsToolStripMenuItem.Name = "mergeDuplicateFactsToolStripMenuItem";
            resources.ApplyResources(this.mergeDuplicateFactsToolStripMenuItem, "mergeDuplicateFactsToolStripMenuItem");
            this.mergeDuplicateFactsToolStripMenuItem.Click += new System.EventHandler(this.mergeDuplicateFactsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuShowFactMedia
            // 
            this.menuShowFactMedia.Name = "menuShowFactMedia";
            resources.ApplyResources(this.menuShowFactMedia, "menuShowFactMedia");
            this.menuShowFactMedia.Click += new System.EventHandler(this.menuShowFactMedia_Click);
            // 
            // menuShowFactNotes
            // 
            this.menuShowFactNotes.Name = "menuShowFactNotes";
            resources.ApplyResources(this.menuShowFactNotes, "menuShowFactNotes");
            this.menuShowFactNotes.Click += new System.EventHandler(this.menuShowFactNotes_Click);
            // 
            // lblTabs
            // 
            resources.ApplyResources(this.lblTabs, "lblTabs");
            this.lblTabs.Name = "lblTabs";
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
            // 
            // tabContentPanel
            // 
            resources.ApplyResources(this.tabContentPanel, "tabContentPanel");
            this.tabContentPanel.BackColor = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.Draw3D = false;
            this.tabContentPanel.GradientBegin = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.GradientEnd = System.Drawing.Color.FromArgb(204, 220, 238);
            this.tabContentPanel.Name = "tabContentPanel";
            // 
            // tabSources
            // 
            this.tabSources.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.tabSources, "tabSources");
            this.tabSources.Name = "tabSources";
            this.tabSources.UseVisualStyleBackColor = false;
            this.tabSources.Click += new System.EventHandler(this.tabSources_Click);
            this.tabSources.MouseHover += new System.EventHandler(this.tabSources_MouseHover);
            // 
            // tabMedia
            // 
            this.tabMedia.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.tabMedia, "tabMedia");
            this.tabMedia.Name = "tabMedia";
            this.tabMedia.UseVisualStyleBackColor = false;
            this.tabMedia.Click += new System.EventHandler(this.tabMedia_Click);
            this.tabMedia.MouseHover += new System.EventHandler(this.tabMedia_MouseHover);
            // 
            // tabNote
            // 
            this.tabNote.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.tabNote, "tabNote");
            this.tabNote.Name = "tabNote";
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
            // 
            // panelPrimary
            // 
            resources.ApplyResources(this.panelPrimary, "panelPrimary");
            this.panelPrimary.Name = "panelPrimary";
            this.panelPrimary.SizeChanged += new System.EventHandler(this.panelPrimary_SizeChanged);
            // 
            // comboSpouse
            // 
            resources.ApplyResources(this.comboSpouse, "comboSpouse");
            this.comboSpouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSpouse.FormattingEnabled = true;
            this.comboSpouse.Name = "comboSpouse";
            this.comboSpouse.TabStop = false;
            this.comboSpouse.SelectionChangeCommitted += new System.EventHandler(this.comboSpouse_SelectionChangeCommitted);
            // 
            // lblFactType
            // 
            resources.ApplyResources(this.lblFactType, "lblFactType");
            this.lblFactType.AutoEllipsis = true;
            this.lblFactType.Name = "lblFactType";
            // 
            // btnFactOptions
            // 
            resources.ApplyResources(this.btnFactOptions, "btnFactOptions");
            this.btnFactOptions.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnFactOptions.Name = "btnFactOptions";
            this.btnFactOptions.TabStop = false;
            this.btnFactOptions.UseVisualStyleBackColor = true;
            this.btnFactOptions.Click += new System.EventHandler(this.ShowFactMenu);
            // 
            // picPreferred
            // 
            resources.ApplyResources(this.picPreferred, "picPreferred");
            this.picPreferred.Name = "picPreferred";
            this.picPreferred.TabStop = false;
            this.picPreferred.MouseHover += new System.EventHandler(this.picPreferred_MouseHover);
            // 
            // picPrivate
            // 
            resources.ApplyResources(this.picPrivate, "picPrivate");
            this.picPrivate.Name = "picPrivate";
            this.picPrivate.TabStop = false;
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
            // 
            // PeopleDetailsEditFactView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dividerLine);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.panelAssertions);
            this.DoubleBuffered = true;
            this.Name = "PeopleDetailsEditFactView";
            resources.ApplyResources(this, "$this");
            this.contextMenuFact.ResumeLayout(false);
            this.tabsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrivate)).EndInit();
            this.panelAssertions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripSeparator seperator1;
        private System.Windows.Forms.Label lblTabs;
        private Panel3D tabContentPanel;
        /// <summary>
        /// Tab buttons that show a count; UpdateTabTitlesAsync sets the counts.
        /// </summary>
        private TabButtonWithCount tabSources;
        private TabButtonWithCount tabMedia;
        private TabButtonWithCount tabNote;
        /// <summary>
        /// Moved and resized by RepositionTabs so it always starts at the bottom of panelPrimary.
        /// </summary>
        private System.Windows.Forms.Panel tabsPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuFact;
        private System.Windows.Forms.ToolStripMenuItem menuFactPreferred;
        private System.Windows.Forms.ToolStripMenuItem menuFactPrivate;
        private System.Windows.Forms.ToolStripMenuItem menuFactEditAttributes;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuShowFactMedia;
        private System.Windows.Forms.ToolStripMenuItem menuShowFactNotes;
        private MultiLineLabel dividerLine;
        private System.Windows.Forms.ToolStripMenuItem menuFactMoveFactData;
        /// <summary>
        /// Holds the current fact editor, plus the Unmatch button for a FamilySearch record ID;
        /// ClearPrimaryControls disposes them on each new display.
        /// </summary>
        private System.Windows.Forms.Panel panelPrimary;
        private System.Windows.Forms.ComboBox comboSpouse;
        private System.Windows.Forms.Label lblFactType;
        private System.Windows.Forms.Button btnFactOptions;
        private System.Windows.Forms.PictureBox picPreferred;
        private System.Windows.Forms.PictureBox picPrivate;
        /// <summary>
        /// Holds the header row and panelPrimary; RepositionControls shifts its children, and it is
        /// disabled when the presenter is read-only or the view is privatized.
        /// </summary>
        private System.Windows.Forms.Panel panelAssertions;
        private System.Windows.Forms.ToolStripMenuItem mergeDuplicateFactsToolStripMenuItem;
#endregion
    }
}
