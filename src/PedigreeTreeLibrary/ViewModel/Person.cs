using System;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.ViewModels;

namespace PedigreeTreeLibrary.ViewModel
{
    /// <summary>
    /// One node of the chart: a slot for a person in a generation. A slot in generation g > 0 is
    /// the father or mother slot of a node of generation g - 1 (its Child); it is empty when that
    /// parent is not in the tree.
    /// </summary>
    public class Person : ViewModelBase
    {
        public Person(IPerson person, int generationIndex, Person child, Sex parentSex)
        {
            VELBELIOPerson = person;
            GenerationIndex = generationIndex;
            Child = child;
            ParentSex = parentSex;
            // Sized by the layout once the chart knows its own size.
            Height = double.NaN;
        }

        /// <summary>The person of the tree, or null for an empty slot.</summary>
        public IPerson VELBELIOPerson { get; }

        public int GenerationIndex { get; }

        /// <summary>The node whose parent this slot holds; null for the root.</summary>
        public Person Child { get; }

        /// <summary>Male for a father slot, Female for a mother slot, Unknown for the root.</summary>
        public Sex ParentSex { get; }

        /// <summary>
        /// An empty slot whose child is a person shows "+": that parent can be added.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return VELBELIOPerson == null && Child?.VELBELIOPerson != null;
            }
        }

        public string Name
        {
            get
            {
                return VELBELIOPerson?.ToString("ls");
            }
        }

        public Sex Sex
        {
            get
            {
                return VELBELIOPerson?.Sex ?? ParentSex;
            }
        }

        public int StickyNoteCount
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

        public int UnreadStickyNoteCount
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

        public double Height
        {
            get
            {
                return Get<double>();
            }

            set
            {
                Set(value);
            }
        }

        public bool IsSelected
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

        /// <summary>Set by the node control showing this slot: runs its "+".</summary>
        public Action AddPerson { get; set; }
    }
}
