using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELBELIO.Shared;
using VELBELIO.Media;
using VELBELIO.Media.Views;

using InLib.Areas.People;
using InLib.Areas.People.Views;
using InLib.Areas.Media;

using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// Smart part hosting the person's media tab. Media is loaded only while this view is on the
	/// Media tab and its WorkItem is active.
	/// </summary>
	[SmartPart]
	[ToolboxItem(false)]
	public class PeopleCollectionMediaView : UserControl, IEditView, IPeopleCollectionMediaView
	{
		private PeopleCollectionMediaViewPresenter viewPresenter;
		private MediaTabView tabView;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// ObjectBuilder injects a new presenter here. Setting View runs OnViewSet before the tab
		/// view is fetched, which loads media before the tab view exists; that only works because
		/// IsViewActive is false while this control has no parent.
		/// </summary>
		[CreateNew]
		public PeopleCollectionMediaViewPresenter Presenter
		{
			set
			{
				viewPresenter = value;
				viewPresenter.View = this;
				this.tabView = viewPresenter.TabView;
				this.tabView.Dock = DockStyle.Fill;
				this.Controls.Add(this.tabView);
			}
		}

		/// <summary>
		/// This view sits two levels below the nav view, and it counts as active only while that
		/// nav view shows the Media tab.
		/// </summary>
		public bool IsViewActive
		{
			get
			{
				if (this.Parent == null) { return false; }
				PeopleCollectionEditNavView nav = this.Parent.Parent as PeopleCollectionEditNavView;
				if (nav == null || nav.ActiveViewType != NavViews.Media) { return false; }
				return true;
			}
		}

		public PeopleCollectionMediaView()
		{
			InitializeComponent();
		}

		public void DisplayMedia(IPerson person)
		{
			viewPresenter.InitializeMediaList(person);
		}

		public void SetContainerSize(int width, int height)
		{
			// Only the height can grow past the given size, up to 20000. For example, (400, 300)
			// gives a maximum of 400 x 20000.
			MaximumSize = new Size(width, 20000);
			this.Size = new Size(width, height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.viewPresenter != null)
				{
					this.viewPresenter.Dispose();
					this.viewPresenter = null;
				}
				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
			}
			base.Dispose(disposing);
		}
		#region IEditView
		public bool Enlarged { get; private set; }
		public void Enlarge()
		{
			// Layout is suspended so the tab's resizing and the flag change are laid out in one
			// pass.
			this.SuspendLayout();
			this.tabView.Enlarge();
			Enlarged = true;
			this.ResumeLayout();
			this.Invalidate();
		}
		public void Reduce()
		{
			this.SuspendLayout();
			this.tabView.Reduce();
			Enlarged = false;
			this.ResumeLayout();
			this.Invalidate();
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleCollectionMediaView));
			this.SuspendLayout();
			// 
			// PeopleCollectionMediaView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "PeopleCollectionMediaView";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Explicit implementation that forwards to Control.Visible.
		/// </summary>
		bool IEditView.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}
		#endregion
	}

	public class PeopleCollectionMediaViewPresenter : Presenter<IPeopleCollectionMediaView>
	{
		private MediaTabView mediaView;
		private IDataService dataService;

		private IPerson currentPerson;
		private IRelationship currentRelationship;

		/// <summary>
		/// Created and registered in the WorkItem only once. Every read reuses that instance and
		/// reapplies the same settings.
		/// </summary>
		public MediaTabView TabView
		{
			get
			{
				if (this.mediaView == null)
				{
					this.mediaView = this.WorkItem.Items.AddNew<MediaTabView>("PeopleCollectionMediaViewPresenter.MediaTabView");
				}
				this.mediaView.AllowViewDetails = true;
				this.mediaView.AllowMultipleSelect = false;
				this.mediaView.GetAllMedia = true;
				this.mediaView.ShowUsageInsteadOfUnlink = true;
				this.mediaView.NoMediaTitle = String.Format(GlobalStrings.TabMediaToolTip, GlobalStrings.Person, GlobalStrings.TabMediaAll);
				this.mediaView.NoMediaText = GlobalStrings.AddPersonMediaDirections;
				this.mediaView.ToolstripMenuOptions = Constants.PersonMediaTab_ToolstripMenuOptions;
				this.mediaView.ContextMenuOptions = Constants.PersonMediaTab_ContextMenuOptions;
				return this.mediaView;
			}
		}

		public PeopleCollectionMediaViewPresenter([ServiceDependency] IDataService service)
		{
			this.dataService = service;
		}

		public override void OnBuiltUp(string viewId)
		{
			// Paired with the removal in OnTearingDown. A new delegate with the same target and
			// method removes the one added here.
			WorkItem.Activated += new EventHandler(WorkItem_Activated);
		}

		public override void OnTearingDown()
		{
			WorkItem.Activated -= new EventHandler(WorkItem_Activated);
		}

		protected override void OnViewSet()
		{
			base.OnViewSet();
			// Assumes "SelectedPerson" is already in the root state. The person is fetched again
			// by ID, and false means an unchanged person is not reloaded.
			IPerson person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
			this.OnPersonSelected(this, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create((IPerson)this.dataService.People.Get(person.ID), false)));
		}

		#region Event Handling
		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> args)
		{
			IPerson person = this.dataService.People.Get(args.Data.Item1.ID);
			if (person != null)
			{
				// The same person is reloaded only when Item2 asks for it.
				if (this.currentPerson == null || !this.currentPerson.Equals(person) || args.Data.Item2)
				{
					this.currentPerson = person;
					this.currentRelationship = this.currentPerson.GetPreferredRelationship();

					this.InitializeMediaList(person);
				}
			}
		}
		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> args)
		{
			IPerson focusPerson = this.dataService.People.Get(args.Data.FocusPerson.ID);
			if (focusPerson != null && args.Data != null)
			{
				// Reloads when either the focus person or the family changes.
				if (this.currentRelationship == null || !this.currentRelationship.Equals(args.Data.Union)
					|| this.currentPerson == null || !this.currentPerson.Equals(args.Data.FocusPerson))
				{
					this.currentPerson = args.Data.FocusPerson as IPerson;
					this.currentRelationship = args.Data.Union;

					this.InitializeMediaList(focusPerson);
				}
			}
		}
		[EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
		public void OnGlobalRefresh(object sender, EventArgs args)
		{
			// Always reloads with no equality check, unlike the selection handlers.
			this.currentPerson = (IPerson)this.WorkItem.RootWorkItem.State["SelectedPerson"];
			this.currentRelationship = this.currentPerson.GetPreferredRelationship();
			this.InitializeMediaList(this.currentPerson);
		}
		/// <summary>
		/// The current person and relationship are recorded even when the tab is hidden. The list
		/// itself fills only while active and shown, and WorkItem_Activated reloads it later. A
		/// null person clears both and shows nothing.
		/// </summary>
		internal void InitializeMediaList(IPerson person)
		{
			this.currentPerson = person;
			this.currentRelationship = null;
			if (person != null)
			{
				this.currentRelationship = person.GetPreferredRelationship();
				if (WorkItem.Status == WorkItemStatus.Active && View.IsViewActive)
				{
					this.mediaView.DisplayMedia(person as IMediaContainer, true, true, true);
				}
			}
		}
		#endregion
		#region VELBELIO Events
		private void WorkItem_Activated(object sender, EventArgs args)
		{
			// A missing or non-person state value becomes null, which clears the current
			// selection.
			this.InitializeMediaList(this.WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson);
		} 
		#endregion
	}
}
