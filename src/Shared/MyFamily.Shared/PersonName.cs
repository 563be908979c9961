/*
 * Splits a typed name into given names and surname once, in the constructor, and exposes it
 * through the fact members of IPersonName, which here report no ID, type, date or place and are
 * never private.
 */
using System;
using MyFamily.Shared.Interfaces;

namespace MyFamily.Shared
{
    /// <summary>A name as typed, "Anna Berg" or "Anna /Berg/": the last word or the part in slashes is the surname.</summary>
    public class PersonName : IPersonName
    {
        public PersonName(string text)
        {
            Text = (text ?? string.Empty).Trim();
            int slash = Text.IndexOf('/');
            int space = Text.LastIndexOf(' ');
            // With a slash, "Anna /Berg/ Jr" gives "Anna" and the surname "Berg", the text between
            // the first two slashes. Without one, "Anna Maria Berg" splits at the last space into
            // "Anna Maria" and "Berg", and a single word is all given name.
            GivenNames = slash >= 0 ? Text.Substring(0, slash).Trim() : space < 0 ? Text : Text.Substring(0, space);
            Surname = slash >= 0 ? Text.Substring(slash + 1).Split('/')[0].Trim() : space < 0 ? string.Empty : Text.Substring(space + 1);
        }

        public string GivenNames { get; }

        public string Surname { get; }

        public string Text { get; }

        public FactID ID
        {
            get
            {
                return null;
            }
        }

        public IFactType Type
        {
            get
            {
                return null;
            }
        }

        public IDate Date
        {
            get
            {
                return null;
            }
        }

        public IPlace Place
        {
            get
            {
                return null;
            }
        }

        public bool IsPrivate
        {
            get
            {
                return false;
            }
        }

        public string ToString(string format)
        {
            return ToString();
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString();
        }

        public override string ToString()
        {
            return (GivenNames + " " + Surname).Trim();
        }
    }
}
