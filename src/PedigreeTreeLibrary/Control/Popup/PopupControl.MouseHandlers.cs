/*
 * Mouse-move handlers switch the view model's popup data to the hint or family-search kind, built
 * from the view model's node by DataBuilder; a mouse-down handler closes the popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;

namespace PedigreeTreeLibrary.Control.Popup;

public partial class PopupControl : UserControl
{
    private void HintOnMouseMove(object sender, MouseEventArgs e)
    {
        // The type check skips rebuilding while that kind is already shown, because mouse-move
        // fires repeatedly.
        if (!(_vm.Data is PopupHintData))
            _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Hint);

        e.Handled = true;
    }

    private void FamilySearchOnMouseMove(object sender, MouseEventArgs e)
    {
        if (!(_vm.Data is PopupFamilySearchData))
            _vm.Data = DataBuilder.Create(_vm.Node, PopupType.FamilySearch);

        e.Handled = true;
    }

    private void ImageOnMouseDownEvent(object sender, MouseEventArgs e)
    {
        _vm.ClosePopup();
    }
}
