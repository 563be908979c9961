/*
 * Hosts the web links tab inside the people collection pane. The object builder injects a new
 * presenter through the Presenter setter. The setter wires the view back to the presenter and
 * places the presenter's WebLinksTabView control so it fills this control; until then the links
 * control field is null. Sizing follows the parent: when the control is reparented it takes the
 * parent's size, and Enlarge and Reduce pass the enlarged state on to the inner control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using MyFamily.Shared.Interfaces;
using VELBELIO.UI.Common;
using VELBELIO.Shared;
using MyFamily.Shared;


namespace VELBELIO.People.Collection
{
    [SmartPart]
    [ToolboxItem(false)]
    public class PeopleCollectionWebLinksView : UserControl, IEditView, IPeopleCollectionWebLinksView
    {
        private WebLinksTabView _webLinksControl;

        private int _containerWidth;
        private int _containerHeight;
        private int _scrollBarSize = SystemInformation.VerticalScrollBarWidth;

        private PeopleCollectionWebLinksViewPresenter _presenter;

        private IContainer components;

        public PeopleCollectionWebLinksView()
        {
            InitializeComponent();
        }

        [CreateNew]
        public PeopleCollectionWebLinksViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;

                // Must run after _presenter is set, because AddWebLinksControl reads the control
                // from it. Reading that property also creates the control on first use.
                AddWebLinksControl();
            }
        }

        private void AddWebLinksControl()
        {
            _webLinksControl = _presenter.WebLinksTabView;

            _webLinksControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _webLinksControl.Location = new Point(0, 0);
            // The control is sized to the current size and anchored on all sides, so later size
            // changes to this control stretch the links control with it.
            _webLinksControl.Size = new Size(this.Width, this.Height);

            this.Controls.Add(_webLinksControl);
        }

        public void DisplayPersonLinks (IPerson person)
        {
            _presenter.RefreshLinksList(person);
        }

        public void SetContainerSize(int width, int height)
        {
            _containerWidth = width;
            _containerHeight = height;
            // Width is capped to the container, while height may grow to 20000, leaving vertical
            // room for content taller than the container.
            this.MaximumSize = new Size(_containerWidth, 20000);
            this.Size = new Size(_containerWidth, _containerHeight);
        }

        public bool Enlarged { get; private set; }

        public void Enlarge()
        {
            // Repeated calls are ignored, so the inner control is enlarged only once per change.
            // Reduce works the same way in reverse.
            if (Enlarged)
            {
                return;
            }

            this.SuspendLayout();

            Enlarged = true;
            _webLinksControl.Enlarge();

            this.ResumeLayout();
            this.Invalidate();
        }

        public void Reduce()
        {
            if (!Enlarged)
            {
                return;
            }

            this.SuspendLayout();

            Enlarged = false;
            _webLinksControl.Reduce();

            this.ResumeLayout();
            this.Invalidate();
        }


        private void PeopleCollectionLinksView_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                SetContainerSize(this.Parent.Width, this.Parent.Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleCollectionWebLinksView));
            this.SuspendLayout();
            // 
            // PeopleCollectionWebLinksView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "PeopleCollectionWebLinksView";
            resources.ApplyResources(this, "$this");
            this.ParentChanged += new System.EventHandler(PeopleCollectionLinksView_ParentChanged);
            this.ResumeLayout(false);
        }
        #endregion

        bool IEditView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }
    }
}
