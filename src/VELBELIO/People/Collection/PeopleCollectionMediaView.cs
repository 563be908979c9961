/*
 * Carries out IEditView for the media view by passing enlarge and reduce through to tabView and
 * recording the mode in Enlarged. Each change is wrapped in SuspendLayout and ResumeLayout and is
 * followed by Invalidate, so the view repaints once at the new size.
 */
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
	public partial class PeopleCollectionMediaView : UserControl, IEditView, IPeopleCollectionMediaView
	{
		#region IEditView
		public bool Enlarged { get; private set; }
		public void Enlarge()
		{
			this.SuspendLayout();
			this.tabView.Enlarge();
			// Set only after tabView.Enlarge returns, so an exception there leaves the flag at its
			// old value.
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
		/// <summary>
		/// The explicit interface member forwards to Control.Visible, so callers holding an
		/// IEditView show and hide the actual control.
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
}
