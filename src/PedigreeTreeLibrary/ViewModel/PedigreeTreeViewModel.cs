using System;
using System.Collections.ObjectModel;
using System.Linq;
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.ViewModel.PopupData;
using VELBELIO.Shared.ViewModels;

namespace PedigreeTreeLibrary.ViewModel
{
    /// <summary>
    /// The pedigree chart: the root person and their ancestors, one Generation per column, for
    /// GenerationValue generations (at most MaxGenerationValue). Generation g has 2^g slots; the
    /// slots 2i and 2i + 1 hold the father and mother of slot i of generation g - 1.
    /// </summary>
    public class PedigreeTreeViewModel : ViewModelBase
    {
        private Person _selectedPerson;

        public PedigreeTreeViewModel()
        {
            GenerationValue = 4;
            MaxGenerationValue = 4;
            MoveRootCommand = new RelayCommand<Person>(MoveRoot);
            SelectPerson = new RelayCommand<object>(p => SelectedPerson = p as Person);
        }

        /// <summary>The user picked a person of the chart.</summary>
        public event Action<IPerson> PersonSelected;

        /// <summary>"+" on an empty slot: add the parent of that sex to the person.</summary>
        public event Action<IPerson, Sex> AddParent;

        /// <summary>The sticky-note icon of a person was clicked.</summary>
        public event Action<PersonID> StickyNotesRequested;

        public event Action ReDrawNodes;
        public event Action<Person> SetSelectedPersonFocus;
        public event Action PeopleWorkspaceDeactivating;

        public ObservableCollection<Generation> Generations { get; } = new ObservableCollection<Generation>();

        public ObservableCollection<NodeLine> Lines { get; } = new ObservableCollection<NodeLine>();

        public IPerson RootPerson { get; private set; }

        public int GenerationValue
        {
            get => Get<int>();
            set => Set(value);
        }

        public int MaxGenerationValue
        {
            get => Get<int>();
            set => Set(value);
        }

        public bool SmallNodeMode
        {
            get => Get<bool>();
            set => Set(value);
        }

        public IPopupActionHandler PopupActionHandler { get; set; }

        public bool CanOpenFSHints => PopupActionHandler?.CanOpenFSHints == true;

        public RelayCommand<Person> MoveRootCommand { get; }

        public RelayCommand<object> SelectPerson { get; }

        /// <summary>
        /// The user selects a node: a node with a person becomes the selected one and is told as
        /// PersonSelected; an empty slot is not selected.
        /// </summary>
        public Person SelectedPerson
        {
            get => _selectedPerson;
            set
            {
                if (value?.VELBELIOPerson == null)
                {
                    return;
                }

                Select(value);
                PersonSelected?.Invoke(value.VELBELIOPerson);
            }
        }

        /// <summary>
        /// Fills the chart from root: GenerationValue generations, but no more than
        /// MaxGenerationValue and at least the root's own.
        /// </summary>
        public void Build(IPerson root)
        {
            RootPerson = root;
            Generations.Clear();
            Lines.Clear();
            _selectedPerson = null;
            if (root == null)
            {
                ReDrawNodes?.Invoke();
                return;
            }

            var generation = new Generation();
            generation.Persons.Add(new Person(root, 0, null, Sex.Unknown));
            Generations.Add(generation);
            int count = Math.Max(1, Math.Min(GenerationValue, MaxGenerationValue));
            for (int index = 1; index < count; index++)
            {
                var parents = new Generation();
                foreach (var child in generation.Persons)
                {
                    parents.Persons.Add(new Person(child.VELBELIOPerson?.Father, index, child, Sex.Male));
                    parents.Persons.Add(new Person(child.VELBELIOPerson?.Mother, index, child, Sex.Female));
                }
                Generations.Add(parents);
                generation = parents;
            }
            ReDrawNodes?.Invoke();
        }

        /// <summary>
        /// Marks the node of person as selected, without telling it on; false when the chart does
        /// not show person.
        /// </summary>
        public bool Select(IPerson person)
        {
            var node = Generations.SelectMany(g => g.Persons).FirstOrDefault(p => p.VELBELIOPerson != null && p.VELBELIOPerson == person);
            if (node == null)
            {
                return false;
            }

            Select(node);
            return true;
        }

        private void Select(Person node)
        {
            if (_selectedPerson != null)
            {
                _selectedPerson.IsSelected = false;
            }
            _selectedPerson = node;
            node.IsSelected = true;
            RaisePropertyChanged(nameof(SelectedPerson));
            SetSelectedPersonFocus?.Invoke(node);
        }

        /// <summary>Re-centres the chart on the node's person, who becomes the selected person.</summary>
        private void MoveRoot(Person node)
        {
            if (node?.VELBELIOPerson == null)
            {
                return;
            }

            Build(node.VELBELIOPerson);
            SelectedPerson = Generations[0].Persons[0];
        }

        /// <summary>"+" on a node: an empty slot whose child is a person asks to add that parent.</summary>
        public void OnAddPerson(Tuple<System.Drawing.Rectangle, Person> data)
        {
            var node = data?.Item2;
            if (node != null && node.CanAdd)
            {
                AddParent?.Invoke(node.Child.VELBELIOPerson, node.ParentSex);
            }
        }

        public void OnInvokePersonAction((PopupType Source, PersonID Target) action)
        {
            PopupActionHandler?.PersonAction(action);
        }

        public void NavigateToStickyNotesView(PersonID personId)
        {
            StickyNotesRequested?.Invoke(personId);
        }

        /// <summary>The People workspace is being left: open popups close.</summary>
        public void OnPeopleWorkspaceDeactivating()
        {
            PeopleWorkspaceDeactivating?.Invoke();
        }
    }
}
