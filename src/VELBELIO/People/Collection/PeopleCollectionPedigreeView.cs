using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The Family layout's centre: the WPF pedigree chart (TreeControl) of a PedigreeTreeViewModel.
	/// The chart is reached only through HostChart, so that where WPF cannot load (Mono) the view
	/// still holds its view model and shows a plain note instead of the chart.
	/// </summary>
	[SmartPart]
	public class PeopleCollectionPedigreeView : UserControl, IPeopleCollectionPedigreeView, IPopupActionHandler
	{
		private PeopleCollectionPedigreeViewPresenter _presenter;

		public PeopleCollectionPedigreeView()
		{
			Dock = DockStyle.Fill;
			TreeViewModel.PersonSelected += person => _presenter.SelectPerson(person);
			TreeViewModel.AddParent += (child, sex) => _presenter.AddParent(child, sex);
			TreeViewModel.StickyNotesRequested += id => _presenter.NavigateToStickyNotesView(id);
			TreeViewModel.PopupActionHandler = this;
			try
			{
				HostChart();
			}
			catch (Exception)
			{
				Controls.Add(new Label { Dock = DockStyle.Fill, Text = "The pedigree chart needs WPF.", TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
			}
		}

		/// <summary>The chart's model; the view builds it for the selected person.</summary>
		public PedigreeTreeViewModel TreeViewModel { get; } = new PedigreeTreeViewModel();

		/// <summary>
		/// Hosts the WPF chart: the only member that names WPF types.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HostChart()
		{
			PopupVM.Instance.Initialize();
			PopupVM.Instance.TreeViewModel = TreeViewModel;
			PopupVM.Instance.PopupActionHandler = this;
			Controls.Add(new System.Windows.Forms.Integration.ElementHost
			{
				Dock = DockStyle.Fill,
				Child = new PedigreeTreeLibrary.Control.TreeControl { DataContext = TreeViewModel }
			});
		}

		[CreateNew]
		public PeopleCollectionPedigreeViewPresenter Presenter
		{
			get { return _presenter; }
			set
			{
				_presenter = value;
				_presenter.View = this;
				BuildPedigree(TreeViewModel.GenerationValue, _presenter.SelectedPerson);
			}
		}

		public IPerson RootPerson
		{
			get { return TreeViewModel.RootPerson; }
			set { TreeViewModel.Build(value); }
		}

		public void BuildPedigree(int gen, IPerson startPerson)
		{
			TreeViewModel.GenerationValue = gen;
			TreeViewModel.Build(startPerson);
			TreeViewModel.Select(startPerson);
		}

		/// <summary>
		/// A person picked elsewhere: selected in the chart when it shows them, else the chart
		/// moves its root to them.
		/// </summary>
		public void PersonSelected(IPerson person)
		{
			if (person != null && !TreeViewModel.Select(person))
			{
				BuildPedigree(TreeViewModel.GenerationValue, person);
			}
		}

		public void PersonSubSelected(FamilyInfo person)
		{
			PersonSelected(person?.FocusPerson);
		}

		public void SelectNewPerson(IPerson person)
		{
			BuildPedigree(TreeViewModel.GenerationValue, person);
		}

		/// <summary>Rebuilds the chart from its root, keeping the selected person.</summary>
		public void UpdateTree(int personId)
		{
			var selected = TreeViewModel.SelectedPerson?.VELBELIOPerson;
			TreeViewModel.Build(TreeViewModel.RootPerson ?? _presenter.SelectedPerson);
			TreeViewModel.Select(selected);
		}

		public void UpdatePersonName(IPerson person)
		{
			UpdateTree(0);
		}

		public void PreferredSpouseChanged()
		{
			UpdateTree(0);
		}

		public void PreferredParentsChanged()
		{
			UpdateTree(0);
		}

		public void SelectedPersonSexChanged(IPerson person)
		{
			UpdateTree(0);
		}

		public void PreferredPersonFactChanged(IFact fact)
		{
			UpdateTree(0);
		}

		public void AllSyncMediaCompleted()
		{
			UpdateTree(0);
		}

		/// <summary>Sets how many generations the chart shows (no more than the limit).</summary>
		public void SetPedGenValue(int value)
		{
			TreeViewModel.GenerationValue = Math.Min(value, TreeViewModel.MaxGenerationValue);
			UpdateTree(0);
		}

		/// <summary>Sets the limit of generations; the chart shows no more than that.</summary>
		public void SetMaxGen(int maxGen)
		{
			TreeViewModel.MaxGenerationValue = maxGen;
			SetPedGenValue(TreeViewModel.GenerationValue);
		}

		public void PedigreeFocus()
		{
			Focus();
		}

		public void OnShowView()
		{
			UpdateTree(0);
		}

		public void OnHideView()
		{
			TreeViewModel.OnPeopleWorkspaceDeactivating();
		}

		/// <summary>The hint services are online servers, offline here: there are no hints to show.</summary>
		public void ShowHints(IPerson person, int records, int trees) { }

		public void ShowFamilySearchHints(IPerson person, int records, int trees) { }

		public void PersonHintDirty(PersonID personId) { }

		public void HideAncestryHints() { }

		public void SetConnectionState(bool connected) { }

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info) { }

		public void ShowContextMenu(IPerson person) { }

		/// <summary>A hint icon's action: the hint services are offline, so there is nothing to open.</summary>
		public void PersonAction((PopupType Source, PersonID Target) paraments) { }

		public void ViewHistoricalRecords(PersonID personId) { }

		public bool CanOpenFSHints
		{
			get
			{
				return false;
			}
		}
	}
}
