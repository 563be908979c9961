using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;
using VELBELIO.UI.Extra;
using VELBELIO.UI.CustomAttributes;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.SmartClient.Library;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace VELBELIO.People.Details
{
	partial class PeopleDetailsWebLinksView
	{
		#region Components

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Dispose logic

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsWebLinksView));
			this.SuspendLayout();
			// 
			// PeopleDetailsWebLinksView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "PeopleDetailsWebLinksView";
			resources.ApplyResources(this, "$this");

			this.ResumeLayout(false);
		}
		#endregion
	}
}
