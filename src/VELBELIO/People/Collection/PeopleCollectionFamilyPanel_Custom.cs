/*
 * Switches the family panel between a normal and an enlarged layout and back again. DoEnlarge
 * calls SaveCurrentState first, which records every control named by EnumerableAllControls, the
 * children grid's sizes and fonts, and the toolbar and button images. It then swaps in larger
 * fonts and "middle" images and scales each control by ratios measured between the old and new
 * fonts. DoReduce puts the recorded values back and clears the saved per-control state, so an
 * enlarge must be followed by a reduce before the next enlarge. Both paths end by redrawing the
 * navigate-arrow, LDS and blended-family images in the grid rows so they match the new row sizes.
 */
using VELBELIO.People.BlendedFamilies;
using VELBELIO.Services.Client;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.Shared.Controls.Controllers;
using VELBELIO.Shared.Global;
using VELBELIO.UI.Common;
using Microsoft.Practices.CompositeUI.SmartParts;
using MFS = TaldaTor.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TaldaTor.Shared.Interfaces;
using NCSharp.Tree;
using Settings = VELBELIO.Shared.Settings;

namespace VELBELIO.People.Collection
{
    public partial class PeopleCollectionFamilyPanel : UserControlEx, IPeopleCollectionFamilyPanel
    {
        /// <summary>
        /// Enlarges the panel in one pass under SuspendLayout, with the order of steps mattering:
        /// originals are saved before any font changes, and each scale ratio is measured before the
        /// label's font is replaced. Throughout, f1 is the ratio for the parent-button font, f2 for
        /// the marriage-label font that drives dates and names, and n1 for the spouse-name font;
        /// each X/Y pair comes from MeasureScale on old and new fonts.
        /// </summary>
        private void DoEnlarge()
        {
            // Set before any layout work, while WasEnlarged is only set at the very end, so the
            // two flags differ while the enlargement is still under way.
            IsEnlarged = true;

            //  Turns off event handler (to avoid an infinite loop)
            enlargeButton.CheckedChanged -= enlargeButton_CheckedChanged;
            enlargeButton.Checked = true;
            enlargeButton.CheckedChanged += enlargeButton_CheckedChanged;

            SuspendLayout();

            // Must run before any font or size below changes, otherwise the values restored by
            // DoReduce would already be enlarged.
            SaveCurrentState();

            //  Since ldsOrdinance1 and ldsOrdinance2 are below the fonts of PaternalButton and MaternalButton, we don't need to calculate the scale again

            var font1 = EoteUtils.GetEnlargedFont(buttonPaternalParents.Font);
            EoteUtils.MeasureScale(font1, buttonPaternalParents.Font, out var f1X, out var f1Y);
            var font2 = EoteUtils.GetEnlargedFont(labelMarriage2.Font); //   We use the font of labelMarriage2 as the font for all parents and spoused dates and names because it is (always) taller than labelMarriageInfo2.Font
            EoteUtils.MeasureScale(font2, labelMarriage2.Font, out var f2X, out var f2Y);
            var font3 = EoteUtils.GetEnlargedFont(labelSpouse1Name.Font); //   Special font promotion for name label

            //  Update the controls
            EoteUtils.ScaleH(tableLayoutPanel2, f2X, f2Y);
            // Scales the table layout panels' heights before the fonts inside them grow.
            EoteUtils.ScaleH(tableLayoutPanel3, f2X, f2Y);      //  We increase the height of labelMarriageInfo2 first to enlarge the TableLayoutPanel2 that contains it
            buttonMaternalParents.Font = font2;
            EoteUtils.ScaleH(buttonMaternalParents, f2X, f2Y);
            buttonPaternalParents.Font = font2;
            EoteUtils.ScaleH(buttonPaternalParents, f2X, f2Y);
            EoteUtils.ScaleH(tableLayoutPanel1, f2X, f2Y);
            EoteUtils.ScaleH(panelSpouse1BackPanel, f2X, f2Y);
            EoteUtils.ScaleH(panelSpouse1, f2X, f2Y);
            EoteUtils.ScaleH(panelSpouse2BackPanel, f2X, f2Y);
            EoteUtils.ScaleH(panelSpouse2, f2X, f2Y);

            // Captures the Born label's right edge so that, after scaling, deltaX holds how far it
            // grew; for example, a right edge of 60 that becomes 75 gives deltaX = 15.
            var deltaX = labelSpouse1Born.Right;

            labelSpouse1Born.Font = font2;
            EoteUtils.ScaleMoveWH(labelSpouse1Born, f2X, f2Y);
            deltaX = labelSpouse1Born.Right - deltaX;

            labelSpouse1BirthPlace.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse1BirthPlace, f1X, f1Y);
            // The place and date labels are narrowed and shifted right by that growth so they
            // start after the wider Born/Died caption; with deltaX 15 a label at Left 60 and Width
            // 100 becomes Left 75, Width 85, keeping its right edge at 160.
            labelSpouse1BirthPlace.Width -= deltaX;
            labelSpouse1BirthPlace.Left += deltaX;

            labelSpouse1BirthDate.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse1BirthDate, f1X, f1Y);
            labelSpouse1BirthDate.Width -= deltaX;
            labelSpouse1BirthDate.Left += deltaX;

            labelSpouse1Died.Font = font2;
            EoteUtils.ScaleMoveWH(labelSpouse1Died, f2X, f2Y);

            labelSpouse1DeathPlace.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse1DeathPlace, f1X, f1Y);
            labelSpouse1DeathPlace.Width -= deltaX;
            labelSpouse1DeathPlace.Left += deltaX;

            labelSpouse1DeathDate.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse1DeathDate, f1X, f1Y);
            labelSpouse1DeathDate.Width -= deltaX;
            labelSpouse1DeathDate.Left += deltaX;

            EoteUtils.ScaleWH(buttonSpouse2Spouses, f1Y, f1Y);
            buttonSpouse2Spouses.Height -= 2;
            // The spouses button moves left by twice the caption growth, making room for its
            // larger stretched background image in place of the normal Image.
            buttonSpouse2Spouses.Left -= deltaX * 2;
            buttonSpouse2Spouses.Image = null;
            buttonSpouse2Spouses.BackgroundImage = VELBELIO.Shared.PeCoFamilyPanelResources.SpouseHusbandMiddle;
            buttonSpouse2Spouses.BackgroundImageLayout = ImageLayout.Stretch;

            labelSpouse1SpousesCount.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse1SpousesCount, f1X, f1Y);
            // The spouse count label follows the button leftward by the same growth.
            labelSpouse1SpousesCount.Left -= deltaX;

            // deltaX is reused and now measures the second spouse's Born caption growth, which the
            // spouse 2 labels and the later ordinance moves use.
            deltaX = labelSpouse2Born.Right;

            labelSpouse2Born.Font = font2;
            EoteUtils.ScaleMoveWH(labelSpouse2Born, f2X, f2Y);
            deltaX = labelSpouse2Born.Right - deltaX;

            labelSpouse2BirthPlace.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse2BirthPlace, f1X, f1Y);
            labelSpouse2BirthPlace.Width -= deltaX;
            labelSpouse2BirthPlace.Left += deltaX;

            labelSpouse2BirthDate.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse2BirthDate, f1X, f1Y);
            labelSpouse2BirthDate.Width -= deltaX;
            labelSpouse2BirthDate.Left += deltaX;

            labelSpouse2Died.Font = font2;
            EoteUtils.ScaleMoveWH(labelSpouse2Died, f2X, f2Y);

            labelSpouse2DeathPlace.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse2DeathPlace, f1X, f1Y);
            labelSpouse2DeathPlace.Width -= deltaX;
            labelSpouse2DeathPlace.Left += deltaX;

            labelSpouse2DeathDate.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse2DeathDate, f1X, f1Y);
            labelSpouse2DeathDate.Width -= deltaX;
            labelSpouse2DeathDate.Left += deltaX;

            EoteUtils.ScaleWH(buttonSpouse1Spouses, f1X, f1X);
            buttonSpouse1Spouses.Height -= 2;
            buttonSpouse1Spouses.Left -= deltaX * 2;
            buttonSpouse1Spouses.Image = null;
            buttonSpouse1Spouses.BackgroundImage = VELBELIO.Shared.PeCoFamilyPanelResources.SpouseWifeMiddle;
            buttonSpouse1Spouses.BackgroundImageLayout = ImageLayout.Stretch;

            labelSpouse2SpousesCount.Font = font1;
            EoteUtils.ScaleMoveH(labelSpouse2SpousesCount, f1X, f1Y);
            labelSpouse2SpousesCount.Left -= deltaX;

            // After the spouse rows are placed, the Born and Died captions get the f2 font again
            // and another f2 height scaling.
            labelSpouse1Born.Font = font2;
            EoteUtils.ScaleH(labelSpouse1Born, f2X, f2Y);
            labelSpouse1Died.Font = font2;
            EoteUtils.ScaleH(labelSpouse1Died, f2X, f2Y);
            labelSpouse2Born.Font = font2;
            EoteUtils.ScaleH(labelSpouse2Born, f2X, f2Y);
            labelSpouse2Died.Font = font2;
            EoteUtils.ScaleH(labelSpouse2Died, f2X, f2Y);

            // With the LargeFonts setting on, the marriage panel gets 0.2 more vertical scale; for
            // example, f1Y 1.25 becomes 1.45.
            if (Settings.Default.LargeFonts)
            {
                // # 598455
                EoteUtils.ScaleH(panelMarriage, f1X, f1Y + 0.2f);
            }
            else
            {
                EoteUtils.ScaleH(panelMarriage, f1X, f1Y);
            }
            labelMarriage2.Font = font2;
            labelMarriageInfo2.Font = font1;
            labelMarriageInfo2.Margin = new Padding(0, 11, 0, 10);  //  Value of (10, [11]- tableLayoutPanel1 Cell height, 10, 0) are the nominal margins of default-sized font, while Y = 11 is the equilibrated value for 5px (incl. Shadow) spouse circle ring.

            // Debug.Assert is checked only in debug builds; it expects that moving the ordinance
            // button left by half of deltaX (integer division, so 15 gives 7) lines its left edge
            // up with the spouse 1 spouses button's right edge.
            System.Diagnostics.Debug.Assert(ldsOrdinance1.Left - (deltaX / 2) == buttonSpouse1Spouses.Right);  //  We OWN a collaborative effort apart from font size here between the two Ordinance buttons and the spouse panels
            ldsOrdinance1.Font = font1;
            ldsOrdinance1.Left -= deltaX / 2;
            // The size returned by Enlarge is kept so DoReduce can pass it back to the other
            // Enlarge overload and undo the growth.
            _ldsOrdinance1ButtonSize = ldsOrdinance1.Enlarge(f1X, f1Y);

            System.Diagnostics.Debug.Assert(ldsOrdinance2.Right + (deltaX / 2) == buttonSpouse2Spouses.Left); //  We OWN a collaborative effort apart from font size here between the two Ordinance buttons and the spouse panels
            ldsOrdinance2.Font = font1;
            ldsOrdinance2.Left -= (deltaX / 2);
            _ldsOrdinance2ButtonSize = ldsOrdinance2.Enlarge(f1X, f1Y);

            //  Children
            if (dataGridViewChildren.Columns.Contains(LdsColumn))
            {
                // The call is made only when the grid has an LDS column.
                CreateLdsOrdinanceForImageGeneration();
            }
            // Stays 0 when there is no ordinance control, and the LDS column width formula below
            // reads it.
            var ldsOriginalWidth = 0;
            if (_ldsOrdinance != null)
            {
                ldsOriginalWidth = _ldsOrdinance.Width;
                _ldsOriginalFont = _ldsOrdinance.Font;
                _ldsOrdinance.Font = font1;
                _ldsOrdinanceButtonSize = _ldsOrdinance.Enlarge(f1X, f1Y);
            }
            else
            {   //  Cache the new values to generate it later, when a visible edit cell is created
                // Cleared again in DoReduce, which resets the font to null and both scales to 0.
                _ldsEnlargedFont = font1;
                _ldsEnlargedScaleX = f1X;
                _ldsEnlargedScaleY = f1Y;
            }

            // Measured before labelSpouse1Name.Font is replaced, because the ratio compares new
            // against old; spouse 2's name label reuses the same n1Y ratio.
            EoteUtils.MeasureScale(font3, labelSpouse1Name.Font, out var n1X, out var n1Y);
            labelSpouse1Name.Font = font3;
            // Adding 0.5 before the int cast rounds to the nearest pixel, so 21 × 1.5 = 31.5
            // becomes 32.
            labelSpouse1Name.Height = (int)(0.5 + (labelSpouse1Name.Height * n1Y));
            // The name label is widened to reach the left edge of its spouses button.
            labelSpouse1Name.Width = buttonSpouse1Spouses.Left;

            labelSpouse2Name.Font = font3;
            labelSpouse2Name.Height = (int)(0.5 + (labelSpouse2Name.Height * n1Y));
            labelSpouse2Name.Width = buttonSpouse2Spouses.Left;

            dataGridViewChildren.SuspendLayout();
            var isLdsModified = false;
            var isBlendedModified = false;
            // One saved entry per column holds the column, whether it was frozen, and whether its
            // AutoSizeMode was NotSet, so DoReduce can undo exactly the changes made here.
            _dataGridColumnsFrozenState = new (DataGridViewColumn column, bool isFrozen, bool autosizeIsUnassigned)[dataGridViewChildren.Columns.Count];
            for (var i = 0; i < dataGridViewChildren.Columns.Count; ++i)
            {
                var column = dataGridViewChildren.Columns[i];
                var autosizeIsUnassigned = dataGridViewChildren.Columns[i].AutoSizeMode == DataGridViewAutoSizeColumnMode.NotSet;
                _dataGridColumnsFrozenState[i] = (column, column.Frozen, autosizeIsUnassigned);
                // Columns are unfrozen, and NotSet columns switch to AllCells, so widths can
                // follow the larger cell content.
                column.Frozen = false;
                if (autosizeIsUnassigned)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                if (column == LdsColumn)
                {
                    // Update the LDS Column and the column header
                    _dataGridViewChildrenOrdinanceColumnWidth = column.Width;
                    // Keeps the padding around the ordinance image doubled. For example, a 40-wide
                    // column around a 30-wide control has 10 of padding; with the control enlarged
                    // to 45, the column becomes 10 × 2 + 45 = 65.
                    column.Width = ((column.Width - ldsOriginalWidth) * 2) + _ldsOrdinance.Width;
                    isLdsModified = true;
                    dataGridViewChildren.Refresh();
                }
                if (column == BlendedColumn)
                {
                    // Update the column size
                    _dataGridViewBlendedColumnWidth = column.Width;
                    // Only the width is saved here; the blended column's new width is set from the
                    // row height after the loop.
                    isBlendedModified = true;
                }
            }
            // Cells take the f1 font while headers use the taller f2 font.
            dataGridViewChildren.Font = font1;
            dataGridViewChildren.ColumnHeadersDefaultCellStyle.Font = font2;

            //Children column sizes
            var dgvChildRowHeight = (int)(0.5 + (dataGridViewChildren.RowTemplate.Height * f1Y));
            // The header height and every row height come from the template row height scaled by
            // f1Y and rounded to the nearest pixel.
            dataGridViewChildren.ColumnHeadersHeight = dgvChildRowHeight;
            EoteUtils.ScaleW(NavigateColumn, f1X);
            EoteUtils.ScaleW(ChildrenColumn, f1X);
            EoteUtils.ScaleW(SexColumn, f1X);
            dataGridViewChildren.RowTemplate.MinimumHeight = dgvChildRowHeight;
            dataGridViewChildren.RowTemplate.Height = dgvChildRowHeight;
            for (var i = 0; i < dataGridViewChildren.Rows.Count; ++i)
            {
                var row = dataGridViewChildren.Rows[i];
                row.MinimumHeight = dgvChildRowHeight;
                row.Height = dgvChildRowHeight;
                // Rows whose Tag is not an IChild keep the new height but get no arrow image.
                if (row.Tag is not IChild gridChild)
                {
                    continue;
                }
                SetChildArrow(gridChild.Person, (DataGridViewImageCell)row.Cells[NavigateColumn.DisplayIndex]);
            }
            // Setting the blended column width to the row height gives square cells, for example
            // 32 × 32.
            BlendedColumn.Width = dgvChildRowHeight;

            // Update other toolstrip menu buttons
            buttonEditMarriage2.Image = VELBELIO.Shared.GlobalResources.couple_sm_middle;
            buttonChildOrderMoveUp2.Image = VELBELIO.Shared.GlobalResources.arrow_up_middle;
            buttonChildOrderMoveDown2.Image = VELBELIO.Shared.GlobalResources.arrow_dn_middle;
            buttonChildOrderSort2.Image = VELBELIO.Shared.PeCoFamilyPanelResources.sort_children_middle;
            buttonBlendedFamilies2.Image = VELBELIO.Shared.GlobalResources.blended_weave_middle;
            buttonPaternalParents.Image1 = VELBELIO.Shared.GlobalResources.parentArrow_middle;
            buttonMaternalParents.Image1 = VELBELIO.Shared.GlobalResources.parentArrow_middle;

            // The grid's layout resumes before the panel's, the reverse of the order they were
            // suspended in.
            dataGridViewChildren.ResumeLayout();

            ResumeLayout();
            buttonPaternalParents.Invalidate();
            buttonMaternalParents.Invalidate();
            Invalidate();

            // The row images are rebuilt only after layout resumes, so they are drawn for the
            // final cell sizes.
            UpdateNavigateColumnImages();

            if (isLdsModified)
            {
                UpdateChildLdsImages();
            }

            if (isBlendedModified)
            {
                UpdateChildBlendedImages();
            }

            //Calculate all column widths and see if able to fill 17" width screens
            var visibleColumnsWidth = 0;
            for (var i = 0; i < dataGridViewChildren.Columns.Count; i++) // When loading at 100%, frozen to false and size shrinks back to all headers instead of AllCells 
            {
                var column = dataGridViewChildren.Columns[i];
                if (column.Visible) // In private versus default settings, leftover birth/death column widths get summed already off screen
                {
                    visibleColumnsWidth += column.Width;
                }
            }

            // If the visible columns don't reach the grid width less 8, the visible Birth and
            // Death columns are switched to Fill to take up the spare space.
            if (visibleColumnsWidth < dataGridViewChildren.Width - 8)
            {
                if (BirthColumn?.Visible ?? false)
                {
                    BirthColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                if (DeathColumn?.Visible ?? false)
                {
                    DeathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }

            // Marks the enlargement complete only after every step above has run.
            WasEnlarged = true;
        }

        /// <summary>
        /// Undoes DoEnlarge. It relies on the state DoEnlarge and SaveCurrentState recorded, in
        /// particular _dataGridColumnsFrozenState, which only DoEnlarge fills, and it clears the
        /// saved control states so the next SaveCurrentState can add them again.
        /// </summary>
        private void DoReduce()
        {
            WasEnlarged = false;

            // Uses the same detach and reattach pattern as DoEnlarge, so unchecking the button
            // from code does not run enlargeButton_CheckedChanged.
            enlargeButton.CheckedChanged -= enlargeButton_CheckedChanged;
            enlargeButton.Checked = false;
            enlargeButton.CheckedChanged += enlargeButton_CheckedChanged;

            SuspendLayout();

            // Each control gets its recorded state back, and then that state object is disposed;
            // clearing the dictionary keeps SaveCurrentState's Add calls from meeting duplicate
            // keys on the next enlarge.
            if (_ctrlOriginalData != null)
            {
                foreach (var item in _ctrlOriginalData)
                {
                    item.Value.Restore(item.Key);
                    item.Value.Dispose();
                }
                _ctrlOriginalData.Clear();
            }

            if (_toolStripOriginalImages != null)
            {
                foreach (var item in _toolStripOriginalImages)
                {
                    // Swaps the saved image back in and disposes the enlarged image that was
                    // showing.
                    var image = item.Key.Image;
                    item.Key.Image = item.Value;
                    image?.Dispose();
                }

                _toolStripOriginalImages.Clear();
            }

            if (_ldsOrdinance != null)
            {
                _ldsOrdinance.Font = _ldsOriginalFont;
                // Passes back the size returned by the enlarging call to undo it.
                _ldsOrdinance.Enlarge(_ldsOrdinanceButtonSize);
            }
            // Drops the cached enlargement values so a grid edit control created later is not
            // built enlarged.
            _ldsEnlargedFont = null;
            _ldsEnlargedScaleX = 0;
            _ldsEnlargedScaleY = 0;

            ldsOrdinance1.Enlarge(_ldsOrdinance1ButtonSize);
            ldsOrdinance2.Enlarge(_ldsOrdinance2ButtonSize);

            // Clearing BackgroundImage removes the stretched enlarged image before the original
            // Image returns.
            buttonSpouse1Spouses.BackgroundImage = null;
            buttonSpouse1Spouses.Image = _buttonSpouse1SpousesOriginalImage;
            buttonSpouse2Spouses.BackgroundImage = null;
            buttonSpouse2Spouses.Image = _buttonSpouse2SpousesOriginalImage;

            buttonEditMarriage2.Image = _buttonEditMarriage2OriginalImage;
            buttonChildOrderMoveUp2.Image = _buttonChildOrderMoveUp2OriginalImage;
            buttonChildOrderMoveDown2.Image = _buttonChildOrderMoveDown2OriginalImage;
            buttonChildOrderSort2.Image = _buttonChildOrderSort2OriginalImage;
            buttonBlendedFamilies2.Image = _buttonBlendedFamilies2OriginalImage;

            buttonPaternalParents.Image1 = _buttonPaternalParentsOriginalImage;
            buttonMaternalParents.Image1 = _buttonMaternalParentsOriginalImage;

            dataGridViewChildren.SuspendLayout();
            var isLdsModified = false;
            var isBlendedModified = false;
            for (var i = 0; i < dataGridViewChildren.Columns.Count; ++i)
            {
                var column = dataGridViewChildren.Columns[i];
                if (column == LdsColumn)
                {
                    // The LDS and blended columns get back the widths saved inside DoEnlarge's
                    // column loop.
                    column.Width = _dataGridViewChildrenOrdinanceColumnWidth;
                    isLdsModified = true;
                    dataGridViewChildren.Refresh();
                }

                if (column == BlendedColumn)
                {
                    column.Width =  _dataGridViewBlendedColumnWidth;
                    isBlendedModified = true;
                }
            }

            // Restores NotSet only on columns that DoEnlarge switched to AllCells, then restores
            // each column's frozen flag; a failure on one column is swallowed so the rest are
            // still restored.
            foreach (var item in _dataGridColumnsFrozenState)
            {
                try
                {
                    if (item.autosizeIsUnassigned)
                    {
                        item.column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    }
                    item.column.Frozen = item.isFrozen;
                }
                catch (Exception)
                {
                }
            }
            dataGridViewChildren.Font = _dataGridViewChildrenFont;
            // A null header font lets the headers fall back to the grid's own default style.
            dataGridViewChildren.ColumnHeadersDefaultCellStyle.Font = null;
            //Children column sizes
            dataGridViewChildren.ColumnHeadersHeight = _dataGridViewChildrenColumnHeaderHeight;

            NavigateColumn.Width = _dataGridViewChildrenNavigateColumnWidth;
            ChildrenColumn.Width = _dataGridViewChildrenChildrenColumnWidth;
            SexColumn.Width = _dataGridViewChildrenSexColumnWidth;
            dataGridViewChildren.RowTemplate.MinimumHeight = _dataGridViewChildrenRowMinHeight;
            dataGridViewChildren.RowTemplate.Height = _dataGridViewChildrenRowHeight;
            // Row heights go back to the saved template values, and each child row's arrow is set
            // again for the smaller cell.
            for (var i = 0; i < dataGridViewChildren.Rows.Count; ++i)
            {
                var row = dataGridViewChildren.Rows[i];
                row.MinimumHeight = _dataGridViewChildrenRowMinHeight;
                row.Height = _dataGridViewChildrenRowHeight;
                if (row.Tag is not IChild gridChild)
                {
                    continue;
                }

                SetChildArrow(gridChild.Person, (DataGridViewImageCell)row.Cells[NavigateColumn.DisplayIndex]);
            }

            // Puts back the smaller margins, in place of the enlarged 11/10 top and bottom
            // margins.
            labelMarriageInfo2.Margin = new Padding(0, 3, 0, 2);

            dataGridViewChildren.ResumeLayout();

            ResumeLayout();

            buttonPaternalParents.Invalidate();
            buttonMaternalParents.Invalidate();
            Invalidate();

            // As in DoEnlarge, the row images are rebuilt after layout resumes.
            UpdateNavigateColumnImages();

            if (isLdsModified)
            {
                UpdateChildLdsImages();
            }
            if (isBlendedModified)
            {
                UpdateChildBlendedImages();
            }

            // Forces the blended column to repaint when blended families are shown.
            if (_showBlendedFamilies)
            {
                dataGridViewChildren.InvalidateColumn(BlendedColumn.DisplayIndex);
            }
        }

        /// <summary>
        /// Captures what DoEnlarge is about to change. The control-state dictionary uses Add, so a
        /// control already recorded throws; the toolbar image dictionary uses the indexer, so
        /// repeated entries just overwrite.
        /// </summary>
        private void SaveCurrentState()
        {
            // Created once, then reused across enlarge and reduce cycles because DoReduce only
            // clears it.
            if (_ctrlOriginalData == null)
            {
                _ctrlOriginalData = new Dictionary<Control, EoteUtils.CtrlState>();
            }
            // Only the controls listed by EnumerableAllControls are recorded, so any control that
            // DoEnlarge starts resizing must also be listed there to be restored.
            foreach (var item in EnumerableAllControls())
            {
                _ctrlOriginalData.Add(item, new EoteUtils.CtrlState(item));
            }
            // The grid font and the row, header and column sizes are kept in fields that DoReduce
            // assigns back directly.
            _dataGridViewChildrenFont = EoteUtils.GetOwnFont(dataGridViewChildren);
            _dataGridViewChildrenColumnHeaderHeight = dataGridViewChildren.ColumnHeadersHeight;
            _dataGridViewChildrenRowHeight = dataGridViewChildren.RowTemplate.Height;
            _dataGridViewChildrenRowMinHeight = dataGridViewChildren.RowTemplate.MinimumHeight;
            _dataGridViewChildrenNavigateColumnWidth = NavigateColumn.Width;
            _dataGridViewChildrenChildrenColumnWidth = ChildrenColumn.Width;
            _dataGridViewChildrenSexColumnWidth = SexColumn.Width;

            if (_toolStripOriginalImages == null)
            {
                _toolStripOriginalImages = new Dictionary<ToolStripItem, Image>();
            }
            _toolStripOriginalImages[buttonEditMarriage2] = buttonEditMarriage2.Image;
            _toolStripOriginalImages[buttonChildOrderMoveUp2] = buttonChildOrderMoveUp2.Image;
            _toolStripOriginalImages[buttonChildOrderMoveDown2] = buttonChildOrderMoveDown2.Image;
            _toolStripOriginalImages[buttonChildOrderSort2] = buttonChildOrderSort2.Image;
            _toolStripOriginalImages[buttonBlendedFamilies2] = buttonBlendedFamilies2.Image;
            // These fields hold images that DoReduce puts back directly; the spouse buttons and
            // the parent buttons' Image1 are recorded only here.
            _buttonSpouse1SpousesOriginalImage = buttonSpouse1Spouses.Image;
            _buttonSpouse2SpousesOriginalImage = buttonSpouse2Spouses.Image;
            _buttonEditMarriage2OriginalImage = buttonEditMarriage2.Image;
            _buttonChildOrderMoveUp2OriginalImage = buttonChildOrderMoveUp2.Image;
            _buttonChildOrderMoveDown2OriginalImage = buttonChildOrderMoveDown2.Image;
            _buttonChildOrderSort2OriginalImage = buttonChildOrderSort2.Image;
            _buttonBlendedFamilies2OriginalImage = buttonBlendedFamilies2.Image;
            _buttonPaternalParentsOriginalImage = buttonPaternalParents.Image1;
            _buttonMaternalParentsOriginalImage = buttonMaternalParents.Image1;
        }

        /// <summary>
        /// Lazily yields the fixed set of controls whose state SaveCurrentState records and
        /// DoReduce restores, including the two spouse context menu strips and the child-parents
        /// context menu strip.
        /// </summary>
        private IEnumerable<Control> EnumerableAllControls()
        {
            yield return panelChildren;
            yield return panelSpouse2;
            yield return panelSpouse1;
            yield return tableLayoutPanel1;
            yield return dataGridViewChildren;

            yield return buttonSpouse1Spouses;
            yield return buttonSpouse2Spouses;
            yield return contextMenuStripSpouse1Spouses;
            yield return contextMenuStripSpouse2Spouses;

            yield return panelSpouse1BackPanel;
            yield return panelSpouse2BackPanel;

            yield return contextMenuStripChildParents;

            yield return buttonMaternalParents;
            yield return buttonPaternalParents;

            yield return tableLayoutPanel2;
            yield return ldsOrdinance1;
            yield return ldsOrdinance2;

            yield return panelMarriage;
            yield return lblHorzSpacer2;
            yield return labelMarriage2;
            yield return lblHorzSpacer1;
            yield return labelMarriageInfo2;
            yield return labelSpouse2BirthPlace;
            yield return labelSpouse2BirthDate;
            yield return labelSpouse2Died;
            yield return labelSpouse2Born;
            yield return labelSpouse1BirthPlace;
            yield return labelSpouse1BirthDate;
            yield return labelSpouse1Died;
            yield return labelSpouse1Born;
            yield return labelSpouse1Name;
            yield return labelSpouse2Name;
            yield return labelSpouse1DeathPlace;
            yield return labelSpouse1DeathDate;
            yield return labelSpouse2DeathPlace;
            yield return labelSpouse2DeathDate;
            yield return labelSpouse2SpousesCount;
            yield return labelSpouse1SpousesCount;
            yield return tableLayoutPanel3;
        }

        /// <summary>
        /// Redraws the blended-family image in every child row. It returns at once when blended
        /// families are hidden or there are no children.
        /// </summary>
        private void UpdateChildBlendedImages()
        {
            if (!_showBlendedFamilies || _children == null || _children.Count == 0)
            {
                return;
            }
            for (var rowIndex = 0; rowIndex < dataGridViewChildren.Rows.Count; ++rowIndex)
            {
                if (dataGridViewChildren.Rows[rowIndex].Tag is not IChild gridChild)
                {
                    continue;
                }

                // NAV-4385 Ensure same children are getting updated / displayed in DataGrid 
                var blendedCell = dataGridViewChildren.Rows[rowIndex].Cells[BlendedColumn.DisplayIndex] as DataGridViewImageCell;

                // The row's child is matched to its _children entry by comparing Child references,
                // and rows whose match has no Child are skipped.
                var child = _children.Where(item => item.Child == gridChild).FirstOrDefault();
                if (child.Child == null)
                {
                    continue;
                }
                SetBlendedFamilyImage(child.Type, blendedCell);
            }
        }

        /// <summary>
        /// Resets the navigate arrow for each grid row tagged with an IChild, under the same
        /// early-return conditions as UpdateChildBlendedImages.
        /// </summary>
        private void UpdateNavigateColumnImages()
        {
            if (!_showBlendedFamilies || _children == null || _children.Count == 0)
            {
                return;
            }

            for (var rowIndex = 0; rowIndex < dataGridViewChildren.Rows.Count; ++rowIndex)
            {
                if (dataGridViewChildren.Rows[rowIndex].Tag is not IChild gridChild)
                {
                    continue;
                }
                // NAV-4385 Ensure same children are getting updated / displayed in DataGrid 
                var navigateCell = dataGridViewChildren.Rows[rowIndex].Cells[NavigateColumn.DisplayIndex] as DataGridViewImageCell;

                // The arrow is chosen from the child's Person and written into the row's navigate
                // cell.
                SetChildArrow(gridChild.Person, navigateCell);
            }
        }
    }
}
