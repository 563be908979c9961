using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;

using VELBELIO.Shared;
using VELBELIO.UI.Common;

using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;


namespace VELBELIO.People.Details
{
    /// <summary>
    /// Editor panel for the relationship between the selected person and one chosen family member.
    /// It shows a parent, spouse or child section depending on the relationship type, and a note
    /// and media tab area only for spouses.
    /// </summary>
    [ToolboxItem(false)]
    [SmartPart]
    public class PeopleDetailsEditRelationshipView 
        : UserControl, IPeopleDetailsEditRelationshipView
    {
        private TabButton _activeTab;

        private PeopleDetailsEditRelationshipViewPresenter _presenter;

        /// <summary>
        /// Each dictionary maps a combo item index to the value it shows. The key is the index
        /// returned by Items.Add, so the order of the Add calls in the constructor sets both the
        /// list order and the mapping. Since the keys are indexes, two items with the same display
        /// text still map to different values.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RelationshipNature> dictParentNature = new Dictionary<int, RelationshipNature>();
        private System.Collections.Generic.Dictionary<int, RelationshipNature> dictSpouseNature = new Dictionary<int, RelationshipNature>();
        private System.Collections.Generic.Dictionary<int, RelationshipStatus> dictSpouseStatus = new Dictionary<int, RelationshipStatus>();
        private System.Collections.Generic.Dictionary<int, RelationshipNature> dictChildNature = new Dictionary<int, RelationshipNature>();

        const int WM_KEYDOWN = 0x100;

        /// <summary>
        /// While false, the combo and checkbox handlers ignore changes. This lets the refresh code
        /// set selections without writing them back to the presenter. It is true outside a refresh.
        /// </summary>
        private bool bPublish = false;

        private ActiveRelationshipTabView _activeTabView = ActiveRelationshipTabView.None;

        /// <summary>
        /// Reports None whenever the tab container is hidden, so callers never see a stale Note or
        /// Media value after switching to a non-spouse relationship.
        /// </summary>
        internal ActiveRelationshipTabView ActiveTabView
        {
            get { return panelTabContainer.Visible ? _activeTabView : ActiveRelationshipTabView.None; }
        }

        public PeopleDetailsEditRelationshipView()
        {
            InitializeComponent();

            // Index 0 of each list is the fallback selection used by the refresh when the
            // presenter's value is not in the list.
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.UnknownParent)), RelationshipNature.UnknownParent);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Biological)), RelationshipNature.Biological);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Step)), RelationshipNature.Step);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Foster)), RelationshipNature.Foster);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Adopted)), RelationshipNature.Adopted);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Guardian)), RelationshipNature.Guardian);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Related)), RelationshipNature.Related);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Unknown)), RelationshipNature.Unknown);
            dictParentNature.Add(comboRelationParent.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.UnknownFamilyTie)), RelationshipNature.UnknownFamilyTie);

            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Married)), RelationshipNature.Married);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.CommonLaw)), RelationshipNature.CommonLaw);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.CivilUnion)), RelationshipNature.CivilUnion);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.DomesticPartners)), RelationshipNature.DomesticPartners);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Other)), RelationshipNature.Other);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Unknown)), RelationshipNature.Unknown);
            dictSpouseNature.Add(comboRelationSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.UnknownFamilyTie)), RelationshipNature.UnknownFamilyTie);

            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Divorced)), RelationshipStatus.Divorced);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Annulled)), RelationshipStatus.Annulled);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Separated)), RelationshipStatus.Separated);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Interlocutory)), RelationshipStatus.Interlocutory);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Engaged)), RelationshipStatus.Engaged);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Reconciled)), RelationshipStatus.Reconciled);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Widowed)), RelationshipStatus.Widowed);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Private)), RelationshipStatus.Private);
            dictSpouseStatus.Add(comboStatusSpouse.Items.Add(RelationshipFormatInfo.Format(RelationshipStatus.Unknown)), RelationshipStatus.Unknown);

            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.UnknownParent)), RelationshipNature.UnknownParent);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Biological)), RelationshipNature.Biological);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Step)), RelationshipNature.Step);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Foster)), RelationshipNature.Foster);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Adopted)), RelationshipNature.Adopted);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Guardian)), RelationshipNature.Guardian);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Related)), RelationshipNature.Related);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.Unknown)), RelationshipNature.Unknown);
            dictChildNature.Add(comboRelationChild.Items.Add(RelationshipFormatInfo.Format(RelationshipNature.UnknownFamilyTie)), RelationshipNature.UnknownFamilyTie);

            this.SetDisplayColors();
        }

        /// <summary>
        /// Colors are only reapplied when the Colors flag is among the changed settings.
        /// </summary>
        void IPeopleDetailsEditRelationshipView.PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            if ((info & ProgramSettingsInfoChanged.SettingsChanged.Colors) != 0)
                this.SetDisplayColors();
        }

        private void SetDisplayColors()
        {
            this.BackColor = Settings.Default.ControlLightColor;

            this.BackColor = Settings.Default.ControlLightColor;
            this.panelRelationshipEdit.BackColor = Settings.Default.ControlLightColor;
            panelRelationshipEdit.BorderColor = Settings.Default.GrayTextColor;

            panelRelationshipEdit.CaptionGradientBegin = Settings.Default.ControlDarkColor;
            panelRelationshipEdit.CaptionGradientEnd = Settings.Default.ControlDarkDarkColor;
            panelRelationshipEdit.CaptionForeColor = Settings.Default.GrayTextColorDark;
        }

        /// <summary>
        /// Enables or disables all editing sections together. The same four panels are switched by
        /// the read-only check in the Presenter setter.
        /// </summary>
        public void PrivatizeControl(bool privatize)  
        {
            if (privatize == true)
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
        /// ObjectBuilder creates a new presenter for each view. The view owns it and disposes it in
        /// Dispose.
        /// </summary>
        [CreateNew]
        public PeopleDetailsEditRelationshipViewPresenter Presenter
        {
            set 
            { 
                // The presenter's back reference to this view is set before IsReadOnly is called.
                _presenter = value;
                _presenter.View = this;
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
            }
        }

        #region IPeopleDetailsEditRelationshipView Members

        /// <summary>
        /// Callers may be on another thread. In that case the refresh is queued to the UI thread
        /// with BeginInvoke and does not wait for it to finish.
        /// </summary>
        void IPeopleDetailsEditRelationshipView.RefreshRelationshipEdit(IPerson person)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<IPerson>(InnerRefreshRelationshipEdit), new object[] { person });
            }
            else
                InnerRefreshRelationshipEdit(person);
        }

        /// <summary>
        /// Loads the presenter's current relationship into the controls. A null person only resets
        /// the layout to the empty Unknown state.
        /// </summary>
        void InnerRefreshRelationshipEdit(IPerson person)
        {
            if (person != null)
            {
                panelRelationshipEdit.SuspendLayout();
                // Suppresses handlers while selections are loaded. The flag is set back to true at
                // the end of the method.
                bPublish = false;
                if (_presenter.SelectedFamilyMember != null)
                {
                    txtName.Text = _presenter.SelectedFamilyMember.Name.ToString();
                    txtRelation.Text = _presenter.GetRelationship();
                    imgPhoto.Image = ImageUtils.GetMediaImage(_presenter.SelectedFamilyMember.Photo);
                    imgPhoto.Visible = true;
                    if (imgPhoto.Image == null)
                    {
                        if (Sex.Female == _presenter.SelectedFamilyMember.Sex)
                            imgPhoto.Image = GlobalResources.silhouette_female;
                        else if (_presenter.SelectedFamilyMember.Sex == Sex.Male)
                            imgPhoto.Image = GlobalResources.silhouette_male;
                        else
                            imgPhoto.Image = GlobalResources.silhouette_unknown;
                    }
                }

                // -1 means no combo item matched the presenter's value. It is reset before the
                // spouse status search because it is reused there.
                int iIndex = -1;
                PersonRelationType personRelationType = _presenter.GetRelationshipType();


                switch (personRelationType)
                {
                    case PersonRelationType.Parent:
                    case PersonRelationType.Father:
                    case PersonRelationType.Mother:
                        SetPanelLocations(personRelationType);
                        foreach (int comboItem in dictParentNature.Keys)
                        {
                            if (dictParentNature[comboItem] == _presenter.ParentRelationshipNature)
                            {
                                iIndex = comboItem;
                                break;
                            }
                        }
                        // When the presenter's value has no item, index 0 is selected with
                        // publishing on. The handler then pushes that value to the presenter and
                        // raises RelationshipUpdated, so the stored value matches what is
                        // displayed. The same pattern repeats for the spouse and child combos.
                        if (iIndex == -1)
                        {
                            bPublish = true;
                            comboRelationParent.SelectedIndex = 0;
                            bPublish = false;
                        }
                        else
                        {
                            comboRelationParent.SelectedIndex = iIndex;
                        }
                        IRelationship preferredParents = _presenter.GetPreferredParents();
                        // If the chosen member is already one of the preferred parents, the
                        // checkbox is locked as checked. Changing the preferred parents then goes
                        // only through the Change button.
                        if ((preferredParents != null) && ((_presenter.SelectedFamilyMember == preferredParents.Primary) || (_presenter.SelectedFamilyMember == preferredParents.Secondary)))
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
                        // Either preferred parent may be missing, and a missing parent shows as an
                        // empty label.
                        lblPreferredFather.Text = (preferredParents == null) || (preferredParents.Primary == null) ? string.Empty : preferredParents.Primary.Name.ToString();
                        lblPreferredMother.Text = (preferredParents == null) || (preferredParents.Secondary == null) ? string.Empty : preferredParents.Secondary.Name.ToString();
                        break;
                    case PersonRelationType.Sibling:
                    case PersonRelationType.Brother:
                    case PersonRelationType.Sister:
                        SetPanelLocations(personRelationType);
                        break;
                    case PersonRelationType.Spouse:
                        SetPanelLocations(personRelationType);
                        foreach (int comboItem in dictSpouseNature.Keys)
                        {
                            if (dictSpouseNature[comboItem] == _presenter.SpouseRelationshipNature)
                            {
                                iIndex = comboItem;
                                break;
                            }
                        }
                        if (iIndex == -1)
                        {
                            bPublish = true;
                            comboRelationSpouse.SelectedIndex = 0;
                            bPublish = false;
                        }
                        else
                        {
                            comboRelationSpouse.SelectedIndex = iIndex;
                        }
                        iIndex = -1;
                        foreach (int comboItem in dictSpouseStatus.Keys)
                        {
                            if (dictSpouseStatus[comboItem] == _presenter.SpouseRelationshipStatus)
                            {
                                iIndex = comboItem;
                                break;
                            }
                        }
                        if (iIndex == -1)
                        {
                            bPublish = true;
                            comboStatusSpouse.SelectedIndex = 0;
                            bPublish = false;
                        }
                        else
                        {
                            comboStatusSpouse.SelectedIndex = iIndex;
                        }
                        // The spouse checkbox can only be turned on. Once the member is the
                        // preferred spouse, it is disabled.
                        chkPreferredSpouse.Checked = _presenter.IsPreferredSpouse();
                        chkPreferredSpouse.Enabled = !chkPreferredSpouse.Checked;

                        // Restores whichever tab was last active. Media is the default when no tab
                        // was active before.
                        if (ActiveRelationshipTabView.Note == _activeTabView)
                            DisplayNoteView();
                        else
                            DisplayMediaView();

                        panelTabContainer.Visible = true;
                        break;
                    case PersonRelationType.Child:
                    case PersonRelationType.Son:
                    case PersonRelationType.Daughter:
                        SetPanelLocations(personRelationType);
                        foreach (int comboItem in dictChildNature.Keys)
                        {
                            if (dictChildNature[comboItem] == _presenter.ChildRelationshipNature)
                            {
                                iIndex = comboItem;
                                break;
                            }
                        }
                        if (iIndex == -1)
                        {
                            bPublish = true;
                            comboRelationChild.SelectedIndex = 0;
                            bPublish = false;
                        }
                        else
                        {
                            comboRelationChild.SelectedIndex = iIndex;
                        }
                        break;
                    default:
                        SetPanelLocations(PersonRelationType.Unknown);
                        break;
                }
                // Publishing is enabled only after every selection is set, so later user changes
                // reach the presenter.
                bPublish = true;
                panelRelationshipEdit.ResumeLayout();
            }
            else
                SetPanelLocations(PersonRelationType.Unknown);
        }

        /// <summary>
        /// The active tab sits at Top 4 and the inactive one at Top 5, one pixel lower, so the
        /// selected tab stands out.
        /// </summary>
        public void DisplayNoteView()
        {
            ActivateTab(tabNote);
            tabNote.Top = 4;
            tabMedia.Top = 5;
            ActivateView(_presenter.NoteView, false);
            _activeTabView = ActiveRelationshipTabView.Note;
            _presenter.NoteView.DisplayNote(_presenter.SelectedRelationship, false);
        }

        public void DisplayMediaView()
        {
            ActivateTab(tabMedia);
            tabNote.Top = 5;
            tabMedia.Top = 4;
            ActivateView(_presenter.MediaView, false);
            _activeTabView = ActiveRelationshipTabView.Media;
            _presenter.MediaView.DisplayMedia(_presenter.SelectedRelationship);
        }

        /// <summary>
        /// Both tabs are sent back and reset first, then the chosen one is raised and pressed. This
        /// order leaves exactly one tab in front and pressed.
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
        }

        /// <summary>
        /// Skips the rebuild when the same view is already the only child. Pass force to rebuild
        /// anyway.
        /// </summary>
        private void ActivateView(Control view, bool force)
        {
            if (!force && view != null && tabContentPanel.Controls.Count == 1 && tabContentPanel.Controls[0] == view)
                return;

            tabContentPanel.Controls.Clear();

            if (view != null)
            {
                tabContentPanel.Controls.Add(view);
                // The view is inset 3 pixels on every side. For example, a 200x150 content panel
                // gives a 194x144 view at (3,3).
                view.Size = new System.Drawing.Size(tabContentPanel.Width - 6, tabContentPanel.Height - 6);
                tabContentPanel.Controls[0].Location = new Point(3, 3);
            }
        }

        /// <summary>
        /// Father/Mother, Brother/Sister and Son/Daughter each get their own caption. Each is then
        /// collapsed to Parent, Sibling or Child, so the visibility checks below deal with only
        /// three section types plus Spouse.
        /// </summary>
        private void SetPanelLocations(PersonRelationType relationType)
        {
            Panel relationTypePanel;

            panelBioArea.Visible = false;

            switch (relationType)
            {
                case PersonRelationType.Parent:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("P").ToKinship().ToProper();
                    relationTypePanel = panelParent;
                    relationType = PersonRelationType.Parent;
                    break;
                case PersonRelationType.Father:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("F").ToKinship().ToProper();
                    relationTypePanel = panelParent;
                    relationType = PersonRelationType.Parent;
                    break;
                case PersonRelationType.Mother:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("M").ToKinship().ToProper();
                    relationTypePanel = panelParent;
                    relationType = PersonRelationType.Parent;
                    break;
                case PersonRelationType.Sibling:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("G").ToKinship().ToProper();
                    // Siblings have no editable section, so only the bio area is shown.
                    relationTypePanel = null;
                    relationType = PersonRelationType.Sibling;
                    break;
                case PersonRelationType.Brother:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("B").ToKinship().ToProper();
                    relationTypePanel = null;
                    relationType = PersonRelationType.Sibling;
                    break;
                case PersonRelationType.Sister:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("Z").ToKinship().ToProper();
                    relationTypePanel = null;
                    relationType = PersonRelationType.Sibling;
                    break;
                case PersonRelationType.Spouse:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("E").ToKinship().ToProper();
                    relationTypePanel = panelSpouse;
                    break;
                case PersonRelationType.Child:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("C").ToKinship().ToProper();
                    relationTypePanel = panelChild;
                    relationType = PersonRelationType.Child;
                    break;
                case PersonRelationType.Son:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("S").ToKinship().ToProper();
                    relationTypePanel = panelChild;
                    relationType = PersonRelationType.Child;
                    break;
                case PersonRelationType.Daughter:
                    panelBioArea.Visible = true;
                    panelRelationshipEdit.CaptionText = ("D").ToKinship().ToProper();
                    relationTypePanel = panelChild;
                    relationType = PersonRelationType.Child;
                    break;
                default:
                    panelBioArea.Visible = false;
                    panelRelationshipEdit.CaptionText = String.Empty;
                    relationTypePanel = null;
                    relationType = PersonRelationType.Unknown;
                    break;
            }

            // At most one type section is visible at a time. Sibling and Unknown hide all of them.
            panelParent.Visible = (PersonRelationType.Parent == relationType);
            panelSpouse.Visible = (PersonRelationType.Spouse == relationType);
            panelChild.Visible = (PersonRelationType.Child == relationType);

            panelTabContainer.Visible = (PersonRelationType.Spouse == relationType);

            // Sections are stacked below the caption with 1 pixel gaps. With a caption height of
            // 27 the bio area starts at y 28. If the bio area is 60 high, the type section starts
            // at 28 + 60 + 1 = 89.
            panelBioArea.Location = new Point(1, this.panelRelationshipEdit.CaptionHeight + 1);

            if (relationTypePanel != null)
            {
                relationTypePanel.Location = new Point(1, this.panelBioArea.Location.Y + this.panelBioArea.Size.Height + 1);
                if (relationType == PersonRelationType.Spouse)
                {
                    panelTabContainer.Location = new Point(1, relationTypePanel.Location.Y + relationTypePanel.Size.Height + 1);
                    // The tab container takes the rest of the control's height, minus a 1 pixel
                    // bottom margin.
                    panelTabContainer.Size = new Size(panelTabContainer.Size.Width, (this.Height - panelTabContainer.Location.Y - 1));
                }
            }
        }

        #endregion

        private void chkPreferredParent_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler is wired to Click, not CheckedChanged, so it runs only on user clicks.
        /// Whatever the click did, the box ends up checked and disabled.
        /// </summary>
        private void chkPreferredSpouse_CheckedChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                _presenter.SetPreferredSpouse();
            }
            chkPreferredSpouse.Enabled = false;
            chkPreferredSpouse.Checked = true;
        }

        private void btnGotoPerson_Click(object sender, EventArgs e)
        {
            _presenter.OnPersonSelected();
        }

        /// <summary>
        /// AutoScroll is turned off while the children are resized and turned back on afterwards.
        /// Each child's width leaves room for the right padding and a vertical scrollbar plus 4
        /// pixels. For example, width 300, padding 5 and scrollbar 17 give 300 - 5 - 21 = 274.
        /// </summary>
        private void flowSharedEvents_SizeChanged(object sender, EventArgs e)
        {
            panelTabContainer.AutoScroll = false;
            int scrollBarWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 4;
            int padRight = panelTabContainer.Padding.Right;

            foreach (StaticFactDatePlace sd in panelTabContainer.Controls)
            {
                sd.Size = new System.Drawing.Size(panelTabContainer.Width - padRight - scrollBarWidth, sd.Height);
            }
            panelTabContainer.AutoScroll = true;
        }

        private void tabNote_Click(object sender, EventArgs e)
        {
            DisplayNoteView();
        }

        private void tabMedia_Click(object sender, EventArgs e)
        {
            DisplayMediaView();
        }

        private void tabContentPanel_Resize(object sender, EventArgs e)
        {
            // Clearing first means ActivateView cannot take its early return. The active view is
            // re-added and sized to the new panel size.
            tabContentPanel.Controls.Clear(); 

            if (ActiveRelationshipTabView.Media == _activeTabView)
                DisplayMediaView();
            else if (ActiveRelationshipTabView.Note == _activeTabView)
                DisplayNoteView();
        }

        private void comboRelationParent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                RelationshipNature rn = RelationshipNature.UnknownFamilyTie;

                // SelectedIndex is -1 when nothing is selected, and -1 is never a key in these
                // dictionaries.
                dictParentNature.TryGetValue(comboRelationParent.SelectedIndex, out rn);

                _presenter.ParentRelationshipNature = rn;

                RelationshipUpdated(this, null);
            }
        }

        private void comboRelationSpouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {

                RelationshipNature rn = RelationshipNature.UnknownFamilyTie;

                dictSpouseNature.TryGetValue(comboRelationSpouse.SelectedIndex, out rn);

                _presenter.SpouseRelationshipNature = rn;

                RelationshipUpdated(this, null);
            }
        }

        /// <summary>
        /// A status change updates the presenter without raising RelationshipUpdated.
        /// </summary>
        private void comboStatusSpouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                RelationshipStatus rs = RelationshipStatus.Unknown;

                dictSpouseStatus.TryGetValue(comboStatusSpouse.SelectedIndex, out rs);

                _presenter.SpouseRelationshipStatus = rs;
            }
        }

        private void comboRelationChild_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bPublish == true)
            {
                RelationshipNature rn = RelationshipNature.UnknownFamilyTie;

                dictChildNature.TryGetValue(comboRelationChild.SelectedIndex, out rn);

                _presenter.ChildRelationshipNature = rn;

                RelationshipUpdated(this, null);
            }
        }

        /// <summary>
        /// Published through the Composite UI event broker under a global topic, so subscribers
        /// anywhere in the application receive it. It is raised with a null EventArgs.
        /// </summary>
        [EventPublication("Relationship_Updated", PublicationScope.Global)]
         public event EventHandler RelationshipUpdated;

        /// <summary>
        /// The dialog is seeded with the current preferred parents and the parent list. Only OK
        /// applies the choice and the pedigree option, and then the panel reloads.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            using (SetPreferredParentsDialog setPreferredParentsDialog = new SetPreferredParentsDialog())
            {
                setPreferredParentsDialog.PersonSelected = _presenter.SelectedPerson;
                setPreferredParentsDialog.FamilyMemberSelected = _presenter.SelectedFamilyMember;
                setPreferredParentsDialog.PreferredParents = _presenter.GetPreferredParents();
                setPreferredParentsDialog.ParentList = _presenter.GetParentRelationships();
                setPreferredParentsDialog.Initialize();

                if (DialogResult.OK == setPreferredParentsDialog.ShowDialog())
                {
                    _presenter.SetPreferredParents(setPreferredParentsDialog.PreferredParents, setPreferredParentsDialog.chkUpdatePedigree.Checked);
                    InnerRefreshRelationshipEdit(_presenter.SelectedPerson);
                }
            }
        }

        private void chkPreferredParents_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only when the user checks the box. If the dialog is cancelled, the box is
            // unchecked again. That re-enters this handler, but the Checked test stops a second
            // dialog.
            if ((bPublish == true) && (chkPreferredParents.Checked == true))
            {
                using (SetPreferredParentsDialog setPreferredParentsDialog = new SetPreferredParentsDialog())
                {
                    setPreferredParentsDialog.PersonSelected = _presenter.SelectedPerson;
                    setPreferredParentsDialog.FamilyMemberSelected = _presenter.SelectedFamilyMember;
                    setPreferredParentsDialog.PreferredParents = _presenter.GetPreferredParents();
                    setPreferredParentsDialog.ParentList = _presenter.GetParentRelationships();
                    setPreferredParentsDialog.Initialize();

                    if (DialogResult.OK == setPreferredParentsDialog.ShowDialog())
                    {
                        _presenter.SetPreferredParents(setPreferredParentsDialog.PreferredParents, setPreferredParentsDialog.chkUpdatePedigree.Checked);
                        InnerRefreshRelationshipEdit(_presenter.SelectedPerson);
                    }
                    else
                        chkPreferredParents.Checked = false;
                }
            }
        }

        /// <summary>
        /// Scales the image to the label's height, keeps its aspect ratio and centres it
        /// horizontally, after filling the background. Example: a 200x400 image in a 120x100 label
        /// gives width 200*100/400 = 50 and X (120-50)/2 = 35, using integer division.
        /// </summary>
        private void imgPhoto_Paint(object sender, PaintEventArgs e)
        {
            if (imgPhoto.Image != null)
            {
                using (SolidBrush background = new SolidBrush(Settings.Default.ControlLightColor))
                {
                    Rectangle r = new Rectangle();
                    r.Y = 0;
                    r.Height = imgPhoto.ClientRectangle.Height;
                    r.Width = ((imgPhoto.Image.Width * r.Height) / imgPhoto.Image.Height);
                    r.X = (imgPhoto.ClientRectangle.Width - r.Width) / 2;

                    e.Graphics.FillRectangle(background, imgPhoto.ClientRectangle);
                    e.Graphics.DrawImage(imgPhoto.Image, r);
                }
            }
        }

        /// <summary>
        /// Focuses the combo of the visible section, and falls back to the child combo when neither
        /// the parent nor the spouse section is visible.
        /// </summary>
        void IPeopleDetailsEditRelationshipView.ReceiveFocus()
        {
            (panelParent.Visible ? comboRelationParent : (panelSpouse.Visible ? comboRelationSpouse : comboRelationChild)).Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    // While the Note tab is active this key goes through ProcessKeyMessage, so the
                    // note view can handle it. Otherwise normal command handling applies.
                    case Keys.Space | Keys.Control | Keys.MButton:
                        if (_activeTabView == ActiveRelationshipTabView.Note)
                            return base.ProcessKeyMessage(ref msg);
                        else
                            return base.ProcessCmdKey(ref msg, keyData);

                    // Ctrl+Shift+PageUp and Ctrl+Shift+PageDown both toggle between the Note and
                    // Media tabs. With no active tab they do nothing, and the key still goes on to
                    // base handling.
                    case Keys.PageDown | Keys.Control | Keys.Shift:
                    case Keys.PageUp | Keys.Control | Keys.Shift:
                        switch (_activeTabView)
                        {
                            case ActiveRelationshipTabView.Note:
                                this.tabMedia_Click(this.tabMedia, EventArgs.Empty);
                                break;

                            case ActiveRelationshipTabView.Media:
                                this.tabNote_Click(this.tabNote, EventArgs.Empty);
                                break;
                        }
                        break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Also disposes the presenter, which this view owns through CreateNew.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsEditRelationshipView));
            this.panelRelationshipEdit = new VELBELIO.UI.Common.CaptionPanel();
            this.panelTabContainer = new System.Windows.Forms.Panel();
            this.lblTabs = new System.Windows.Forms.Label();
            this.tabContentPanel = new VELBELIO.UI.Common.Panel3D();
            this.tabMedia = new VELBELIO.UI.Common.TabButton();
            this.tabNote = new VELBELIO.UI.Common.TabButton();
            this.panelChild = new System.Windows.Forms.Panel();
            this.comboRelationChild = new System.Windows.Forms.ComboBox();
            this.lblRelationChild = new System.Windows.Forms.Label();
            this.panelSpouse = new System.Windows.Forms.Panel();
            this.lblStatusSpouse = new System.Windows.Forms.Label();
            this.comboStatusSpouse = new System.Windows.Forms.ComboBox();
            this.comboRelationSpouse = new System.Windows.Forms.ComboBox();
            this.chkPreferredSpouse = new System.Windows.Forms.CheckBox();
            this.lblRelationSpouse = new System.Windows.Forms.Label();
            this.panelParent = new System.Windows.Forms.Panel();
            this.grpPreferredParents = new System.Windows.Forms.GroupBox();
            this.lblPreferredMother = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.lblPreferredFather = new System.Windows.Forms.Label();
            this.comboRelationParent = new System.Windows.Forms.ComboBox();
            this.labelRelationParent = new System.Windows.Forms.Label();
            this.chkPreferredParents = new System.Windows.Forms.CheckBox();
            this.panelBioArea = new System.Windows.Forms.Panel();
            this.imgPhoto = new System.Windows.Forms.Label();
            this.txtRelation = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.Label();
            this.panelRelationshipEdit.SuspendLayout();
            this.panelTabContainer.SuspendLayout();
            this.panelChild.SuspendLayout();
            this.panelSpouse.SuspendLayout();
            this.panelParent.SuspendLayout();
            this.grpPreferredParents.SuspendLayout();
            this.panelBioArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRelationshipEdit
            // 
            resources.ApplyResources(this.panelRelationshipEdit, "panelRelationshipEdit");
            this.panelRelationshipEdit.BackColor = System.Drawing.Color.FromArgb(242, 245, 249);
            this.panelRelationshipEdit.BorderColor = System.Drawing.Color.FromArgb(158, 178, 201);
            this.panelRelationshipEdit.BorderRoundedBottom = false;
            this.panelRelationshipEdit.BorderRoundedTop = true;
            this.panelRelationshipEdit.CaptionFont = null;
            this.panelRelationshipEdit.CaptionForeColor = System.Drawing.Color.FromArgb(32, 64, 96);
            this.panelRelationshipEdit.CaptionGradientBegin = System.Drawing.Color.FromArgb(158, 178, 201);
            this.panelRelationshipEdit.CaptionGradientEnd = System.Drawing.Color.FromArgb(96, 116, 160);
            this.panelRelationshipEdit.CaptionGradientPaint = false;
            this.panelRelationshipEdit.CaptionHeight = 27;
            this.panelRelationshipEdit.CaptionTextWidth = -1;
            this.panelRelationshipEdit.CaptionVisible = true;
            this.panelRelationshipEdit.Controls.Add(this.panelTabContainer);
            this.panelRelationshipEdit.Controls.Add(this.panelChild);
            this.panelRelationshipEdit.Controls.Add(this.panelSpouse);
            this.panelRelationshipEdit.Controls.Add(this.panelParent);
            this.panelRelationshipEdit.Controls.Add(this.panelBioArea);
            this.panelRelationshipEdit.FixResize = false;
            this.panelRelationshipEdit.Name = "panelRelationshipEdit";
            this.panelRelationshipEdit.PanelGradientPaint = false;
            // 
            // panelTabContainer
            // 
            resources.ApplyResources(this.panelTabContainer, "panelTabContainer");
            this.panelTabContainer.Controls.Add(this.lblTabs);
            this.panelTabContainer.Controls.Add(this.tabContentPanel);
            this.panelTabContainer.Controls.Add(this.tabMedia);
            this.panelTabContainer.Controls.Add(this.tabNote);
            this.panelTabContainer.Name = "panelTabContainer";
            // 
            // lblTabs
            // 
            resources.ApplyResources(this.lblTabs, "lblTabs");
            this.lblTabs.Name = "lblTabs";
            // 
            // tabContentPanel
            // 
            resources.ApplyResources(this.tabContentPanel, "tabContentPanel");
            this.tabContentPanel.BackColor = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.Draw3D = false;
            this.tabContentPanel.GradientBegin = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.GradientEnd = System.Drawing.Color.FromArgb(204, 220, 238);
            this.tabContentPanel.Name = "tabContentPanel";
            this.tabContentPanel.Resize += new System.EventHandler(this.tabContentPanel_Resize);
            // 
            // tabMedia
            // 
            resources.ApplyResources(this.tabMedia, "tabMedia");
            this.tabMedia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabMedia.Name = "tabMedia";
            this.tabMedia.UseVisualStyleBackColor = false;
            this.tabMedia.Click += new System.EventHandler(this.tabMedia_Click);
            // 
            // tabNote
            // 
            resources.ApplyResources(this.tabNote, "tabNote");
            this.tabNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabNote.Name = "tabNote";
            this.tabNote.UseVisualStyleBackColor = false;
            this.tabNote.Click += new System.EventHandler(this.tabNote_Click);
            // 
            // panelChild
            // 
            resources.ApplyResources(this.panelChild, "panelChild");
            this.panelChild.Controls.Add(this.comboRelationChild);
            this.panelChild.Controls.Add(this.lblRelationChild);
            this.panelChild.Name = "panelChild";
            // 
            // comboRelationChild
            // 
            resources.ApplyResources(this.comboRelationChild, "comboRelationChild");
            this.comboRelationChild.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelationChild.FormattingEnabled = true;
            this.comboRelationChild.Name = "comboRelationChild";
            this.comboRelationChild.SelectedIndexChanged += new System.EventHandler(this.comboRelationChild_SelectedIndexChanged);
            // 
            // lblRelationChild
            // 
            resources.ApplyResources(this.lblRelationChild, "lblRelationChild");
            this.lblRelationChild.Name = "lblRelationChild";
            // 
            // panelSpouse
            // 
            resources.ApplyResources(this.panelSpouse, "panelSpouse");
            this.panelSpouse.Controls.Add(this.lblStatusSpouse);
            this.panelSpouse.Controls.Add(this.comboStatusSpouse);
            this.panelSpouse.Controls.Add(this.comboRelationSpouse);
            this.panelSpouse.Controls.Add(this.chkPreferredSpouse);
            this.panelSpouse.Controls.Add(this.lblRelationSpouse);
            this.panelSpouse.Name = "panelSpouse";
            // 
            // lblStatusSpouse
            // 
            resources.ApplyResources(this.lblStatusSpouse, "lblStatusSpouse");
            this.lblStatusSpouse.Name = "lblStatusSpouse";
            // 
            // comboStatusSpouse
            // 
            resources.ApplyResources(this.comboStatusSpouse, "comboStatusSpouse");
            this.comboStatusSpouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStatusSpouse.FormattingEnabled = true;
            this.comboStatusSpouse.Name = "comboStatusSpouse";
            this.comboStatusSpouse.SelectedIndexChanged += new System.EventHandler(this.comboStatusSpouse_SelectedIndexChanged);
            // 
            // comboRelationSpouse
            // 
            resources.ApplyResources(this.comboRelationSpouse, "comboRelationSpouse");
            this.comboRelationSpouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelationSpouse.FormattingEnabled = true;
            this.comboRelationSpouse.Name = "comboRelationSpouse";
            this.comboRelationSpouse.SelectedIndexChanged += new System.EventHandler(this.comboRelationSpouse_SelectedIndexChanged);
            // 
            // chkPreferredSpouse
            // 
            resources.ApplyResources(this.chkPreferredSpouse, "chkPreferredSpouse");
            this.chkPreferredSpouse.Checked = true;
            this.chkPreferredSpouse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPreferredSpouse.FlatAppearance.BorderSize = 0;
            this.chkPreferredSpouse.Name = "chkPreferredSpouse";
            this.chkPreferredSpouse.UseVisualStyleBackColor = true;
            this.chkPreferredSpouse.Click += new System.EventHandler(this.chkPreferredSpouse_CheckedChanged);
            // 
            // lblRelationSpouse
            // 
            resources.ApplyResources(this.lblRelationSpouse, "lblRelationSpouse");
            this.lblRelationSpouse.Name = "lblRelationSpouse";
            // 
            // panelParent
            // 
            resources.ApplyResources(this.panelParent, "panelParent");
            this.panelParent.Controls.Add(this.grpPreferredParents);
            this.panelParent.Controls.Add(this.comboRelationParent);
            this.panelParent.Controls.Add(this.labelRelationParent);
            this.panelParent.Controls.Add(this.chkPreferredParents);
            this.panelParent.Name = "panelParent";
            // 
            // grpPreferredParents
            // 
            resources.ApplyResources(this.grpPreferredParents, "grpPreferredParents");
            this.grpPreferredParents.Controls.Add(this.lblPreferredMother);
            this.grpPreferredParents.Controls.Add(this.btnChange);
            this.grpPreferredParents.Controls.Add(this.lblPreferredFather);
            this.grpPreferredParents.Name = "grpPreferredParents";
            this.grpPreferredParents.TabStop = false;
            // 
            // lblPreferredMother
            // 
            resources.ApplyResources(this.lblPreferredMother, "lblPreferredMother");
            this.lblPreferredMother.AutoEllipsis = true;
            this.lblPreferredMother.Name = "lblPreferredMother";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // lblPreferredFather
            // 
            resources.ApplyResources(this.lblPreferredFather, "lblPreferredFather");
            this.lblPreferredFather.AutoEllipsis = true;
            this.lblPreferredFather.Name = "lblPreferredFather";
            // 
            // comboRelationParent
            // 
            resources.ApplyResources(this.comboRelationParent, "comboRelationParent");
            this.comboRelationParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelationParent.FormattingEnabled = true;
            this.comboRelationParent.Name = "comboRelationParent";
            this.comboRelationParent.SelectedIndexChanged += new System.EventHandler(this.comboRelationParent_SelectedIndexChanged);
            // 
            // labelRelationParent
            // 
            resources.ApplyResources(this.labelRelationParent, "labelRelationParent");
            this.labelRelationParent.Name = "labelRelationParent";
            // 
            // chkPreferredParents
            // 
            resources.ApplyResources(this.chkPreferredParents, "chkPreferredParents");
            this.chkPreferredParents.Checked = true;
            this.chkPreferredParents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPreferredParents.Name = "chkPreferredParents";
            this.chkPreferredParents.UseVisualStyleBackColor = true;
            this.chkPreferredParents.CheckedChanged += new System.EventHandler(this.chkPreferredParents_CheckedChanged);
            this.chkPreferredParents.Click += new System.EventHandler(this.chkPreferredParent_CheckedChanged);
            // 
            // panelBioArea
            // 
            resources.ApplyResources(this.panelBioArea, "panelBioArea");
            this.panelBioArea.Controls.Add(this.imgPhoto);
            this.panelBioArea.Controls.Add(this.txtRelation);
            this.panelBioArea.Controls.Add(this.txtName);
            this.panelBioArea.Name = "panelBioArea";
            // 
            // imgPhoto
            // 
            resources.ApplyResources(this.imgPhoto, "imgPhoto");
            this.imgPhoto.BackColor = System.Drawing.Color.Transparent;
            this.imgPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgPhoto.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Paint += new System.Windows.Forms.PaintEventHandler(this.imgPhoto_Paint);
            // 
            // txtRelation
            // 
            resources.ApplyResources(this.txtRelation, "txtRelation");
            this.txtRelation.AutoEllipsis = true;
            this.txtRelation.BackColor = System.Drawing.Color.Transparent;
            this.txtRelation.Name = "txtRelation";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.AutoEllipsis = true;
            this.txtName.BackColor = System.Drawing.Color.Transparent;
            this.txtName.Name = "txtName";
            // 
            // PeopleDetailsEditRelationshipView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelRelationshipEdit);
            this.Name = "PeopleDetailsEditRelationshipView";
            this.panelRelationshipEdit.ResumeLayout(false);
            this.panelTabContainer.ResumeLayout(false);
            this.panelChild.ResumeLayout(false);
            this.panelChild.PerformLayout();
            this.panelSpouse.ResumeLayout(false);
            this.panelSpouse.PerformLayout();
            this.panelParent.ResumeLayout(false);
            this.panelParent.PerformLayout();
            this.grpPreferredParents.ResumeLayout(false);
            this.panelBioArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public VELBELIO.UI.Common.CaptionPanel panelRelationshipEdit;
        private System.Windows.Forms.CheckBox chkPreferredSpouse;
        private System.Windows.Forms.ComboBox comboRelationSpouse;
        private System.Windows.Forms.Label lblRelationSpouse;
        private System.Windows.Forms.Panel panelParent;
        private System.Windows.Forms.ComboBox comboRelationParent;
        private System.Windows.Forms.Label labelRelationParent;
        private System.Windows.Forms.Panel panelSpouse;
        private System.Windows.Forms.Panel panelBioArea;
        private System.Windows.Forms.Label lblStatusSpouse;
        private System.Windows.Forms.ComboBox comboStatusSpouse;
        private System.Windows.Forms.CheckBox chkPreferredParents;
        private System.Windows.Forms.Label imgPhoto;
        private System.Windows.Forms.Label txtRelation;
        private System.Windows.Forms.Label txtName;
        private System.Windows.Forms.GroupBox grpPreferredParents;
        private System.Windows.Forms.Label lblPreferredMother;
        private System.Windows.Forms.Label lblPreferredFather;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Panel panelChild;
        private System.Windows.Forms.ComboBox comboRelationChild;
        private System.Windows.Forms.Label lblRelationChild;
        private System.Windows.Forms.Panel panelTabContainer;
        private System.Windows.Forms.Label lblTabs;
        private VELBELIO.UI.Common.Panel3D tabContentPanel;
        private VELBELIO.UI.Common.TabButton tabMedia;
        private VELBELIO.UI.Common.TabButton tabNote;
    }
}
