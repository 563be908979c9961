/*
 * Edits the relationship between the selected person and one family member. A caption panel shows
 * the member's name, relation text and photo, and below it one of three editing panels chosen by
 * the relationship type: parent nature with preferred parents, spouse nature and status with
 * preferred spouse, or child nature. RefreshRelationshipEdit moves the work to the UI thread and
 * fills the controls from the presenter while bPublish is off, so only later user choices are
 * written back. A user change maps the combo index to an enum through dictionaries built in the
 * constructor, sets it on the presenter inside a CommandEditPerson scope, and raises the global
 * RelationshipUpdated event. For spouses, a tab strip swaps the presenter's media and note views
 * into a content panel. The Presenter setter must run before any refresh, because the refresh path
 * uses the presenter without null checks.
 */
using VELBELIO.Data.Commands.CommandCreators;
using VELBELIO.Data.Commands.Person;
using VELBELIO.Data.DF;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.Shared.Controls.ImageProcessing;
using VELBELIO.Shared.Provenance;
using VELBELIO.UI.Common;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    using TaldaTor = MyFamily;

    [ToolboxItem(false)]
    [SmartPart]
    public partial class PeopleDetailsEditRelationshipView : UserControl, IPeopleDetailsEditRelationshipView
    {
        #region Tabs
        /// <summary>
        /// Tab most recently passed to ActivateTab. It is null until a spouse relationship is first
        /// displayed or a tab is clicked.
        /// </summary>
        TabButton _activeTab = null;
        /// <summary>
        /// Win32 key-down message id. ProcessCmdKey compares the incoming message against it so the
        /// tab shortcuts react only to key presses.
        /// </summary>
        const int WM_KEYDOWN = 256;
        List<TabButton> _tabButtonsList = null;
        /// <summary>
        /// Builds the list of tab buttons on first use, after InitializeComponent has created them.
        /// UpdateTabTitles passes the same list to each button so they can size themselves against
        /// each other.
        /// </summary>
        List<TabButton> TabButtonsList
        {
            get
            {
                _tabButtonsList ??=
                [
                    tabMedia,
                    tabNote
                ];
                return _tabButtonsList;
            }
        }
        /// <summary>
        /// Reports None whenever the tab strip is hidden. That happens for every relationship
        /// except spouse, even if _activeTabView still holds an earlier Note or Media choice.
        /// </summary>
        internal ActiveRelationshipTabView ActiveTabView => panelTabContainer.Visible ? _activeTabView : ActiveRelationshipTabView.None;
        #endregion

        #region Events
        /// <summary>
        /// This event is fired when one of the values on the edit screen change, so panels can update accordingly
        /// </summary>
        [EventPublication("Relationship_Updated", PublicationScope.Global)]
        public event EventHandler RelationshipUpdated;
        #endregion

        #region Relationship enum combobox mapping dictionaries
        /// <summary>
        /// Each dictionary maps a combo box index to the enum value shown at that index. The keys
        /// are the return values of Items.Add in the constructor, so they run 0, 1, 2 and so on in
        /// the order the items were added.
        /// </summary>
        Dictionary<int, RelationshipNature> dictParentNature = new Dictionary<int, RelationshipNature>();
        Dictionary<int, RelationshipNature> dictSpouseNature = new Dictionary<int, RelationshipNature>();
        Dictionary<int, RelationshipStatus> dictSpouseStatus = new Dictionary<int, RelationshipStatus>();
        Dictionary<int, RelationshipNature> dictChildNature = new Dictionary<int, RelationshipNature>();
        #endregion

        #region Class Variables
        PeopleDetailsEditRelationshipViewPresenter _presenter;
        /// <summary>
        /// Gates every change handler. It stays false while the refresh sets controls from code, so
        /// those assignments are not written back to the presenter or published. It is set true at
        /// the end of a refresh so that user edits take effect.
        /// </summary>
        bool bPublish = false;
        /// <summary>
        /// Remembers which tab was shown last, so the next spouse refresh reopens it. The initial
        /// None leads the refresh to show the media tab first.
        /// </summary>
        ActiveRelationshipTabView _activeTabView = ActiveRelationshipTabView.None;
        #endregion

        #region Constructors
        public PeopleDetailsEditRelationshipView()
        {
            // Must run first because the combo boxes filled below are created here.
            InitializeComponent();
            //Add relationship enums that are supported to combobox.
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Biological)), RelationshipNature.Biological);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Step)), RelationshipNature.Step);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Adopted)), RelationshipNature.Adopted);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Foster)), RelationshipNature.Foster);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Guardian)), RelationshipNature.Guardian);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.SociologicalFather)), RelationshipNature.SociologicalFather);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.SociologicalMother)), RelationshipNature.SociologicalMother);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Surrogate)), RelationshipNature.Surrogate);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.WardOfCourt)), RelationshipNature.WardOfCourt);

            // Spouse natures follow the same pattern, giving seven entries at indices 0 to 6.
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Spouse)), RelationshipNature.Spouse);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Adulterous)), RelationshipNature.Adulterous);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Cohabiting)), RelationshipNature.Cohabiting);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Commonlaw)), RelationshipNature.Commonlaw);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.PartnerNotMarried)), RelationshipNature.PartnerNotMarried);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Surrogate)), RelationshipNature.Surrogate);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.WardOfCourt)), RelationshipNature.WardOfCourt);

            // Spouse status entries are kept in their own dictionary, separate from the spouse
            // nature entries, because they go to a different combo box and presenter property.
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Married)), RelationshipStatus.Married);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Annulled)), RelationshipStatus.Annulled);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Divorced)), RelationshipStatus.Divorced);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.MarriageContract)), RelationshipStatus.MarriageContract);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Separated)), RelationshipStatus.Separated);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Unmarried)), RelationshipStatus.Unmarried);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Private)), RelationshipStatus.Private);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Unrelated)), RelationshipStatus.Unrelated);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipStatus.Unknown)), RelationshipStatus.Unknown);



            // The child list repeats the parent natures in the same order, so both combos share
            // the same index-to-nature pairs while writing to different presenter properties.
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Biological)), RelationshipNature.Biological);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Step)), RelationshipNature.Step);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Adopted)), RelationshipNature.Adopted);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Foster)), RelationshipNature.Foster);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Guardian)), RelationshipNature.Guardian);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.SociologicalFather)), RelationshipNature.SociologicalFather);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.SociologicalMother)), RelationshipNature.SociologicalMother);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.Surrogate)), RelationshipNature.Surrogate);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(TaldaTor.Shared.Interfaces.RelationshipNature.WardOfCourt)), RelationshipNature.WardOfCourt);


            // Applies the current colour preferences, overriding the fixed colours set in the
            // designer.
            SetDisplayColors();
        }
        #endregion

        #region Interface Implementation

        /// <summary>
        /// Preferences have changed.
        /// </summary>
        /// <param name="info">The preferences that were changed</param>
        void IPeopleDetailsEditRelationshipView.PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            // any change to the DisplayColors setting require a call to SetDisplayColors()
            if ((info & ProgramSettingsInfoChanged.SettingsChanged.DisplayColors) != 0)
            {
                // The bitwise test lets one notification carry several changed settings. Colours
                // are reapplied only when the DisplayColors flag is among them.
                SetDisplayColors();
            }
        }

        /// <summary>
        /// Set colors based on preferences.
        /// </summary>
        private void SetDisplayColors()
        {
            // Every colour comes from the shared Settings defaults, so the control follows the
            // user's display colour preference.
            BackColor = Shared.Settings.Default.ControlLightColor;
            BackColor = Shared.Settings.Default.ControlLightColor;
            panelRelationshipEdit.BackColor = Settings.Default.ControlLightColor;
            panelRelationshipEdit.BorderColor = Settings.Default.GrayTextColor;
            panelRelationshipEdit.CaptionGradientBegin = Settings.Default.ControlDarkColor;
            panelRelationshipEdit.CaptionGradientEnd = Settings.Default.ControlDarkDarkColor;
            panelRelationshipEdit.CaptionForeColor = Settings.Default.GrayTextColorDark;
        }
        /// <summary>
        /// Update tab titles.
        /// </summary>
        public void UpdateTabTitles()
        {
            // The count is 0 when there is no presenter, when the selected relationship is not a
            // note container, or when its Notes list is null. Otherwise the count is the number of
            // notes.
            tabNote.Count = _presenter?.SelectedRelationship is INoteContainer noteContainer ? noteContainer.Notes?.Count ?? 0 : 0;
            // Same rule for media: a zero count covers a missing presenter, a relationship that is
            // not a media container, or a null Media list.
            tabMedia.Count = _presenter?.SelectedRelationship is IMediaContainer mediaContainer ? mediaContainer.Media?.Count ?? 0 : 0;
            foreach (TabButton tb in TabButtonsList)
            {
                // Each button receives the whole list, so sizing can take into account the other
                // tabs' counts and widths.
                tb.UpdateTabSize(TabButtonsList);
            }
        }

        public void PrivatizeControl(bool privatize)
        {
            // Disables every editing area together, including the bio area. This is the same
            // switch the Presenter setter applies for read-only data.
            if (privatize)
            {
                panelBioArea.Enabled = false;
                panelChild.Enabled = false;
                panelParent.Enabled = false;
                panelSpouse.Enabled = false;
            }
            else
            {
                panelBioArea.Enabled = true;
                panelChild.Enabled = true;
                panelParent.Enabled = true;
                panelSpouse.Enabled = true;
            }
        }

        /// <summary>
        /// The object builder creates a new presenter for each view and injects it through this
        /// setter.
        /// </summary>
        [CreateNew]
        public PeopleDetailsEditRelationshipViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Gives the presenter its view back so it can call the interface members here.
                _presenter.View = this;
                // Read-only data disables all four panels, so none of the change handlers can be
                // triggered by the user.
                if (_presenter.IsReadOnly())
                {
                    panelBioArea.Enabled = false;
                    panelChild.Enabled = false;
                    panelParent.Enabled = false;
                    panelSpouse.Enabled = false;
                }
                else
                {
                    panelBioArea.Enabled = true;
                    panelChild.Enabled = true;
                    panelParent.Enabled = true;
                    panelSpouse.Enabled = true;
                }
                // Refreshes the tab counts for the presenter's current relationship.
                UpdateTabTitles();
            }
        }

        void IPeopleDetailsEditRelationshipView.RefreshRelationshipEdit(IPerson person)
        {
            // Methods that are called from a separate thread (such as receiving an event from ViewManager)
            // NEED to use InvokeRequired / BeginInvoke to have UI thread respond.
            //
            if (this.InvokeRequired)        // If InvokeRequired true, on a separate thread. Re-call on UI thread.
            {
                // BeginInvoke queues the refresh on the UI thread and returns at once. The caller
                // therefore continues before the controls are updated.
                this.BeginInvoke(new Action<IPerson>(InnerRefreshRelationshipEdit), person);
            }
            else
            {
                InnerRefreshRelationshipEdit(person); //UI thread, or thread-safe. Call inner method to execute code in thread-safe manner.
            }
        }

        /// <summary>
        /// Fills the panel for the current relationship. A null person clears the view to the
        /// Unknown layout and leaves bPublish unchanged. Otherwise bPublish stays false until every
        /// programmatic selection is made.
        /// </summary>
        private void InnerRefreshRelationshipEdit(IPerson person)
        {
            if (person != null)
            {
                // Suspending layout keeps the panel moves and visibility changes below from
                // causing repeated layout passes. It is resumed at the end of the non-null branch.
                panelRelationshipEdit.SuspendLayout();
                bPublish = false;

                // With no selected family member, the name, relation and photo keep whatever
                // values they had before.
                if (_presenter.SelectedFamilyMember != null)
                {
                    txtName.Text = _presenter.SelectedFamilyMember.Name.ToString();
                    txtRelation.Text = _presenter.GetRelationship();

                    // Uses the member's photo when one can be loaded. Otherwise a silhouette is
                    // chosen by sex, with the unknown silhouette for any value other than Female
                    // or Male.
                    imgPhoto.Image = ImageUtils.GetMediaImage(_presenter.SelectedFamilyMember.Photo);
                    imgPhoto.Visible = true;

                    if (imgPhoto.Image == null)
                    {
                        if (Sex.Female == _presenter.SelectedFamilyMember.Sex)
                        {
                            imgPhoto.Image = VELBELIO.Shared.GlobalResources.silhouette_female;
                        }
                        else if (Sex.Male == _presenter.SelectedFamilyMember.Sex)
                        {
                            imgPhoto.Image = VELBELIO.Shared.GlobalResources.silhouette_male;
                        }
                        else
                        {
                            imgPhoto.Image = VELBELIO.Shared.GlobalResources.silhouette_unknown;
                        }
                    }
                }

                // Reused by each lookup below. It stays -1 when the presenter's value is not in
                // the combo's dictionary.
                int iDictionaryNatureLookup = -1;	// sentinel value even though there will never be -1 items in the dictionary. 
                // The relationship type decides which panel is laid out and which presenter
                // properties are read.
                PersonRelationType relationship = _presenter.GetRelationshipType();
                switch (relationship)
                {
                    case PersonRelationType.Parent:
                    case PersonRelationType.Father:
                    case PersonRelationType.Mother:
                        SetPanelLocations(relationship);
                        // Searches the dictionary by value to find the combo index. For example,
                        // if ParentRelationshipNature is Foster, the search stops at key 3, the
                        // fourth item added.
                        foreach (int comboboxIndex in dictParentNature.Keys)
                        {
                            if (dictParentNature[comboboxIndex] == _presenter.ParentRelationshipNature)
                            {
                                iDictionaryNatureLookup = comboboxIndex;
                                break;
                            }
                        }
                        // When the presenter's nature is not offered in the list, the first entry
                        // is selected with bPublish briefly true. If the index actually changes,
                        // the handler writes that first nature to the presenter and raises
                        // RelationshipUpdated.
                        if (iDictionaryNatureLookup == -1)
                        {
                            bPublish = true;
                            comboRelationParent.SelectedIndex = 0;	// default index
                            bPublish = false;
                        }
                        else
                        {
                            comboRelationParent.SelectedIndex = iDictionaryNatureLookup;
                        }

                        // The checkbox is locked on and the Change button is shown only when the
                        // displayed member is the primary or secondary of the current preferred
                        // pair. Otherwise the user may tick the box to choose preferred parents.
                        IRelationship preferredParents = _presenter.GetPreferredParents();
                        if (preferredParents != null && (_presenter.SelectedFamilyMember == preferredParents.Primary || _presenter.SelectedFamilyMember == preferredParents.Secondary))
                        {
                            chkPreferredParents.Checked = true;
                            chkPreferredParents.Enabled = false;
                            btnChange.Visible = true;

                        }
                        else
                        {
                            chkPreferredParents.Checked = false;
                            chkPreferredParents.Enabled = true;
                            btnChange.Visible = false;
                        }

                        // The primary goes into the father label and the secondary into the mother
                        // label. A missing pair or a missing partner leaves that label blank.
                        lblPreferredFather.Text = preferredParents == null || preferredParents.Primary == null ? "" : preferredParents.Primary.Name.ToString();
                        lblPreferredMother.Text = preferredParents == null || preferredParents.Secondary == null ? "" : preferredParents.Secondary.Name.ToString();
                        break;
                    case PersonRelationType.Sibling:
                    case PersonRelationType.Brother:
                    case PersonRelationType.Sister:
                        // Siblings only get the bio area and caption; there is nothing to edit.
                        SetPanelLocations(relationship);
                        break;

                    case PersonRelationType.Spouse:
                        SetPanelLocations(relationship);
                        // Same value-to-index search as for parents, but against the spouse nature
                        // list.
                        foreach (int comboboxIndex in dictSpouseNature.Keys)
                        {
                            if (dictSpouseNature[comboboxIndex] == _presenter.SpouseRelationshipNature)
                            {
                                iDictionaryNatureLookup = comboboxIndex;
                                break;
                            }
                        }
                        if (iDictionaryNatureLookup == -1)
                        {
                            bPublish = true;
                            comboRelationSpouse.SelectedIndex = 0;	// default index
                            bPublish = false;
                        }
                        else
                        {
                            comboRelationSpouse.SelectedIndex = iDictionaryNatureLookup;
                        }

                        // Resets the sentinel because it still holds the nature index found above.
                        // Without the reset, a status missing from the list would select the
                        // nature's index instead of defaulting to 0.
                        iDictionaryNatureLookup = -1;
                        foreach (int comboboxIndex in dictSpouseStatus.Keys)
                        {
                            if (dictSpouseStatus[comboboxIndex] == _presenter.SpouseRelationshipStatus)
                            {
                                iDictionaryNatureLookup = comboboxIndex;
                                break;
                            }
                        }
                        if (iDictionaryNatureLookup == -1)
                        {
                            bPublish = true;
                            comboStatusSpouse.SelectedIndex = 0;	// default index
                            bPublish = false;
                        }
                        else
                        {
                            comboStatusSpouse.SelectedIndex = iDictionaryNatureLookup;
                        }

                        // Setting Checked from code does not raise Click, which is the only event
                        // wired to this checkbox, so the presenter is not called here. A preferred
                        // spouse's box is disabled so it cannot be unticked.
                        chkPreferredSpouse.Checked = _presenter.IsPreferredSpouse();
                        chkPreferredSpouse.Enabled = !chkPreferredSpouse.Checked;

                        // Restores the tab shown last. Media is shown when none has been chosen
                        // yet.
                        if (ActiveRelationshipTabView.Note == _activeTabView)
                        {
                            DisplayNoteView();
                        }
                        else
                        {
                            DisplayMediaView();
                        }
                        panelTabContainer.Visible = true;

                        break;
                    case PersonRelationType.Child:
                    case PersonRelationType.Son:
                    case PersonRelationType.Daughter:

                        SetPanelLocations(relationship);
                        // Child nature is looked up the same way, but against the child dictionary
                        // and ChildRelationshipNature.
                        RelationshipFormatInfo.Format("n", _presenter.ChildRelationshipNature);
                        foreach (int comboboxIndex in dictChildNature.Keys)
                        {
                            if (dictChildNature[comboboxIndex] == _presenter.ChildRelationshipNature)
                            {
                                iDictionaryNatureLookup = comboboxIndex;
                                break;
                            }
                        }
                        if (iDictionaryNatureLookup == -1)
                        {
                            bPublish = true;
                            comboRelationChild.SelectedIndex = 0;	// default index
                            bPublish = false;
                        }
                        else
                        {
                            comboRelationChild.SelectedIndex = iDictionaryNatureLookup;
                        }
                        break;
                    default:
                        // Any other relationship type hides all editing panels and the bio area
                        // and clears the caption.
                        SetPanelLocations(PersonRelationType.Unknown);
                        break;
                }

                // From here on, user changes in the combos and checkboxes are written to the
                // presenter and published.
                bPublish = true;
                panelRelationshipEdit.ResumeLayout();
            }
            else
            {
                // With no person, every panel is hidden and the caption is cleared.
                SetPanelLocations(PersonRelationType.Unknown);
            }
        }

        /// <summary>
        /// Switches the tab strip to notes. The active tab sits at Top 4, one pixel above the
        /// inactive one at 5, so it stands out.
        /// </summary>
        public void DisplayNoteView()
        {
            ActivateTab(tabNote);
            tabNote.Top = 4;
            tabMedia.Top = 5;
            // The note view is placed in the content panel before it is told which relationship to
            // display.
            ActivateView(_presenter.NoteView, false);
            _activeTabView = ActiveRelationshipTabView.Note;
            _presenter.NoteView.DisplayNote(_presenter.SelectedRelationship, false);
        }

        /// <summary>
        /// Mirror of DisplayNoteView for the media tab: media is raised to Top 4 and notes drop to
        /// 5.
        /// </summary>
        public void DisplayMediaView()
        {
            ActivateTab(tabMedia);
            tabNote.Top = 5;
            tabMedia.Top = 4;
            ActivateView(_presenter.MediaView, false);
            _activeTabView = ActiveRelationshipTabView.Media;
            _presenter.MediaView.DisplayMedia(_presenter.SelectedRelationship);
        }

        #endregion

        #region	Private Methods

        /// <summary>
        /// Resets both tabs to the normal state, then brings the chosen one to the front in the
        /// pressed state. The counts are refreshed at the end.
        /// </summary>
        private void ActivateTab(TabButton activeTab)
        {
            _activeTab = activeTab;
            tabMedia.SendToBack();
            tabNote.SendToBack();
            tabNote.State = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            tabMedia.State = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            _activeTab.BringToFront();

            _activeTab.State = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
            UpdateTabTitles();
        }

        /// <summary>
        /// Skips the work when the content panel already holds exactly this view and force is
        /// false. Otherwise it replaces the panel's contents with the view and sizes it to leave a
        /// 3-pixel margin. For example, a 400 by 300 panel gives a 394 by 294 view at (3, 3). A
        /// null view just empties the panel.
        /// </summary>
        private void ActivateView(Control view, bool force)
        {
            if (!force && view != null && tabContentPanel.Controls.Count == 1 && tabContentPanel.Controls[0] == view)
                return;

            tabContentPanel.Controls.Clear();
            if (view != null)
            {
                tabContentPanel.Controls.Add(view);
                view.Size = new Size(tabContentPanel.Width - 6, tabContentPanel.Height - 6);
                tabContentPanel.Controls[0].Location = new Point(3, 3);
            }
        }

        /// <summary>
        /// Chooses the caption and editing panel for a relationship type and stacks the visible
        /// areas. The type is first reduced to Parent, Sibling, Spouse, Child or Unknown: Father
        /// and Mother count as Parent, Brother and Sister as Sibling, and Son and Daughter as
        /// Child.
        /// </summary>
        private void SetPanelLocations(PersonRelationType relationType)
        {
            panelBioArea.Visible = false;
            Panel relationPanel;	// panel of parent, spouse or child panel

            switch (relationType)
            {
                case PersonRelationType.Parent:
                    panelBioArea.Visible = true;
                    // The caption text comes from ToKinship applied to a one-letter code and
                    // converted to proper case. Each case passes its own code.
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("P").ToProper();
                    relationPanel = panelParent;
                    relationType = PersonRelationType.Parent;
                    break;
                case PersonRelationType.Father:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("F").ToProper();
                    relationPanel = panelParent;
                    relationType = PersonRelationType.Parent;
                    break;
                case PersonRelationType.Mother:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("M").ToProper();
                    relationPanel = panelParent;
                    relationType = PersonRelationType.Parent;
                    break;
                case PersonRelationType.Sibling:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("G").ToProper();
                    relationPanel = null;
                    relationType = PersonRelationType.Sibling;
                    break;
                case PersonRelationType.Brother:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("B").ToProper();
                    relationPanel = null;
                    relationType = PersonRelationType.Sibling;
                    break;
                case PersonRelationType.Sister:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("Z").ToProper();
                    relationPanel = null;
                    relationType = PersonRelationType.Sibling;
                    break;
                case PersonRelationType.Spouse:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("E").ToProper();
                    relationPanel = panelSpouse;
                    break;
                case PersonRelationType.Child:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("C").ToProper();
                    relationPanel = panelChild;
                    relationType = PersonRelationType.Child;
                    break;
                case PersonRelationType.Son:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("S").ToProper();
                    relationPanel = panelChild;
                    relationType = PersonRelationType.Child;
                    break;
                case PersonRelationType.Daughter:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = TaldaTor.Shared.StringExtensions.ToKinship("D").ToProper();
                    relationPanel = panelChild;
                    relationType = PersonRelationType.Child;
                    break;
                default:
                    panelBioArea.Visible = false;
                    panelRelationshipEdit.CaptionText = string.Empty;
                    relationPanel = null;
                    relationType = PersonRelationType.Unknown;
                    break;
            }

            // Visibility follows the reduced type. At most one editing panel shows, and the tab
            // strip appears only for Spouse.
            panelParent.Visible = PersonRelationType.Parent == relationType;
            panelSpouse.Visible = PersonRelationType.Spouse == relationType;
            panelChild.Visible = PersonRelationType.Child == relationType;
            panelTabContainer.Visible = PersonRelationType.Spouse == relationType;

            // Areas are stacked downward with a 1-pixel gap. For example, with a caption height of
            // 27 and a bio area 80 high, the bio area sits at y 28 and the relation panel at y
            // 109.
            panelBioArea.Location = new Point(1, panelRelationshipEdit.CaptionHeight + 1);
            if (relationPanel != null)
            {
                relationPanel.Location = new Point(1, panelBioArea.Location.Y + panelBioArea.Size.Height + 1);

                if (PersonRelationType.Spouse == relationType)
                {
                    // For spouses, the tab container starts below the spouse panel and stretches
                    // to 1 pixel above the control's bottom edge.
                    panelTabContainer.Location = new Point(1, relationPanel.Location.Y + relationPanel.Size.Height + 1);
                    panelTabContainer.Size = new Size(panelTabContainer.Size.Width, Height - panelTabContainer.Location.Y - 1);
                }
            }
        }

        private void chkPreferredParent_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Wired to Click, so it runs only on user clicks. The box is enabled only while this
        /// spouse is not preferred, so a click makes it preferred, and the box is then locked in
        /// the checked state.
        /// </summary>
        private void chkPreferredSpouse_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bPublish)
            {
                _presenter.SetPreferredSpouse();
            }
            chkPreferredSpouse.Enabled = false;
            chkPreferredSpouse.Checked = true;
        }

        private void btnGotoPerson_Click(object sender, System.EventArgs e)
        {
            // Delegates person navigation to the presenter.
            _presenter.OnPersonSelected();
        }

        /// <summary>
        /// Resizes each control in the tab container to the container width minus the right padding
        /// and a scrollbar allowance of scrollbar width plus 4. AutoScroll is turned off during the
        /// resize and back on afterwards.
        /// </summary>
        private void flowSharedEvents_SizeChanged(object sender, System.EventArgs e)
        {
            panelTabContainer.AutoScroll = false;
            int nVerticalScrollbarWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 4;
            int nLeftLabelWidth = panelTabContainer.Padding.Right;
            foreach (StaticFactDatePlace staticFactDatePlace in panelTabContainer.Controls)
            {
                staticFactDatePlace.Size = new Size(panelTabContainer.Width - nLeftLabelWidth - nVerticalScrollbarWidth, staticFactDatePlace.Height);
            }
            panelTabContainer.AutoScroll = true;
        }

        private void tabNote_Click(object sender, EventArgs e)
        {
            // Clicking a tab shows its view and remembers it for later refreshes.
            DisplayNoteView();
        }

        private void tabMedia_Click(object sender, EventArgs e)
        {
            DisplayMediaView();
        }

        private void tabContentPanel_Resize(object sender, EventArgs e)
        {
            // Emptying the panel first defeats ActivateView's same-view shortcut, so the active
            // view is added again and sized to the new panel dimensions.
            tabContentPanel.Controls.Clear();
            if (ActiveRelationshipTabView.Media == _activeTabView)
            {
                DisplayMediaView();
            }
            else if (ActiveRelationshipTabView.Note == _activeTabView)
            {
                DisplayNoteView();
            }
        }

        #endregion

        /// <summary>
        /// Runs only while bPublish is set. The selected index is mapped back to a nature through
        /// dictParentNature, and an index missing from the dictionary, such as -1, is ignored.
        /// </summary>
        private void comboRelationParent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                if (dictParentNature.TryGetValue(comboRelationParent.SelectedIndex, out RelationshipNature relationshipNature))
                {
                    // The presenter property is changed inside the disposable scope created for a
                    // CommandEditPerson on the selected person. The scope ends before other panels
                    // are told to update.
                    using (PersonCommandCreator.Create<CommandEditPerson>(_presenter.SelectedPerson.ToString(), (int)_presenter.SelectedPerson.ID))
                    {
                        _presenter.ParentRelationshipNature = relationshipNature;
                    }
                    // The event is published globally under the name Relationship_Updated, with
                    // null event arguments.
                    RelationshipUpdated?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// Same flow as the parent handler, for spouse nature.
        /// </summary>
        private void comboRelationSpouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                if (dictSpouseNature.TryGetValue(comboRelationSpouse.SelectedIndex, out RelationshipNature relationshipNature))
                {
                    using (PersonCommandCreator.Create<CommandEditPerson>(_presenter.SelectedPerson.ToString(), (int)_presenter.SelectedPerson.ID))
                    {
                        _presenter.SpouseRelationshipNature = relationshipNature;
                    }
                    RelationshipUpdated?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// Same flow, writing the spouse status instead of a nature.
        /// </summary>
        private void comboStatusSpouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                if (dictSpouseStatus.TryGetValue(comboStatusSpouse.SelectedIndex, out RelationshipStatus relationshipStatus))
                {
                    using (PersonCommandCreator.Create<CommandEditPerson>(_presenter.SelectedPerson.ToString(), (int)_presenter.SelectedPerson.ID))
                    {
                        _presenter.SpouseRelationshipStatus = relationshipStatus;
                    }
                    RelationshipUpdated?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// Same flow for child nature. It additionally returns without writing when there is no
        /// presenter or selected person.
        /// </summary>
        private void comboRelationChild_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                if (dictChildNature.TryGetValue(comboRelationChild.SelectedIndex, out RelationshipNature relationshipNature))
                {
                    IPerson person = _presenter?.SelectedPerson;
                    if (person == null)
                        return;

                    using (PersonCommandCreator.Create<CommandEditPerson>(person.ToString(), (int)person.ID))
                    {
                        _presenter.ChildRelationshipNature = relationshipNature;
                    }
                    RelationshipUpdated?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// Opens the preferred-parents dialog, prefilled with the person, the family member, the
        /// current pair and all parent relationships. Initialize must run after those properties
        /// are set and before ShowDialog. On OK, the chosen pair and the pedigree checkbox are
        /// passed to the presenter and the panel is refreshed. Cancel changes nothing.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            using (SetPreferredParentsDialog dlg = new SetPreferredParentsDialog())
            {
                dlg.PersonSelected = _presenter.SelectedPerson;
                dlg.FamilyMemberSelected = _presenter.SelectedFamilyMember;
                dlg.PreferredParents = _presenter.GetPreferredParents();
                dlg.ParentList = _presenter.GetParentRelationships();

                dlg.Initialize();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    _presenter.SetPreferredParents(dlg.PreferredParents, dlg.chkUpdatePedigree.Checked);
                    InnerRefreshRelationshipEdit(_presenter.SelectedPerson);
                }
            }
        }

        /// <summary>
        /// Reacts only to user ticks while bPublish is set, because the refresh sets Checked with
        /// publishing off. Cancelling the dialog unticks the box again. That second CheckedChanged
        /// sees Checked false and does nothing.
        /// </summary>
        private void chkPreferredParents_CheckedChanged(object sender, EventArgs e)
        {
            if (bPublish)
            {
                if (chkPreferredParents.Checked)
                {
                    using (SetPreferredParentsDialog dlg = new SetPreferredParentsDialog())
                    {
                        dlg.PersonSelected = _presenter.SelectedPerson;
                        dlg.FamilyMemberSelected = _presenter.SelectedFamilyMember;
                        dlg.PreferredParents = _presenter.GetPreferredParents();
                        dlg.ParentList = _presenter.GetParentRelationships();

                        dlg.Initialize();
                        if (DialogResult.OK == dlg.ShowDialog())
                        {
                            _presenter.SetPreferredParents(dlg.PreferredParents, dlg.chkUpdatePedigree.Checked);
                            // The refresh locks the box and shows the Change button when the
                            // member is now in the preferred pair.
                            InnerRefreshRelationshipEdit(_presenter.SelectedPerson);
                        }
                        else
                        {
                            chkPreferredParents.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints the photo scaled to the label's full height with its aspect ratio kept, centred
        /// horizontally over a background fill. For example, a 200 by 300 image in a 120 by 90
        /// label is drawn 60 wide at X 30.
        /// </summary>
        private void imgPhoto_Paint(object sender, PaintEventArgs e)
        {
            if (imgPhoto.Image != null)
            {
                using (SolidBrush newBrush = new SolidBrush(Shared.Settings.Default.ControlLightColor))
                {
                    System.Drawing.Rectangle rectImage = new System.Drawing.Rectangle();
                    rectImage.Y = 0;        // always above the top
                    rectImage.Height = imgPhoto.ClientRectangle.Height;
                    // Note: No cast to int. Results in band-like lines
                    rectImage.Width = imgPhoto.Image.Width * rectImage.Height / imgPhoto.Image.Height;    // ensure aspect ratio
                    rectImage.X = (imgPhoto.ClientRectangle.Width - rectImage.Width) / 2;
                    e.Graphics.FillRectangle(newBrush, imgPhoto.ClientRectangle);
                    e.Graphics.DrawImage(imgPhoto.Image, rectImage);
                }
            }
        }

        /// <summary>
        /// Place focus on relationship combobox.
        /// </summary>
        void IPeopleDetailsEditRelationshipView.ReceiveFocus()
        {
            // Focuses the parent combo if its panel shows, otherwise the spouse combo if that
            // panel shows, and otherwise the child combo.
            Control control = panelParent.Visible ? comboRelationParent :
                             (panelSpouse.Visible ? comboRelationSpouse : comboRelationChild);
            control.Focus();
        }
        /// <summary>
        /// Handles key-down shortcuts before child controls see them. Messages other than key-down
        /// go straight to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case (Keys.Home | Keys.Control):
                        // While the note tab is active, Ctrl+Home goes through the base
                        // ProcessKeyMessage instead of the base command-key handling.
                        if (_activeTabView == ActiveRelationshipTabView.Note)
                            return base.ProcessKeyMessage(ref msg);
                        else
                            return base.ProcessCmdKey(ref msg, keyData);
                    // Both Ctrl+Shift+PageUp and Ctrl+Shift+PageDown toggle between the two tabs.
                    // Nothing switches when no tab is active, and in every case the key then goes
                    // on to the base handler.
                    case (Keys.PageUp | Keys.Shift | Keys.Control):
                    case (Keys.PageDown | Keys.Shift | Keys.Control):
                        switch (_activeTabView)
                        {
                            case ActiveRelationshipTabView.Note:
                                tabMedia_Click(tabMedia, EventArgs.Empty);
                                break;
                            case ActiveRelationshipTabView.Media:
                                tabNote_Click(tabNote, EventArgs.Empty);
                                break;
                        }
                        break;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Disposing the view also disposes its presenter, as well as the designer's component
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                    _presenter.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
