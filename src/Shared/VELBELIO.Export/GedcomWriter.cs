using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Export
{
    /// <summary>The character set a GEDCOM file is written in.</summary>
    public enum GedcomCharSet
    {
        ANSI,
        UTF8,
        ASCII
    }

    /// <summary>The program a GEDCOM file is meant for, in the order the options dialog lists them.</summary>
    public enum GedcomDest
    {
        Other,
        VELBELIO16,
        VELBELIO2008,
        VELBELIO2009,
        VELBELIO2010,
        VELBELIO2011,
        VELBELIO2012
    }

    /// <summary>What a GEDCOM export writes, and how.</summary>
    public class GedcomOptions
    {
        public GedcomCharSet CharSet = GedcomCharSet.UTF8;
        public GedcomDest Dest = GedcomDest.Other;
        public bool IncludeMedia;
        public bool IncludePrivateFacts;
        public bool IncludePrivateNotes;
        public bool IncludePrivateMedia;

        /// <summary>Living people (with no death fact) keep only their names.</summary>
        public bool Privatize;
    }

    /// <summary>
    /// Writes people to a GEDCOM 5.5.1 file: the header, one INDI per person, one FAM per couple
    /// (or single parent) with a member among them, linked both ways, and the trailer.
    /// </summary>
    public class GedcomWriter
    {
        private static readonly Dictionary<FactTypeID, string> Tags = new Dictionary<FactTypeID, string>
        {
            { FactTypeID.Birth, "BIRT" },
            { FactTypeID.Death, "DEAT" },
            { FactTypeID.Marriage, "MARR" },
            { FactTypeID.AutomatedRecordIdentifier, "RIN" },
            { FactTypeID.AutomatedRecordIdentifierUnion, "RIN" }
        };

        private readonly GedcomOptions _options;
        private readonly Dictionary<IPerson, string> _people = new Dictionary<IPerson, string>();
        private readonly Dictionary<IRelationship, string> _families = new Dictionary<IRelationship, string>();
        private TextWriter _writer;

        public GedcomWriter(GedcomOptions options)
        {
            _options = options;
        }

        public void Write(string fileName, IEnumerable<IPerson> people)
        {
            foreach (IPerson person in people.Distinct())
            {
                _people.Add(person, "@I" + (_people.Count + 1) + "@");
            }

            foreach (IPerson person in _people.Keys)
            {
                foreach (IRelationship family in person.GetParents().Concat(person.GetRelationships(false)))
                {
                    if (!_families.ContainsKey(family))
                    {
                        _families.Add(family, "@F" + (_families.Count + 1) + "@");
                    }
                }
            }

            using (_writer = new StreamWriter(fileName, false, Encoding))
            {
                WriteHeader(Path.GetFileName(fileName));
                foreach (KeyValuePair<IPerson, string> person in _people)
                {
                    WritePerson(person.Key, person.Value);
                }

                foreach (KeyValuePair<IRelationship, string> family in _families)
                {
                    WriteFamily(family.Key, family.Value);
                }

                Line(0, "TRLR", null);
            }
        }

        private Encoding Encoding
        {
            get
            {
                switch (_options.CharSet)
                {
                    case GedcomCharSet.ANSI: return Encoding.GetEncoding(1252);
                    case GedcomCharSet.ASCII: return Encoding.ASCII;
                    default: return new UTF8Encoding(false);
                }
            }
        }

        private void WriteHeader(string fileName)
        {
            Line(0, "HEAD", null);
            Line(1, "SOUR", "VELBELIO");
            Line(2, "NAME", "VELBELIO");
            Line(1, "DEST", _options.Dest == GedcomDest.Other ? "ANY" : _options.Dest.ToString());
            Line(1, "DATE", DateTime.Now.ToString("d MMM yyyy", CultureInfo.InvariantCulture).ToUpperInvariant());
            Line(1, "SUBM", "@SUBM@");
            Line(1, "FILE", fileName);
            Line(1, "GEDC", null);
            Line(2, "VERS", "5.5.1");
            Line(2, "FORM", "LINEAGE-LINKED");
            Line(1, "CHAR", _options.CharSet == GedcomCharSet.UTF8 ? "UTF-8" : _options.CharSet.ToString());
            Line(0, "@SUBM@ SUBM", null);
            Line(1, "NAME", Environment.UserName);
        }

        private void WritePerson(IPerson person, string id)
        {
            Line(0, id + " INDI", null);
            bool privatized = _options.Privatize && person.Death == null;
            foreach (IFact fact in person.Facts.GetAll())
            {
                if (!privatized || fact.Type.ID == FactTypeID.Name)
                {
                    WriteFact(fact);
                }
            }

            if (!privatized)
            {
                WriteNotesAndMedia(person);
            }

            foreach (IRelationship family in person.GetParents())
            {
                Line(1, "FAMC", _families[family]);
            }

            foreach (IRelationship family in person.GetRelationships(false))
            {
                Line(1, "FAMS", _families[family]);
            }
        }

        private void WriteFamily(IRelationship family, string id)
        {
            Line(0, id + " FAM", null);
            if (family.Primary != null && _people.ContainsKey(family.Primary))
            {
                Line(1, "HUSB", _people[family.Primary]);
            }

            if (family.Secondary != null && _people.ContainsKey(family.Secondary))
            {
                Line(1, "WIFE", _people[family.Secondary]);
            }

            bool privatized = _options.Privatize && new[] { family.Primary, family.Secondary }.Any(p => p != null && p.Death == null);
            if (!privatized)
            {
                foreach (IFact fact in family.Facts.GetAll())
                {
                    WriteFact(fact);
                }

                WriteNotesAndMedia(family);
            }
            foreach (IChild child in family.GetChildren(false))
            {
                if (_people.ContainsKey(child.Person))
                {
                    Line(1, "CHIL", _people[child.Person]);
                }
            }
        }

        /// <summary>
        /// A name as "given /surname/", a sex as M, F or U; an event (a type with no value) carries
        /// its text as TYPE, an attribute on its own line; a type with no GEDCOM tag is an EVEN.
        /// </summary>
        private void WriteFact(IFact fact)
        {
            if (fact.IsPrivate && !_options.IncludePrivateFacts)
            {
                return;
            }

            if (fact.Type.ID == FactTypeID.Name)
            {
                IPersonName name = fact as IPersonName;
                Line(1, "NAME", name == null ? fact.Text : (name.GivenNames + " /" + name.Surname + "/").Trim());
                return;
            }
            if (fact.Type.ID == FactTypeID.Sex)
            {
                string sex = fact.Text ?? string.Empty;
                Line(1, "SEX", sex.StartsWith("M", StringComparison.OrdinalIgnoreCase) ? "M" : sex.StartsWith("F", StringComparison.OrdinalIgnoreCase) ? "F" : "U");
                return;
            }
            string tag;
            bool known = Tags.TryGetValue(fact.Type.ID, out tag);
            bool isEvent = (fact.Type.Info & FactTypeBehaviors.Value) == 0;
            Line(1, known ? tag : "EVEN", isEvent ? null : fact.Text);
            if (!known)
            {
                Line(2, "TYPE", fact.Type.ID.ToString());
            }
            else if (isEvent)
            {
                Line(2, "TYPE", fact.Text);
            }

            Line(2, "DATE", fact.Date?.ToString().ToUpperInvariant());
            Line(2, "PLAC", fact.Place?.Name);
        }

        /// <summary>
        /// The notes (NOTE, a line more each as CONT) and, by IncludeMedia, the media file references
        /// (OBJE with FILE, and FORM from the file's extension) of a person or couple. The tree marks
        /// no note or media private, so IncludePrivateNotes and IncludePrivateMedia leave nothing out.
        /// </summary>
        private void WriteNotesAndMedia(IFactContainer owner)
        {
            foreach (INote note in (owner as INoteContainer)?.Notes ?? Enumerable.Empty<INote>())
            {
                string[] lines = PlainText(note.Text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
                Line(1, "NOTE", lines[0]);
                foreach (string line in lines.Skip(1))
                {
                    Line(2, "CONT", line);
                }
            }
            if (!_options.IncludeMedia)
            {
                return;
            }

            foreach (IMedia media in (owner as IMediaContainer)?.Media ?? Enumerable.Empty<IMedia>())
            {
                string file = (media as VELBELIO.Data.VelbelioMedia)?.FileName ?? media.ToString();
                Line(1, "OBJE", null);
                Line(2, "FILE", file);
                Line(3, "FORM", Path.GetExtension(file).TrimStart('.').ToLowerInvariant());
            }
        }

        /// <summary>Writes "level tag value"; a line of level 2 or deeper with no value is left out.</summary>
        private void Line(int level, string tag, string value)
        {
            if (level > 1 && string.IsNullOrEmpty(value))
            {
                return;
            }

            string line = level + " " + tag + (string.IsNullOrEmpty(value) ? string.Empty : " " + value);
            _writer.Write((_options.CharSet == GedcomCharSet.ASCII ? ToAscii(line) : line) + "\r\n");
        }

        /// <summary>The notes editor keeps a note as RTF; the file takes its plain text.</summary>
        private static string PlainText(string text)
        {
            if (!text.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                return text;
            }

            using (System.Windows.Forms.RichTextBox box = new System.Windows.Forms.RichTextBox { Rtf = text })
            {
                return box.Text;
            }
        }

        /// <summary>Accented letters lose their accents; other letters outside ASCII become "?".</summary>
        private static string ToAscii(string text)
        {
            StringBuilder ascii = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    ascii.Append(c < 128 ? c : '?');
                }
            }

            return ascii.ToString();
        }
    }
}
