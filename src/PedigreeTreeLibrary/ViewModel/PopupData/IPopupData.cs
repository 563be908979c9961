/*
 * Contract for a popup's content: its kind, a header, lines of text, whether it is user feedback,
 * and a selected group color.
 */
using System;
using System.Collections.Generic;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;

namespace PedigreeTreeLibrary.ViewModel.PopupData
{
	public interface IPopupData
	{
		PopupType Type { get; }
		string Header { get; }
		List<string> TextLines { get; }
		bool IsUserFeedback { get; }
		PersonGroupItem SelectedColor { get; set; }
	}
}
