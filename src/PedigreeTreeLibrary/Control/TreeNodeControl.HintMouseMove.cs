/*
 * Mouse-move handlers on a tree node open the hint or family-search popup through OpenPopup,
 * passing null as its second argument.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;
using Point = System.Windows.Point;

namespace PedigreeTreeLibrary.Control;

public partial class TreeNodeControl : UserControl
{
    private void HintOnMouseMove(object sender, MouseEventArgs e)
    {
        OpenPopup(PopupType.Hint, null);
        // Marking the event handled stops the routed event from bubbling on to ancestor elements.
        e.Handled = true;
    }

    private void FamilySearchOnMouseMove(object sender, MouseEventArgs e)
    {
        OpenPopup(PopupType.FamilySearch, null);
        e.Handled = true;
    }
}
