/*
 * Shows one couple: both partners' names, birth and death, a button for each partner's preferred
 * parents, the preferred marriage fact and a grid of children. ShowFamily is the single fill path.
 * It stores the couple, the focus person and both sides, fills the labels and the grid, and then
 * marks the focus person. Clicks never refill the panel themselves; they pass a FamilyInfo to the
 * presenter's SubSelect, or a person to Select. The _loading flag is raised while the panel fills
 * or marks, so the grid's SelectionChanged handler does not treat row selection set by code as a
 * new pick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// The family group of the selected person: the couple (names, birth and death), their
    /// parents' buttons, the marriage line and the children grid. Clicks select the person
    /// clicked; the presenter hands the selection out and the tree changes in.
    /// </summary>
    [SmartPart]
    public partial class PeopleCollectionFamilyPanel
    {
        private System.ComponentModel.IContainer components;
        private VELBELIO.Shared.Controls.EnlargeButton enlargeButton;
        private Panel panelChildren;
        private DataGridViewEx dataGridViewChildren;
        private DataGridViewImageColumn NavigateColumn;
        private DataGridViewImageColumn BlendedColumn;
        private DataGridViewTextBoxColumn ChildrenColumn;
        private DataGridViewTextBoxColumn SexColumn;
        private DataGridViewTextBoxColumn BirthColumn;
        private DataGridViewTextBoxColumn DeathColumn;
        private DataGridViewImageColumn LdsColumn;
        private TableLayoutPanel panelMarriage;
        private Label lblHorzSpacer2;
        private Label labelMarriage2;
        private Label lblHorzSpacer1;
        private Label labelMarriageInfo2;
        private ToolStrip toolStrip1;
        private ToolStripButton buttonEditMarriage2;
        private ToolStripButton buttonChildOrderMoveUp2;
        private ToolStripButton buttonChildOrderMoveDown2;
        private ToolStripButton buttonChildOrderSort2;
        private ToolStripButton buttonBlendedFamilies2;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelSpouse1BackPanel;
        private Panel panelSpouse1;
        private LDSOrdinance ldsOrdinance1;
        private LabelMouseTransparent labelSpouse1BirthDate;
        private LabelMouseTransparent labelSpouse1BirthPlace;
        private LabelMouseTransparent labelSpouse1DeathDate;
        private LabelMouseTransparent labelSpouse1DeathPlace;
        private LabelMouseTransparent labelSpouse1SpousesCount;
        private Button buttonSpouse1Spouses;
        private LabelMouseTransparent labelSpouse1Name;
        private LabelMouseTransparent labelSpouse1Died;
        private LabelMouseTransparent labelSpouse1Born;
        private Panel panelSpouse2BackPanel;
        private Panel panelSpouse2;
        private LDSOrdinance ldsOrdinance2;
        private LabelMouseTransparent labelSpouse2BirthDate;
        private LabelMouseTransparent labelSpouse2BirthPlace;
        private LabelMouseTransparent labelSpouse2DeathDate;
        private LabelMouseTransparent labelSpouse2SpousesCount;
        private Button buttonSpouse2Spouses;
        private LabelMouseTransparent labelSpouse2DeathPlace;
        private LabelMouseTransparent labelSpouse2Name;
        private LabelMouseTransparent labelSpouse2Died;
        private LabelMouseTransparent labelSpouse2Born;
        private ImageList imageListFamilyPanel;
        private ContextMenuStrip contextMenuStripSpouse1Spouses;
        private ContextMenuStrip contextMenuStripSpouse2Spouses;
        private ContextMenuStrip contextMenuStripChildParents;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private GradientImageButton buttonMaternalParents;
        private GradientImageButton buttonPaternalParents;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private ToolStrip miniToolStrip;

        // The enlarge/reduce state of _Custom.cs.
        private bool _showBlendedFamilies;
        /// <summary>
        /// Rows in grid order with their blended kind. Grid row n is _children[n], which
        /// CellFormatting relies on.
        /// </summary>
        private List<(IChild Child, BlendedFamilyType Type)> _children;
        private Dictionary<Control, EoteUtils.CtrlState> _ctrlOriginalData;
        private Dictionary<ToolStripItem, Image> _toolStripOriginalImages;
        private (DataGridViewColumn column, bool isFrozen, bool autosizeIsUnassigned)[] _dataGridColumnsFrozenState;
        private LDSOrdinance _ldsOrdinance;
        private Size _ldsOrdinance1ButtonSize;
        private Size _ldsOrdinance2ButtonSize;
        private Size _ldsOrdinanceButtonSize;
        private Font _ldsOriginalFont;
        private Font _ldsEnlargedFont;
        private Font _dataGridViewChildrenFont;
        private float _ldsEnlargedScaleX;
        private float _ldsEnlargedScaleY;
        private int _dataGridViewChildrenOrdinanceColumnWidth;
        private int _dataGridViewChildrenNavigateColumnWidth;
        private int _dataGridViewChildrenChildrenColumnWidth;
        private int _dataGridViewChildrenSexColumnWidth;
        private int _dataGridViewBlendedColumnWidth;
        private int _dataGridViewChildrenColumnHeaderHeight;
        private int _dataGridViewChildrenRowHeight;
        private int _dataGridViewChildrenRowMinHeight;
        private Image _buttonSpouse1SpousesOriginalImage;
        private Image _buttonSpouse2SpousesOriginalImage;
        private Image _buttonEditMarriage2OriginalImage;
        private Image _buttonChildOrderMoveUp2OriginalImage;
        private Image _buttonChildOrderMoveDown2OriginalImage;
        private Image _buttonChildOrderSort2OriginalImage;
        private Image _buttonBlendedFamilies2OriginalImage;
        private Image _buttonPaternalParentsOriginalImage;
        private Image _buttonMaternalParentsOriginalImage;

        private PeopleCollectionFamilyPanelPresenter _presenter;
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// The marked person: a partner, a child, or null when ShowFamily was given no focus.
        /// </summary>
        private IPerson _focusPerson;
        private IRelationship _relationship;
        /// <summary>
        /// Spouse 1 is the couple's Primary. With no couple, it is the focus person unless that
        /// person is Female.
        /// </summary>
        private IPerson _spouse1;
        /// <summary>
        /// Spouse 2 is the couple's Secondary. With no couple, it is the focus person only when
        /// that person is Female.
        /// </summary>
        private IPerson _spouse2;
        /// <summary>
        /// True while the panel sets rows or selection itself, so SelectionChanged ignores those
        /// changes.
        /// </summary>
        private bool _loading;

        public PeopleCollectionFamilyPanel()
        {
            InitializeComponent();
            SetTableLayout(tableLayoutPanel2, new ColumnStyle(SizeType.Percent, 50), new ColumnStyle(SizeType.Percent, 50));
            SetTableLayout(tableLayoutPanel3, new ColumnStyle(SizeType.Percent, 100), new ColumnStyle(SizeType.AutoSize));
            SetTableLayout(tableLayoutPanel1, new ColumnStyle(SizeType.Percent, 50), new ColumnStyle(SizeType.Percent, 50));
            // The marriage row uses auto-sized ends around a stretching middle, and three rows:
            // 2-pixel spacers around an auto-sized middle row.
            SetTableLayout(panelMarriage, new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Percent, 100), new ColumnStyle(SizeType.AutoSize));
            panelMarriage.RowStyles.Add(new RowStyle(SizeType.Absolute, 2));
            panelMarriage.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            panelMarriage.RowStyles.Add(new RowStyle(SizeType.Absolute, 2));
            dataGridViewChildren.ColumnHeadersDefaultCellStyle.BackColor = Color.SteelBlue;
            // No ordinances are kept in this tree: their buttons and column stay out.
            ldsOrdinance1.Visible = false;
            ldsOrdinance2.Visible = false;
            // The LDS column is removed rather than hidden, so UpdateChildLdsImages finds it
            // missing and returns at once. BlendedColumn is only hidden, and FillChildren shows it
            // again when blended families are on.
            dataGridViewChildren.Columns.Remove(LdsColumn);
            BlendedColumn.Visible = false;
        }

        [CreateNew]
        public PeopleCollectionFamilyPanelPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Every click handler and PersonDeleted go through _presenter, so this must be set
                // before the panel is used.
                _presenter.View = this;
            }
        }

        private bool IsEnlarged { get; set; }

        private bool WasEnlarged { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // _toolTip is not created in the components container, so it is disposed
                // separately.
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IPeopleCollectionFamilyPanel

        /// <summary>Shows the family of the person (or the couple given with them).</summary>
        public void UpdatePerson(FamilyInfo info)
        {
            IPerson person = info?.FocusPerson;
            // With no Union, the focus person's preferred couple is shown. A null info passes null
            // for both, which empties the panel.
            ShowFamily(info?.Union ?? person?.GetPreferredRelationship(), person);
        }

        /// <summary>A person picked inside the family is marked; one outside it brings their family.</summary>
        public void SelectedPersonInfo(FamilyInfo e)
        {
            if (e == null || e.FocusPerson == null)
            {
                return;
            }

            // A different couple named in e, or a person not shown here, reloads the whole panel.
            // Otherwise only the marking moves. A null Union with the person already in the family
            // keeps the current couple.
            if ((e.Union != null && e.Union != _relationship) || !InFamily(e.FocusPerson))
            {
                UpdatePerson(e);
                return;
            }
            _focusPerson = e.FocusPerson;
            MarkFocus();
        }

        public void ReceiveFocus()
        {
            dataGridViewChildren.Focus();
        }

        /// <summary>Forgets a couple shown that is no longer in the tree.</summary>
        public void CleanTempRelationships()
        {
            // Asks the couple's Primary, or else its Secondary, whether it still lists the couple.
            // The panel reloads only when that partner exists and no longer lists it; a couple
            // with neither partner is left as is.
            if (_relationship != null && !(_relationship.Primary ?? _relationship.Secondary)?.GetRelationships(false).Contains(_relationship) == true)
            {
                // The focus person's preferred couple takes the place of the one that is gone.
                ShowFamily(_focusPerson?.GetPreferredRelationship(), _focusPerson);
            }
        }

        public IPerson GetSelectedPerson()
        {
            return _focusPerson;
        }

        public void ReloadPeople()
        {
            ShowFamily(_relationship, _focusPerson);
        }

        public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            ReloadPeople();
        }

        /// <summary>After a deletion, shows the selected person when the one shown is gone.</summary>
        public void PersonDeleted()
        {
            IPerson selected = _presenter.SelectedPerson;
            // The focus person is looked up by ID. If the data service no longer has them, the
            // presenter's selected person is shown with their preferred couple; otherwise only a
            // couple that has vanished is dropped.
            if (_focusPerson != null && _presenter.DataService.People.Get(_focusPerson.ID) == null)
            {
                ShowFamily(selected?.GetPreferredRelationship(), selected);
            }
            else
            {
                CleanTempRelationships();
            }
        }

        public void LoadNewRelationship(IRelationship rel)
        {
            // The new couple is shown with its Primary, or else its Secondary, as the focus
            // person.
            ShowFamily(rel, rel?.Primary ?? rel?.Secondary);
        }

        public void RefreshLdsOrdinances()
        {
            UpdateChildLdsImages();
        }

        #endregion

        /// <summary>Fills the panel with the couple (or the person alone) and their children.</summary>
        private void ShowFamily(IRelationship relationship, IPerson focus)
        {
            // _loading stays true through the fill, so adding and clearing rows does not send a
            // selection; MarkFocus raises it again on its own.
            _loading = true;
            _relationship = relationship;
            _focusPerson = focus;
            // With no couple, a focus person who is not Female goes on the first side, so a lone
            // male, or a person of unknown sex, shows as spouse 1 with spouse 2 empty.
            _spouse1 = relationship != null ? relationship.Primary : focus?.Sex == Sex.Female ? null : focus;
            _spouse2 = relationship != null ? relationship.Secondary : focus?.Sex == Sex.Female ? focus : null;
            ShowSpouse(_spouse1, labelSpouse1Name, labelSpouse1BirthDate, labelSpouse1BirthPlace, labelSpouse1DeathDate, labelSpouse1DeathPlace, labelSpouse1SpousesCount, buttonSpouse1Spouses);
            ShowSpouse(_spouse2, labelSpouse2Name, labelSpouse2BirthDate, labelSpouse2BirthPlace, labelSpouse2DeathDate, labelSpouse2DeathPlace, labelSpouse2SpousesCount, buttonSpouse2Spouses);
            ShowParents(buttonPaternalParents, _spouse1);
            ShowParents(buttonMaternalParents, _spouse2);
            // Shows only the preferred marriage fact, as "date, place". An empty part is dropped,
            // so a date alone appears with no trailing comma.
            IFact marriage = relationship?.Facts.GetPreferred(FactTypeID.Marriage);
            labelMarriageInfo2.Text = marriage == null ? string.Empty : string.Join(", ", new[] { marriage.ToString("d"), marriage.ToString("p") }.Where(s => s.Length > 0));
            // Editing the marriage needs a couple, so for a lone person the button stays disabled.
            buttonEditMarriage2.Enabled = relationship != null;
            FillChildren();
            _loading = false;
            MarkFocus();
        }

        private void ShowSpouse(IPerson person, Label name, Label birthDate, Label birthPlace, Label deathDate, Label deathPlace, Label count, Button others)
        {
            name.Text = person?.ToString() ?? string.Empty;
            birthDate.Text = person?.Birth?.ToString("d") ?? string.Empty;
            birthPlace.Text = person?.Birth?.ToString("p") ?? string.Empty;
            deathDate.Text = person?.Death?.ToString("d") ?? string.Empty;
            deathPlace.Text = person?.Death?.ToString("p") ?? string.Empty;
            // Counts the person's couples other than the one shown. With three couples in all, the
            // label shows 2 and the button appears; with none, the label is blank and the button
            // is hidden.
            int otherCount = OtherRelationships(person).Count;
            count.Text = otherCount > 0 ? otherCount.ToString() : string.Empty;
            others.Visible = otherCount > 0;
        }

        private void ShowParents(GradientImageButton button, IPerson person)
        {
            IRelationship parents = person?.GetPreferredParents();
            button.Tag = parents;
            // The parents who are present, joined by " & "; a single known parent shows alone.
            button.Text = parents == null ? string.Empty : string.Join(" & ", new[] { parents.Primary, parents.Secondary }.Where(p => p != null));
            // -1 when there are no preferred parents; otherwise Primary's ID, or Secondary's when
            // Primary is missing.
            button.PersonId = parents == null ? -1 : (int)(parents.Primary ?? parents.Secondary).ID;
            button.Enabled = parents != null;
        }

        private List<IRelationship> OtherRelationships(IPerson person)
        {
            // Compares by reference against _relationship, so it is only right after ShowFamily
            // has stored the new couple, which happens before ShowSpouse and FillChildren run.
            return person == null ? new List<IRelationship>() : person.GetRelationships(false).Where(r => r != _relationship).ToList();
        }

        /// <summary>The couple's children, and with blended families on the partners' children of their other couples.</summary>
        private void FillChildren()
        {
            // Rebuilt on every fill. The couple's own children come first as Ours. With blended
            // families on, the children of spouse 1's other couples follow as His, then those of
            // spouse 2's other couples as Hers.
            _children = new List<(IChild Child, BlendedFamilyType Type)>();
            if (_relationship != null)
            {
                _children.AddRange(_relationship.GetChildren(false).Select(c => (c, BlendedFamilyType.Ours)));
            }

            if (_showBlendedFamilies)
            {
                _children.AddRange(OtherRelationships(_spouse1).SelectMany(r => r.GetChildren(false)).Select(c => (c, BlendedFamilyType.His)));
                _children.AddRange(OtherRelationships(_spouse2).SelectMany(r => r.GetChildren(false)).Select(c => (c, BlendedFamilyType.Hers)));
            }
            BlendedColumn.Visible = _showBlendedFamilies;
            // Rows are rebuilt in _children order, which keeps grid index and list index in step.
            dataGridViewChildren.Rows.Clear();
            foreach ((IChild child, BlendedFamilyType type) in _children)
            {
                IPerson person = child.Person;
                // The two image cells start empty and are set just below. A missing birth or death
                // leaves that cell null.
                int index = dataGridViewChildren.Rows.Add(null, null, person.ToString(), SexText(person.Sex), person.Birth?.ToString("d"), person.Death?.ToString("d"));
                DataGridViewRow row = dataGridViewChildren.Rows[index];
                row.Tag = child;
                SetChildArrow(person, (DataGridViewImageCell)row.Cells[NavigateColumn.Index]);
                SetBlendedFamilyImage(type, (DataGridViewImageCell)row.Cells[BlendedColumn.Index]);
            }
            // Any selection made while adding rows is cleared, so MarkFocus starts from nothing.
            dataGridViewChildren.ClearSelection();
        }

        private static string SexText(Sex sex)
        {
            return sex == Sex.Male ? "M" : sex == Sex.Female ? "F" : string.Empty;
        }

        private bool InFamily(IPerson person)
        {
            // Uses reference equality. The person counts as in the family if they are either
            // partner or any listed child, blended children included.
            return person == _spouse1 || person == _spouse2 || (_children != null && _children.Any(c => c.Child.Person == person));
        }

        /// <summary>Marks the focus person: their spouse panel, or their row in the children grid.</summary>
        private void MarkFocus()
        {
            _loading = true;
            // The null check stops an empty side from being tinted when the focus is also null,
            // since that side's spouse is null too.
            panelSpouse1.BackColor = _focusPerson != null && _focusPerson == _spouse1 ? Color.LightSteelBlue : Color.White;
            panelSpouse2.BackColor = _focusPerson != null && _focusPerson == _spouse2 ? Color.LightSteelBlue : Color.White;
            dataGridViewChildren.ClearSelection();
            foreach (DataGridViewRow row in dataGridViewChildren.Rows)
            {
                // Every row's Tag is an IChild, set by FillChildren. Every row whose child is the
                // focus person is selected, so a child listed twice is marked twice.
                if (((IChild)row.Tag).Person == _focusPerson)
                {
                    row.Selected = true;
                }
            }

            _loading = false;
        }

        /// <summary>The arrow of a child who has a family of their own to go to.</summary>
        private void SetChildArrow(IPerson person, DataGridViewImageCell cell)
        {
            bool hasFamily = HasFamily(person);
            // A child with no couple gets a 1×1 bitmap rather than null, so the image cell shows
            // no missing-image mark.
            cell.Value = hasFamily ? Glyph(Color.SteelBlue, NavigateColumn.Width, true) : new Bitmap(1, 1);
            cell.ToolTipText = hasFamily ? person.ToString() : string.Empty;
        }

        private static bool HasFamily(IPerson person)
        {
            return person.GetRelationships(false).Count > 0;
        }

        /// <summary>Marks a child his (blue), hers (red) or ours (green).</summary>
        private void SetBlendedFamilyImage(BlendedFamilyType type, DataGridViewImageCell cell)
        {
            // Anything other than Ours or His, including Hers, is drawn red.
            Color color = type == BlendedFamilyType.Ours ? Color.SeaGreen : type == BlendedFamilyType.His ? Color.RoyalBlue : Color.IndianRed;
            cell.Value = Glyph(color, BlendedColumn.Width, false);
            cell.ToolTipText = type.ToString();
        }

        private static Bitmap Glyph(Color color, int width, bool arrow)
        {
            // Side length is the column width capped at 24, minus 6, and at least 8. Width 20
            // gives 14, width 40 gives 18, width 10 gives 8.
            int size = Math.Max(8, Math.Min(width, 24) - 6);
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (arrow)
                {
                    // A triangle pointing right: from the two left corners to the middle of the
                    // right edge, inset by one pixel.
                    g.FillPolygon(brush, new[] { new Point(1, 1), new Point(size - 1, size / 2), new Point(1, size - 1) });
                }
                else
                {
                    // The dot fills the square less a one-pixel margin on each side.
                    g.FillEllipse(brush, 1, 1, size - 2, size - 2);
                }
            }
            return bitmap;
        }

        private void CreateLdsOrdinanceForImageGeneration()
        {
            if (_ldsOrdinance == null)
            {
                // Built once, horizontal and the size of the first partner's control, then reused
                // as an off-screen stamp for every row.
                _ldsOrdinance = new LDSOrdinance { Orientation = VELBELIO.UI.Common.Orientation.Horizontal, Size = ldsOrdinance1.Size };
            }
        }

        /// <summary>Draws each child's ordinance buttons into the LDS column, when it is shown.</summary>
        private void UpdateChildLdsImages()
        {
            // Nothing is drawn unless the LDS column is in the grid and the stamp exists.
            if (!dataGridViewChildren.Columns.Contains(LdsColumn) || _ldsOrdinance == null)
            {
                return;
            }

            foreach (DataGridViewRow row in dataGridViewChildren.Rows)
            {
                // The single stamp is pointed at each child in turn and copied into a new bitmap
                // for that row, so the rows never share an image.
                _ldsOrdinance.SelectedPerson = ((IChild)row.Tag).Person;
                Bitmap image = new Bitmap(_ldsOrdinance.Width, _ldsOrdinance.Height);
                _ldsOrdinance.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                row.Cells[LdsColumn.Index].Value = image;
            }
        }

        private static void SetTableLayout(TableLayoutPanel panel, params ColumnStyle[] columns)
        {
            // Replaces the column styles set up in InitializeComponent and makes ColumnCount
            // match, so the panel has exactly as many columns as styles given.
            panel.ColumnStyles.Clear();
            panel.ColumnCount = columns.Length;
            foreach (ColumnStyle column in columns)
            {
                panel.ColumnStyles.Add(column);
            }
        }

        private IChild SelectedChild
        {
            get
            {
                // The first selected row's child, or null when nothing is selected. MarkFocus can
                // leave several rows selected.
                return dataGridViewChildren.SelectedRows.Count == 0 ? null : dataGridViewChildren.SelectedRows[0].Tag as IChild;
            }
        }

        #region Designer handlers

        private void FamilyPanel_OnClick(object sender, EventArgs e)
        {
            Focus();
        }

        private void PeopleCollection_OnResize(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        private void enlargeButton_CheckedChanged(object sender, EventArgs e)
        {
            ToggleEnlarged();
        }

        /// <summary>Enlarges the panel, or reduces it when it is enlarged (enlarge button, Ctrl+Shift+2).</summary>
        internal void ToggleEnlarged()
        {
            // WasEnlarged picks the direction. Reducing also clears IsEnlarged here; the enlarge
            // branch sets no flag in this method.
            if (WasEnlarged)
            {
                DoReduce();
                IsEnlarged = false;
            }
            else
            {
                DoEnlarge();
            }
        }

        private void Spouse1Panel_Click(object sender, MouseEventArgs e)
        {
            SubSelect(_spouse1);
        }

        private void Spouse2Panel_Click(object sender, MouseEventArgs e)
        {
            SubSelect(_spouse2);
        }

        private void Spouse1Panel_DoubleClick(object sender, MouseEventArgs e)
        {
            // A double click opens the editor for that partner; an empty side does nothing.
            if (_spouse1 != null)
            {
                _presenter.EditFactContainer(_spouse1);
            }
        }

        private void Spouse2Panel_DoubleClick(object sender, MouseEventArgs e)
        {
            if (_spouse2 != null)
            {
                _presenter.EditFactContainer(_spouse2);
            }
        }

        private void SubSelect(IPerson person)
        {
            if (person != null)
            {
                // Passing the current couple as Union means SelectedPersonInfo, given this
                // FamilyInfo, keeps the couple and only moves the marking.
                _presenter.SubSelect(new FamilyInfo { FocusPerson = person, Union = _relationship });
            }
        }

        private void ButtonSpouse1Spouses_Click(object sender, EventArgs e)
        {
            ShowOtherSpouses(_spouse1, contextMenuStripSpouse1Spouses, buttonSpouse1Spouses);
        }

        private void buttonSpouse2Spouses_Click(object sender, EventArgs e)
        {
            ShowOtherSpouses(_spouse2, contextMenuStripSpouse2Spouses, buttonSpouse2Spouses);
        }

        private void buttonSpouse1Spouses_MouseHover(object sender, EventArgs e)
        {
            // Lists the partner's other couples, one per line, below the button for three seconds.
            _toolTip.Show(SpousesTip(_spouse1), buttonSpouse1Spouses, 0, buttonSpouse1Spouses.Height, 3000);
        }

        private void buttonSpouse2Spouses_MouseHover(object sender, EventArgs e)
        {
            _toolTip.Show(SpousesTip(_spouse2), buttonSpouse2Spouses, 0, buttonSpouse2Spouses.Height, 3000);
        }

        private string SpousesTip(IPerson person)
        {
            return string.Join(Environment.NewLine, OtherRelationships(person).Select(r => CoupleText(r, person)));
        }

        private static string CoupleText(IRelationship relationship, IPerson person)
        {
            // The partner is whichever side is not the person; a missing partner shows the
            // unknown-spouse text.
            IPerson partner = relationship.Primary == person ? relationship.Secondary : relationship.Primary;
            return partner?.ToString() ?? GlobalStrings.UnknownSpouseLabel;
        }

        /// <summary>The menu of the person's other couples; picking one shows it.</summary>
        private void ShowOtherSpouses(IPerson person, ContextMenuStrip menu, Control button)
        {
            // The hover tooltip is hidden first, so it does not cover the menu anchored under the
            // button.
            _toolTip.Hide(button);
            ShowCoupleMenu(menu, button, new Point(0, button.Height), OtherRelationships(person), r => CoupleText(r, person), person);
        }

        private void ShowCoupleMenu(ContextMenuStrip menu, Control control, Point location, List<IRelationship> couples, Func<IRelationship, string> text, IPerson focus)
        {
            // With no couples the menu is neither rebuilt nor shown.
            if (couples.Count == 0)
            {
                return;
            }

            menu.Items.Clear();
            foreach (IRelationship couple in couples)
            {
                // Ampersands are doubled so a name such as "Ann & Bob" shows literally instead of
                // as a mnemonic. Each item selects its couple with the given focus; with no focus
                // (the parents menu), the couple's Primary is used, or else its Secondary.
                menu.Items.Add(text(couple).Replace("&", "&&"), null, (s, a) => _presenter.SubSelect(new FamilyInfo { FocusPerson = focus ?? couple.Primary ?? couple.Secondary, Union = couple }));
            }

            menu.Show(control, location);
        }

        private void buttonEditMarriage_Click(object sender, EventArgs e)
        {
            if (_relationship != null)
            {
                _presenter.EditFactContainer(_relationship);
            }
        }

        private void buttonChildOrderMoveUp_Click(object sender, EventArgs e)
        {
            MoveSelectedChild(-1);
        }

        private void buttonChildOrderMoveDown_Click(object sender, EventArgs e)
        {
            MoveSelectedChild(1);
        }

        private void MoveSelectedChild(int step)
        {
            IChild child = SelectedChild;
            // Only the couple's own children can be moved, so a blended child selected in the grid
            // is ignored.
            if (child == null || _relationship == null || !_relationship.GetChildren(false).Contains(child))
            {
                return;
            }

            // After the presenter moves the child by step, the panel is refilled and the same
            // child reselected, so repeated clicks keep moving it.
            _presenter.MoveChild(_relationship, child, step);
            ReloadPeople();
            SelectChild(child);
        }

        private void SelectChild(IChild child)
        {
            // Matches rows by reference to the IChild, and does so under _loading so the grid's
            // change does not send a new selection.
            _loading = true;
            foreach (DataGridViewRow row in dataGridViewChildren.Rows)
            {
                row.Selected = row.Tag == child;
            }

            _loading = false;
        }

        private void buttonChildOrderSort_Click(object sender, EventArgs e)
        {
            if (_relationship == null)
            {
                return;
            }

            IChild selected = SelectedChild;
            // The panel is refilled only when the presenter reports a change; the selected child
            // is restored either way.
            if (_presenter.SortChildren(_relationship))
            {
                ReloadPeople();
            }

            if (selected != null)
            {
                SelectChild(selected);
            }
        }

        private void buttonBlendedFamilies_CheckedChanged(object sender, EventArgs e)
        {
            // The toggle takes effect through a full refill, which rebuilds _children with or
            // without the His and Hers rows.
            _showBlendedFamilies = buttonBlendedFamilies2.Checked;
            ReloadPeople();
            UpdateChildBlendedImages();
        }

        private void buttonPaternalParents_Click(object sender, EventArgs e)
        {
            SelectParents(buttonPaternalParents);
        }

        private void buttonMaternalParents_Click(object sender, EventArgs e)
        {
            SelectParents(buttonMaternalParents);
        }

        private void SelectParents(GradientImageButton button)
        {
            // ShowParents stores the parents' couple in the Tag, or null when there are none, and
            // the pattern test skips null.
            if (button.Tag is IRelationship parents)
            {
                _presenter.SubSelect(new FamilyInfo { FocusPerson = parents.Primary ?? parents.Secondary, Union = parents });
            }
        }

        /// <summary>A child picked in the grid becomes the selected person; while the Person layout is in front (Mono selects a row as the layouts switch) it picks nobody.</summary>
        private void dataGridViewChildren_SelectionChanged(object sender, EventArgs e)
        {
            IChild child = SelectedChild;
            // Skips changes made while filling or marking, an empty selection, reselecting the
            // focus person, and any pick while the presenter's work item is not active.
            if (_loading || child == null || child.Person == _focusPerson || _presenter.WorkItem.Status != Microsoft.Practices.CompositeUI.WorkItemStatus.Active)
            {
                return;
            }

            _presenter.SubSelect(new FamilyInfo { FocusPerson = child.Person, Union = _relationship });
        }

        private void dataGridViewChildren_VisibleChanged(object sender, EventArgs e)
        {
            if (dataGridViewChildren.Visible)
            {
                // MarkFocus runs under _loading, so marking again here never sends a selection.
                MarkFocus();
            }
        }

        /// <summary>A double click on a child goes to the child's own family.</summary>
        private void dataGridViewChildren_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridViewChildren.HitTest(e.X, e.Y);
            // A header row (index -1) or an empty area does nothing. Select is called without a
            // Union, unlike SubSelect.
            if (hit.RowIndex >= 0 && dataGridViewChildren.Rows[hit.RowIndex].Tag is IChild child)
            {
                _presenter.Select(child.Person);
            }
        }

        /// <summary>A click on a child's arrow goes to their family; a right click lists the child's parent couples.</summary>
        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridViewChildren.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0 || !(dataGridViewChildren.Rows[hit.RowIndex].Tag is IChild child))
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // A right click anywhere on a child row lists the child's parent couples. A null
                // focus makes each item focus on the couple's Primary, or else its Secondary.
                ShowCoupleMenu(contextMenuStripChildParents, dataGridViewChildren, e.Location, child.Person.GetParents().ToList(),
                    r => string.Join(" & ", new[] { r.Primary, r.Secondary }.Where(p => p != null)), null);
            }
            else if (hit.ColumnIndex == NavigateColumn.Index && HasFamily(child.Person))
            {
                // A left click navigates only from the arrow column, and only when the child has a
                // couple, the same test that drew the arrow.
                _presenter.Select(child.Person);
            }
        }

        /// <summary>The couple's own children in black; his and hers in gray.</summary>
        private void dataGridViewChildren_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || _children == null || e.RowIndex >= _children.Count)
            {
                return;
            }

            // The row index maps to _children by position, which is why the bounds check above is
            // needed.
            if (_children[e.RowIndex].Type != BlendedFamilyType.Ours)
            {
                e.CellStyle.ForeColor = SystemColors.GrayText;
            }
        }

        private void dataGridViewChildren_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The hand cursor appears only over a drawn arrow; leaving any cell resets it.
            if (e.RowIndex >= 0 && e.ColumnIndex == NavigateColumn.Index && HasFamily(((IChild)dataGridViewChildren.Rows[e.RowIndex].Tag).Person))
            {
                dataGridViewChildren.Cursor = Cursors.Hand;
            }
        }

        private void dataGridViewChildren_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewChildren.Cursor = Cursors.Arrow;
        }

        #endregion
    }
}
