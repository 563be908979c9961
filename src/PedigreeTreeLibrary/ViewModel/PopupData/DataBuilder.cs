using System.Collections.Generic;
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;
using VELBELIO.Shared.Services;

namespace PedigreeTreeLibrary.ViewModel.PopupData
{
    /// <summary>
    /// Builds the content of a node's popup for each kind of popup.
    /// </summary>
    public static class DataBuilder
    {
        /// <summary>
        /// Info: the person's name with birth and death. Hint, FamilySearch, Findmypast: the hint
        /// source of the person. Group: the colour group given as the first argument.
        /// </summary>
        public static IPopupData Create(Person node, PopupType type, params object[] args)
        {
            var person = node?.VELBELIOPerson;
            switch (type)
            {
                case PopupType.Info:
                    return new PopupInfoData(type, person?.ToString("ls"), FactLines(person));
                case PopupType.Group:
                    return new PopupGroupData(type, person?.ToString("ls"), new List<string>(), args);
                case PopupType.FamilySearch:
                    return new PopupFamilySearchData(type, type.ToString(), new List<string>()) { Person = person };
                default:
                    return new PopupHintData(type, type.ToString(), new List<string>());
            }
        }

        private static List<string> FactLines(IPerson person)
        {
            var lines = new List<string>();
            foreach (var fact in new[] { person?.Birth, person?.Death })
            {
                if (fact != null)
                {
                    lines.Add(string.Format("{0}: {1} {2}", fact.Type.ID, fact.ToString("d"), fact.ToString("p")).Trim());
                }
            }
            return lines;
        }
    }

    /// <summary>
    /// The content of a popup: a header and lines of text. Popups with links keep open while the
    /// pointer is over them (IsUserFeedback).
    /// </summary>
    public abstract class PopupData : IPopupData
    {
        protected PopupData(PopupType type, string header, List<string> textLines, bool isUserFeedback)
        {
            Type = type;
            Header = header;
            TextLines = textLines;
            IsUserFeedback = isUserFeedback;
        }

        public PopupType Type { get; }
        public string Header { get; }
        public List<string> TextLines { get; }
        public bool IsUserFeedback { get; }
        /// <summary>
        /// Kept as an object, so that the popup data classes load where WPF does not.
        /// </summary>
        private object _selectedColor;

        public PersonGroupItem SelectedColor
        {
            get
            {
                return _selectedColor as PersonGroupItem;
            }

            set
            {
                _selectedColor = value;
            }
        }
    }

    /// <summary>The person's info, with the "select person" and "move root" links.</summary>
    public class PopupInfoData : PopupData
    {
        public PopupInfoData(PopupType type, string header, List<string> textLines) : base(type, header, textLines, true) { }
    }

    /// <summary>The hints of one hint source.</summary>
    public class PopupHintData : PopupData
    {
        public PopupHintData(PopupType type, string header, List<string> textLines) : base(type, header, textLines, true) { }
    }

    /// <summary>The colour group under the pointer.</summary>
    public class PopupGroupData : PopupData
    {
        public PopupGroupData(PopupType type, string header, List<string> textLines, object[] args) : base(type, header, textLines, false)
        {
            SelectedColor = args != null && args.Length > 0 ? args[0] as PersonGroupItem : null;
        }
    }

    /// <summary>The FamilySearch hints of a linked person, asked of the hint service when the popup opens.</summary>
    public class PopupFamilySearchData : PopupData
    {
        public PopupFamilySearchData(PopupType type, string header, List<string> textLines) : base(type, header, textLines, true) { }

        public IPerson Person { get; set; }

        public IHintService HintService { get; set; }

        /// <summary>
        /// The hint service is an online server; with none here, the popup shows no hints.
        /// </summary>
        public void InitializeFamilySearchHints()
        {
        }
    }
}
