/*
 * A fixed 16×16 label beside a fact that shows "S" when HasSource is true and is blank otherwise.
 * Clear drops the fact and blanks the mark.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VELBELIO.People.Collection
{
    /// <summary>The mark beside a fact that tells whether the fact has sources.</summary>
    public class FactSourceIndicator : Label
    {
        private bool _hasSource;

        public FactSourceIndicator()
        {
            AutoSize = false;
            Size = new Size(16, 16);
            TextAlign = ContentAlignment.MiddleCenter;
            ForeColor = SystemColors.GrayText;
        }

        public object Fact { get; set; }

        public bool HasSource
        {
            get { return _hasSource; }
            set
            {
                _hasSource = value;
                Text = value ? "S" : string.Empty;
            }
        }

        /// <summary>
        /// This is kept apart from HasSource and does not change the text shown.
        /// </summary>
        public bool SourcesExist { get; set; }

        public object Owner { get; set; }

        public object DBManager { get; set; }

        public void Clear()
        {
            Fact = null;
            HasSource = false;
        }
    }
}
