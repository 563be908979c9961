namespace VELBELIO.People.Details
{
    using TaldaTor.Shared.Interfaces;

    /// <summary>
    /// Represents a Item in Spouses
    /// </summary>
    internal class SpouseItem
    {
        /// <summary>
        /// Relationship
        /// </summary>
        public IRelationship _relationship;

        /// <summary>
        /// Person
        /// </summary>
        public IPerson _person;

        /// <summary>
        /// Is Add Spouse Item
        /// </summary>
        public bool _isAddSpouse;

        /// <summary>
        /// Text which will be displayed
        /// </summary>
        public string _text = string.Empty;

        /// <summary>
        /// private ctor
        /// </summary>
        private SpouseItem()
        { }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text"></param>
        public SpouseItem(string text, bool isAddSpouse)
        {
            _text = text;
            _isAddSpouse = isAddSpouse;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="person"></param>
        public SpouseItem(IPerson person, IRelationship relationship)
        {
            // A person entry is never the add-spouse choice; the relationship is stored as given
            // and may be null.
            _relationship = relationship;
            _person = person;
            _isAddSpouse = false;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The person takes precedence over the caption, so a person entry shows the person's
            // name even if text was set. A caption entry has no person and shows its text, which
            // stays empty unless a constructor sets it.
            if (_person != null)
                return _person.Name.ToString();
            else
                return _text;
        }
    }
}
