using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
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

        /// <summary>
        /// Holds the place in Lines of the next connector line; DrawLines sets it back to 0.
        /// </summary>
        private int lineIndex = 0;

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
            get
            {
                return Get<int>();
            }

            set
            {
                Set(value);
            }
        }

        public int MaxGenerationValue
        {
            get
            {
                return Get<int>();
            }

            set
            {
                Set(value);
            }
        }

        public bool SmallNodeMode
        {
            get
            {
                return Get<bool>();
            }

            set
            {
                Set(value);
            }
        }

        public IPopupActionHandler PopupActionHandler { get; set; }

        public bool CanOpenFSHints
        {
            get
            {
                return PopupActionHandler?.CanOpenFSHints == true;
            }
        }

        public RelayCommand<Person> MoveRootCommand { get; }

        public RelayCommand<object> SelectPerson { get; }

        /// <summary>
        /// The user selects a node: a node with a person becomes the selected one and is told as
        /// PersonSelected; an empty slot is not selected.
        /// </summary>
        public Person SelectedPerson
        {
            get
            {
                return _selectedPerson;
            }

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

        /// <summary>
        /// Draws the connector lines from the rects of the nodes, one list per generation in slot
        /// order: node i of a generation, when it holds a person, is joined to slots 2i and 2i + 1
        /// of the next. The first pass after Build makes the lines into Lines; later passes move
        /// those same lines in place.
        /// </summary>
        public void DrawLines(IDictionary<Generation, List<Rect>> rects)
        {
            lineIndex = 0;
            for (int index = 1; index < Generations.Count; index++)
            {
                if (!rects.TryGetValue(Generations[index - 1], out var children) || !rects.TryGetValue(Generations[index], out var parents))
                {
                    continue;
                }
                for (int i = 0; i < children.Count && 2 * i + 1 < parents.Count; i++)
                {
                    if (Generations[index - 1].Persons[i].VELBELIOPerson != null)
                    {
                        UpdateLines(children[i], Tuple.Create(parents[2 * i], parents[2 * i + 1]));
                    }
                }
            }
        }

        /// <summary>
        ///     This method make lines for nodes.
        /// </summary>
        /// <param name="leftRect">Left node</param> 
        /// <param name="rightRects">Right node</param> 
        /// <returns>List of line</returns> 
        private static List<NodeLine> MakeLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            var result = new List<NodeLine>();

            // The connector starts 1 unit inside the father's left edge, at his vertical centre.
            var x_father = rightRects.Item1.Left + 1;
            var y_father = rightRects.Item1.Top + 0.5 * rightRects.Item1.Height;

            // Horizontal gap between the right edge of the person's box and the left edge of the
            // father's box. Example: person Right = 200, father Left = 230 gives field = 30, which
            // is over 10, so the wide layout is used.
            var field = rightRects.Item1.Left - leftRect.Right;

            // Vertical offset from the father's box to the mother's box. Each mother line is the
            // matching father line shifted down by this amount, so Item1 must be the father and
            // Item2 the mother.
            var diff = rightRects.Item2.Top - rightRects.Item1.Top;

            // For a gap wider than 10 the connectors step through a vertical spine at mid-gap.
            // Otherwise the parents' boxes are treated as sitting above the person, and the lines
            // drop from the person's horizontal centre.
            if (field > 10)
            {
                // With field = 30, temp_x = 15, so the spine stands 15 units left of x_father.
                var temp_x = 0.5 * (field);
                var x_right = leftRect.Right;
                var y_right = leftRect.Top + 0.5 * leftRect.Height;
                result.Add(new NodeLine(x_father, y_father, x_father - temp_x, y_father));
                result.Add(new NodeLine(x_father - temp_x, y_father, x_father - temp_x, y_right));
                var y_mother = y_father + diff;
                // Entries 2 and 3 reuse the X values of entries 0 and 1, so they must be added in
                // this order. Moving an Add would make result[0] or result[1] point at the wrong
                // line.
                result.Add(new NodeLine(result[0].X1, y_mother, result[0].X2, y_mother));
                // This line runs back up the spine from the mother's level to the father's level
                // (result[1].Y1 is y_father).
                result.Add(new NodeLine(result[1].X1, y_mother, result[1].X2, result[1].Y1));
                result.Add(new NodeLine(x_father - temp_x, y_right, x_right, y_right));
            }
            else
            {
                var x_right = leftRect.Left + leftRect.Width * 0.5;
                // The target Y is half a box height above the person's box, not the box centre.
                // Example: Top = 100, Height = 40 gives y_right = 80.
                var y_right = leftRect.Top - leftRect.Height * 0.5;
                result.Add(new NodeLine(x_father, y_father, x_right, y_father));
                result.Add(new NodeLine(x_right, y_father, x_right, y_right));
                var y_mother = y_father + diff;
                result.Add(new NodeLine(result[0].X1, y_mother, result[0].X2, y_mother));
                // Closes at result[1].Y2 (y_right). The wide branch closes at Y1 instead.
                result.Add(new NodeLine(result[1].X1, y_mother, result[1].X2, result[1].Y2));
            }

            return result;
        }

        /// <summary>
        ///     This method moves the lines of a node and its parents' slots in place, from
        ///     lineIndex; lines not made yet (the first pass after Build) are added.
        /// </summary>
        /// <param name="leftRect">Left node</param> 
        /// <param name="rightRects">Right node</param> 
        /// <returns>void</returns> 
        private void UpdateLines(Rect leftRect, Tuple<Rect, Rect> rightRects)
        {
            foreach (var line in MakeLines(leftRect, rightRects))
            {
                if (lineIndex < Lines.Count)
                {
                    Lines[lineIndex] = line;
                }
                else
                {
                    Lines.Add(line);
                }
                lineIndex++;
            }
        }

        /// <summary>The People workspace is being left: open popups close.</summary>
        public void OnPeopleWorkspaceDeactivating()
        {
            PeopleWorkspaceDeactivating?.Invoke();
        }
    }
}
