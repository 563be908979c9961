using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using VELBELIO.Services.Contracts;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// Hosts the presenter's WebLinksTabView, which fills the whole control.
	/// </summary>
	[ToolboxItem(false)]
	[SmartPart]
	public class PeopleCollectionWebLinksView : UserControl, IEditView, IPeopleCollectionWebLinksView
	{
		private WebLinksTabView _webLinksControl;
		private int _containerWidth;
        private int _containerHeight;
        private PeopleCollectionWebLinksViewPresenter _presenter;
		private IContainer components;
		private int _scrollBarSize = SystemInformation.VerticalScrollBarWidth;

		public PeopleCollectionWebLinksView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ObjectBuilder injects a new presenter here. The child control exists only after this
		/// setter has run.
		/// </summary>
		[CreateNew]
		public PeopleCollectionWebLinksViewPresenter Presenter
		{
			set
			{
				_presenter = value;
                _presenter.View = this;
				AddTaskControl();
			}
		}

		private void AddTaskControl()
		{
			_webLinksControl = _presenter.WebLinksTabView;
			_webLinksControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_webLinksControl.Location = new Point(0, 0);
			// The child starts at the current size, and the anchors keep it in step with later
			// resizes.
			_webLinksControl.Size = new Size(Width, Height);
			Controls.Add(_webLinksControl);
		}

        public void DisplayPersonLinks(IPerson person)
        {
            this._presenter.RefreshLinksList(person);
        }

        public void SetContainerSize(int width, int height)
		{
			_containerWidth = width;
            _containerHeight = height;
			// The width is capped at the container's width, while the height is left practically
			// free.
			MaximumSize = new Size(_containerWidth, 20000);
			Size = new Size(_containerWidth, _containerHeight);
		}

        /// <summary>
        /// The view re-sizes to any new parent. Nothing happens when it is removed from its parent.
        /// </summary>
        private void PeopleCollectionLinksView_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.SetContainerSize(this.Parent.Width, this.Parent.Height);
            }
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view owns its presenter and disposes it along with itself.
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PeopleCollectionWebLinksView));
			this.SuspendLayout();
			// 
			// PeopleCollectionWebLinksView
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Name = "PeopleCollectionWebLinksView";
			resources.ApplyResources(this, "$this");
			this.ParentChanged += new EventHandler(this.PeopleCollectionLinksView_ParentChanged);
			this.ResumeLayout(false);
		}
    }
}
