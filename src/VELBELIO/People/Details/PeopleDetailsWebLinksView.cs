using System.Windows.Forms;
using VELBELIO.Data;
using VELBELIO.Data.Services;
using VELBELIO.Shared;
using VELBELIO.UI;
using VELBELIO.UI.Common;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using TaldaTor;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	[System.ComponentModel.ToolboxItem(false)]
	[SmartPart]
	public class PeopleDetailsWebLinksView : System.Windows.Forms.UserControl, IPeopleDetailsWebLinksView
	{
		private WebLinksTabView _webLinksControl;
		private PeopleDetailsWebsLinksViewPresenter _presenter;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// CreateNew injection calls this setter. It links the presenter back to the view and adds
		/// the links control, so that control does not exist until the presenter has been injected.
		/// </summary>
		[CreateNew]
		public PeopleDetailsWebsLinksViewPresenter Presenter
		{
			set
			{
				this._presenter = value;
				this._presenter.View = this;
				this.AddLinksControl();
			}
		}

		public PeopleDetailsWebLinksView()
		{
			this.InitializeComponent();
		}

		private void AddLinksControl()
		{
			// The presenter's getter creates this control on first access, and it is docked to
			// fill the whole view.
			this._webLinksControl = this._presenter.WebLinksTabView;
			this._webLinksControl.Dock = DockStyle.Fill;
			this.Controls.Add(this._webLinksControl);
		}

		public void DisplayPersonWebLinks(IPerson person)
		{
			this._presenter.RefreshWebLinksList(person);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing the view also disposes its presenter.
				if (this._presenter != null)
				{
					this._presenter.Dispose();
				}
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsTaskView));
			base.SuspendLayout();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.Name = "PeopleDetailsTaskView";
			componentResourceManager.ApplyResources(this, "$this");
			base.ResumeLayout(false);
		}
	}
}
