/*
 * A WPF node in a pedigree tree that passes mouse activity from its parts to the host as events.
 * For clicks on the three hint sources, it asks the parent tree view model to run a person action.
 * It keeps at most one private popup showing the unread sticky note count. That popup opens on
 * mouse move over the sticky image and closes on leave, on a matching hint hover, on navigation or
 * on workspace deactivation. The parent view model arrives as a dependency property whose change
 * callback moves the deactivation subscription from the old view model to the new one, and
 * Unloaded removes it.
 */
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Services;
using VELBELIO.Shared.ViewModels;
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using VELBELIO.Shared.Model;
using RelayCommand = PedigreeTreeLibrary.ViewModel.RelayCommand;

namespace PedigreeTreeLibrary.Control
{
	public partial class BaseTreeNodeControl : UserControl
	{
		#region Depending Properties

		public static readonly DependencyProperty PersonLayoutProperty =
			DependencyProperty.Register("PersonLayout", typeof(Layout), typeof(BaseTreeNodeControl));

		public static readonly DependencyProperty SelectedGroupProperty =
			DependencyProperty.Register("SelectedGroup", typeof(PersonGroupItem), typeof(BaseTreeNodeControl));

		/// <summary>
		/// If no value is set, PopupDataType reads as PopupType.Info.
		/// </summary>
		public static readonly DependencyProperty PopupDataTypeProperty =
			DependencyProperty.Register("PopupDataType", typeof(PopupType), typeof(BaseTreeNodeControl),
				new PropertyMetadata(PopupType.Info));

		/// <summary>
		/// The change callback keeps the PeopleWorkspaceDeactivating subscription on whichever view
		/// model is current.
		/// </summary>
		public static readonly DependencyProperty ParentViewModelProperty =
			DependencyProperty.Register("ParentViewModel", typeof(PedigreeTreeViewModel), typeof(BaseTreeNodeControl),
				new PropertyMetadata(ParentViewModelChanged));

		#endregion Depending Properties

		#region Private 

		 /// <summary>
		 /// View model for the sticky popup's content. It holds the person id used for navigation
		 /// and the unread count, which OnCountUpdated refreshes from the Person.
		 /// </summary>
		 private class StickyNotePopupViewModel : ViewModelBase
		{
			internal StickyNotePopupViewModel(PersonID personId)
			{
				PersonId = personId;
			}

			public int Count
			{
				get => Get<int>();
				set => Set(value);
			}

			public PersonID PersonId { get; }

			/// <summary>
			/// A Count of 0 or 1 picks the singular text, and 2 or more picks the plural.
			/// </summary>
			public string Text
				=> Count <= 1
					? GlobalStrings.StickyNotesReceivedToolTipSingular
					: GlobalStrings.StickyNotesReceivedToolTipPlural;

			public RelayCommand<PersonID> NavigateToStickyNotesViewCommand
			{
				get => Get<RelayCommand<PersonID>>();
				set => Set(value);
			}

			/// <summary>
			/// Registered through PropertyChangedEventManager for UnreadStickyNoteCount only, so
			/// the sender is the Person being watched. Senders of any other type are ignored.
			/// </summary>
			public void OnCountUpdated(object sender, PropertyChangedEventArgs e)
			{
				if (sender is Person person)
				{
					Count = person.UnreadStickyNoteCount;
				}
			}
		}

		#endregion Private 

		#region Member Events

		/// <summary>
		/// Each event starts with an empty handler, so the forwarding methods can raise it without
		/// a null check.
		/// </summary>
		public event RoutedEventHandler HintOnMouseMoveEvent = (a, b) => { };
		public event RoutedEventHandler FamilySearchOnMouseMoveEvent = (a, b) => { };
		public event RoutedEventHandler FindmypastOnMouseMoveEvent = (a, b) => { };
		public event MouseEventHandler NodeOnMouseMoveEvent = (a, b) => { };
		public event MouseEventHandler GroupItemMouseMoveEvent = (a, b) => { };
		public event RoutedEventHandler AddClickEvent = (a, b) => { };
		
		public event RoutedEventHandler HintOnMouseDownEvent = (a, b) => { };
		public event RoutedEventHandler FamilySearchOnMouseDownEvent = (a, b) => { };
		public event RoutedEventHandler FindMyPastOnMouseDownEvent = (a, b) => { };
		public event MouseEventHandler ListBoxGroupOnMouseDown = (a, b) => { };

		#endregion

		public BaseTreeNodeControl()
		{
			InitializeComponent();
		}

		#region Depending Properties

		public Layout PersonLayout
		{
			get { return (Layout)GetValue(PersonLayoutProperty); }
			set { SetValue(PersonLayoutProperty, value); }
		}

		public PersonGroupItem SelectedGroup
		{
			get { return (PersonGroupItem)GetValue(SelectedGroupProperty); }
			set { SetValue(SelectedGroupProperty, value); }
		}

		public PopupType PopupDataType
		{
			get { return (PopupType)GetValue(PopupDataTypeProperty); }
			set { SetValue(PopupDataTypeProperty, value); }
		}

		public PedigreeTreeViewModel ParentViewModel
		{
			get { return (PedigreeTreeViewModel)GetValue(ParentViewModelProperty); }
			set { SetValue(ParentViewModelProperty, value); }
		}

		public static void ParentViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The handler leaves the view model the control no longer shows.
			if (d is BaseTreeNodeControl oldControl && e.OldValue is PedigreeTreeViewModel oldViewModel)
			{
				oldViewModel.PeopleWorkspaceDeactivating -= oldControl.OnPeopleWorkspaceDeactivating;
			}
			// Reads the new value through the property rather than e.NewValue. A null new value
			// leaves the control with no subscription.
			if (d is BaseTreeNodeControl control && control.ParentViewModel != null)
			{
				control.ParentViewModel.PeopleWorkspaceDeactivating += control.OnPeopleWorkspaceDeactivating;
			}
		}

		private void OnPeopleWorkspaceDeactivating() => CloseStickyNotesPopup();

		#endregion Depending Properties

		#region Mouse Events

		/// <summary>
		/// Maps the Name of the element that raised the event to one of three events. The middle
		/// branch compares against the PopupType name, not the HintProvider name. A name that
		/// matches none returns early and leaves the sticky popup as it is; only a match closes it.
		/// </summary>
		private void HintOnMouseEnter(object sender, MouseEventArgs e)
		{
			var name = ((FrameworkElement)e.Source).Name;
			if (name == HintProvider.Ancestry.ToString())
			{
				HintOnMouseMoveEvent(sender, e);
			}
			else if (name == PopupType.FamilySearch.ToString())
			{
				FamilySearchOnMouseMoveEvent(sender, e);
			}
			else if (name == HintProvider.Findmypast.ToString())
			{
				FindmypastOnMouseMoveEvent(sender, e);
			}
			else
			{
				return;
			}

			if (_stickyNotesPopup != null)
			{
				CloseStickyNotesPopup();
				_stickyNotesPopup = null;
			}
		}

		private void NodeOnMouseMove(object sender, MouseEventArgs e)
		{
			NodeOnMouseMoveEvent(sender, e);
		}

		private void GroupItemMouseMove(object sender, MouseEventArgs e)
		{
			GroupItemMouseMoveEvent(sender, e);
		}

		private void AddClick(object sender, RoutedEventArgs e)
		{
			AddClickEvent(sender, e);
		}

		/// <summary>
		/// Runs only for a Person DataContext whose VELBELIOPerson has a nonzero ID. A missing
		/// person or an ID of 0 returns before any event is raised.
		/// </summary>
		private void HintOnMouseDown(object sender, RoutedEventArgs e)
		{
			var id = (DataContext as Person)?.VELBELIOPerson?.ID ?? 0;
			if (id == 0)
			{
				return;
			}

			var name = ((FrameworkElement)e.Source).Name;
			if (name == HintProvider.Ancestry.ToString())
			{
				HintOnMouseDownEvent(sender, e);
				ParentViewModel?.OnInvokePersonAction((PopupType.Hint, id));
			}
			else if (name == PopupType.FamilySearch.ToString())
			{
				FamilySearchOnMouseDownEvent(sender, e);
				// The person counts as verified when it implements IFamilySearchPerson with a
				// non-empty Id. The event is raised in every case, but the action runs only when
				// the parent permits opening these hints or the person is verified.
				var isVerified = (DataContext as Person)?.VELBELIOPerson is IFamilySearchPerson person && !string.IsNullOrEmpty(person.Id);
				if(ParentViewModel != null && (ParentViewModel.CanOpenFSHints || isVerified))
				{
					ParentViewModel.OnInvokePersonAction((PopupType.FamilySearch, id));
				}
			}
			else if (name == HintProvider.Findmypast.ToString())
			{
				FindMyPastOnMouseDownEvent(sender, e);
				ParentViewModel?.OnInvokePersonAction((PopupType.Findmypast, id));
			}
		}

		/// <summary>
		/// Makes this node's person the parent's selection before forwarding, then marks the event
		/// handled so the list box does not go on to process it. If DataContext is not a Person,
		/// SelectedPerson is set to null.
		/// </summary>
		private void ListBoxGroupOnPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			var person = DataContext as Person;
			if (ParentViewModel != null && ParentViewModel.SelectedPerson != person)
			{
				ParentViewModel.SelectedPerson = person;
			}

			ListBoxGroupOnMouseDown(sender, e);
			e.Handled = true;
		}

		#endregion Mouse Events

		#region Sticky Notes Popup

		/// <summary>
		/// Null whenever no sticky popup exists; CloseStickyNotesPopup resets it.
		/// </summary>
		private System.Windows.Controls.Primitives.Popup _stickyNotesPopup;

		private void StickyImage_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Only a single click on an existing popup navigates, using that popup's person id.
			// The event is marked handled either way.
			if (_stickyNotesPopup?.Child is ContentPresenter { DataContext: StickyNotePopupViewModel context } && e.ClickCount == 1)
			{
				NavigateToStickyNotesViewExecute(context.PersonId);
			}

			e.Handled = true;
		}

		private void StickyImage_MouseMove(object sender, MouseEventArgs e)
		{
			e.Handled = true;
			// Closes the shared popup first, so the sticky popup is not shown on top of it.
			if (PopupVM.Instance.IsOpen)
			{
				PopupVM.Instance.ClosePopup();
			}

			// Mouse move fires repeatedly, and this return keeps each move from building another
			// popup while one is open.
			if (_stickyNotesPopup is { IsOpen: true })
			{
				return;
			}

			// The point (-1, -25) relative to the node is converted to screen coordinates. For a
			// node whose top-left is at screen (100, 200), the popup's 24-high rectangle starts at
			// (99, 175), just above the node.
			var stickyPosition = this.PointToScreen(new Point(-1, -25));

			if (DataContext is Person person)
			{
				_stickyNotesPopup = new System.Windows.Controls.Primitives.Popup
				{
					PlacementRectangle = new Rect(stickyPosition, new Size(ActualWidth, 24)),
					Width = ActualWidth + 2,
					Height = 24,
					Placement = PlacementMode.Absolute
				};

				var context = new StickyNotePopupViewModel(person.VELBELIOPerson.ID)
				{
					Count = person.UnreadStickyNoteCount,
					NavigateToStickyNotesViewCommand = new RelayCommand<PersonID>(NavigateToStickyNotesViewExecute)
				};

				// The weak handler lets the person not keep this popup's view model alive after
				// the popup is dropped. It fires only for UnreadStickyNoteCount changes.
				PropertyChangedEventManager.AddHandler(person, context.OnCountUpdated, "UnreadStickyNoteCount");

				_stickyNotesPopup.Child =
					new ContentPresenter
					{
						Content = context,
						ContentTemplate = (DataTemplate)Resources["StickyNotesPopup"]
					};

				// Unhooked in CloseStickyNotesPopup.
				_stickyNotesPopup.MouseLeave += StickyNotesPopup_MouseLeave;
				_stickyNotesPopup.IsOpen = true;
			}
		}

		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);

			// mouse leaves the sticky area but the child popup is still expanded,
			// the mouse leave event for the child is not active
			// we explicitly close the popup here
			if (_stickyNotesPopup != null)
			{
				// The pointer position is taken relative to the popup's child and tested against a
				// rectangle of the popup's size. A pointer still over the popup keeps it open, and
				// the popup's own leave handler closes it later.
				var point = e.GetPosition(_stickyNotesPopup.Child);
				if (!new Rect(0, 0, _stickyNotesPopup.Width, _stickyNotesPopup.Height).Contains(point))
				{
					CloseStickyNotesPopup();
				}
			}
		}

		/// <summary>
		/// An id of 0 does nothing. Otherwise the popup is closed before the parent view model
		/// navigates.
		/// </summary>
		private void NavigateToStickyNotesViewExecute(PersonID personId)
		{
			if (personId == 0)
			{
				return;
			}

			CloseStickyNotesPopup();
			ParentViewModel?.NavigateToStickyNotesView(personId);
		}

		/// <summary>
		/// Returns at once when no popup exists, so callers may call it repeatedly.
		/// </summary>
		private void CloseStickyNotesPopup()
		{
			if (_stickyNotesPopup == null)
			{
				return;
			}

			_stickyNotesPopup.IsOpen = false;
			_stickyNotesPopup.MouseLeave -= StickyNotesPopup_MouseLeave;
			_stickyNotesPopup = null;
		}

		private void StickyNotesPopup_MouseLeave(object sender, MouseEventArgs e)
		{
			// prevent flickering, if both the sticky view
			// and the main node area are closed with the same event
			if (!IsMouseOver)
			{
				CloseStickyNotesPopup();
				_stickyNotesPopup = null;
			}
		}

		#endregion Sticky Notes Popup
		
		/// <summary>
		/// A null popup counts as not open, because `?.IsOpen` yields null, which is not true.
		/// </summary>
		public bool CanShowPopup() => IsMouseOver && _stickyNotesPopup?.IsOpen != true;

		/// <summary>
		/// Removes the deactivation subscription, so the view model's event no longer holds a
		/// reference to this unloaded control.
		/// </summary>
		private void root_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ParentViewModel != null)
			{
				ParentViewModel.PeopleWorkspaceDeactivating -= OnPeopleWorkspaceDeactivating;
			}
		}
	}
}
