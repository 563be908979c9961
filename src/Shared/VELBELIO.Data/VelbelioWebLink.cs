/*
 * Holds a web link's title and address in memory, and each setter records the old value on
 * CommandManager.Current so the edit can be undone. With no current manager, the edit is made but
 * not recorded. The link shows as its title.
 */
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Data
{
    /// <summary>A web link kept in memory; changing its title or address can be undone.</summary>
    public class VelbelioWebLink : IWebLink
    {
        private string _title;
        private string _address;

        public VelbelioWebLink(string title, string address)
        {
            _title = title;
            _address = address;
        }

        public string Title
        {
            get { return _title; }
            set
            {
                string old = _title;
                _title = value;
                CommandManager.Current?.Record(() => _title = old);
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                string old = _address;
                _address = value;
                CommandManager.Current?.Record(() => _address = old);
            }
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
