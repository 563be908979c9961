/*
 * Tests the Export Branch wizard end to end and GedcomWriter directly, reading the written GEDCOM
 * back as text. Each instance writes to its own temporary .ged file, which Dispose deletes, and
 * has its own DataManager for tests that build people without the module. Records splits a file
 * into records keyed by cross-reference ID, and Link reads a pointer out of a record, so the
 * asserts compare whole records line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.Export;
using VELBELIO.People.Collection;
using VELBELIO.People.Collection.Views.ExportBranch;
using VELBELIO.Shared;
using Xunit;

namespace PeM.Tests
{
    /// <summary>People > Export Branch: the wizard, the branch it takes and the GEDCOM file it writes.</summary>
    public class ExportBranchTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps test instances from writing to the same file.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "branch-" + Guid.NewGuid() + ".ged");
        private readonly DataManager _tree = new DataManager();

        public void Dispose()
        {
            // File.Delete does nothing when the file was never written.
            File.Delete(_file);
        }

        [Fact]
        public void TheWizardWritesTheGrandchildsBranchWithItsCouplesLinkedBothWays()
        {
            ModuleHarness module = new ModuleHarness();
            // The tree built here: Nils, who is unrelated; Per with spouse Åse and son Olav; and
            // Olav with spouse Marie and daughter Kari. The asserts below expect Kari's ancestors
            // and their couples, without Nils.
            module.Add("Unrelated", "Nils Berg");
            module.Add("Unrelated", "Per Hansen");
            module.Add("Spouse", "Åse Hansen");
            module.Add("Child", "Olav Hansen");
            module.Add("Spouse", "Marie Dupré");
            module.Add("Child", "Kari Hansen");
            // One callback answers both the wizard and the GEDCOM options dialog it opens. For the
            // wizard it clicks Next twice, fills in the file name, then clicks Next again.
            module.Answer = form =>
            {
                if (form is ExportGedcomOptionsDialog)
                {
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                ModuleHarness.Click(ModuleHarness.Field<Button>(form, "buttonNext"));
                ModuleHarness.Click(ModuleHarness.Field<Button>(form, "buttonNext"));
                ModuleHarness.Field<TextBox>(form, "textBoxExportedBranchName").Text = _file;
                ModuleHarness.Click(ModuleHarness.Field<Button>(form, "buttonNext"));
            };
            module.Root.Commands["People_ExportBranch"].Execute();

            string text = File.ReadAllText(_file, Encoding.UTF8);
            Dictionary<string, string[]> records = Records(text);
            Assert.Contains("1 CHAR UTF-8", records["HEAD"]);
            // The file must end with the trailer line followed by CRLF.
            Assert.EndsWith("0 TRLR\r\n", text);
            // Maps each INDI's name to its ID: the name is the record's second line minus "1 NAME
            // ", with the surname between slashes.
            Dictionary<string, string> people = records.Where(r => r.Value[0].EndsWith(" INDI")).ToDictionary(r => r.Value[1].Substring("1 NAME ".Length), r => r.Key);
            // Ordinal order puts "Å" after the ASCII letters.
            Assert.Equal(new[] { "Kari /Hansen/", "Marie /Dupré/", "Olav /Hansen/", "Per /Hansen/", "Åse /Hansen/" }, people.Keys.OrderBy(n => n, StringComparer.Ordinal));
            // Two families are expected: Per with Åse, and Olav with Marie.
            Assert.Equal(2, records.Count(r => r.Value[0].EndsWith(" FAM")));

            string parents = Link(records[people["Kari /Hansen/"]], "FAMC");
            // Past its first line, each family record lists husband, wife and child in that order.
            // The same ID also appears as the parent's FAMS, so the links run both ways.
            Assert.Equal(new[] { "1 HUSB " + people["Olav /Hansen/"], "1 WIFE " + people["Marie /Dupré/"], "1 CHIL " + people["Kari /Hansen/"] }, records[parents].Skip(1));
            Assert.Equal(parents, Link(records[people["Olav /Hansen/"]], "FAMS"));
            string grandparents = Link(records[people["Olav /Hansen/"]], "FAMC");
            Assert.Equal(new[] { "1 HUSB " + people["Per /Hansen/"], "1 WIFE " + people["Åse /Hansen/"], "1 CHIL " + people["Olav /Hansen/"] }, records[grandparents].Skip(1));
            Assert.Equal(grandparents, Link(records[people["Åse /Hansen/"]], "FAMS"));
        }

        [Fact]
        public void WhereCousinsMarriedTheBranchHoldsEachPersonOnce()
        {
            IPerson grandfather = Person("Per Hansen"), grandmother = Person("Åse Hansen");
            IPerson a = Person("Ola Hansen"), b = Person("Eva Hansen"), wifeOfA = Person("Siv Lie"), husbandOfB = Person("Tor Dahl");
            IPerson x = Person("Kari Hansen"), y = Person("Jon Dahl"), z = Person("Liv Dahl");
            IRelationship grandparents = _tree.CreateRelationship(grandfather, grandmother);
            grandparents.AddChild(a);
            grandparents.AddChild(b);
            _tree.CreateRelationship(a, wifeOfA).AddChild(x);
            _tree.CreateRelationship(husbandOfB, b).AddChild(y);
            _tree.CreateRelationship(y, x).AddChild(z);

            // GetAncestors is called on the presenter without the wizard. Z's parents Y and X are
            // cousins through B and A, so the grandparents can be reached along two paths.
            ICollection<IPerson> branch = new ExportBranchPresenter { DbManager = _tree, RootPerson = z }.GetAncestors();

            Assert.Equal(9, branch.Count);
            // The nine people are Z, Y, X, Tor, Eva, Ola, Siv, Per and Åse, and each must appear
            // once.
            Assert.Equal(9, branch.Distinct().Count());
        }

        /// <summary>
        /// Each row gives the charset, the name its CHAR line uses, the expected NAME line and the
        /// code page the file is read back with; ASCII drops the accents.
        /// </summary>
        [Theory]
        [InlineData(GedcomCharSet.UTF8, "UTF-8", "1 NAME José /Müller/", 65001)]
        [InlineData(GedcomCharSet.ANSI, "ANSI", "1 NAME José /Müller/", 1252)]
        [InlineData(GedcomCharSet.ASCII, "ASCII", "1 NAME Jose /Muller/", 20127)]
        public void EachCharacterSetIsNamedInTheHeaderAndWritesTheNamesInIt(GedcomCharSet charSet, string name, string nameLine, int codePage)
        {
            // The CHAR and DEST lines are plain ASCII, so reading them as UTF-8 works for every
            // charset; only the name line needs the right code page.
            string[] lines = Export(new GedcomOptions { CharSet = charSet, Dest = GedcomDest.VELBELIO2011 }, Person("José Müller"));

            Assert.Contains("1 CHAR " + name, lines);
            Assert.Contains("1 DEST VELBELIO2011", lines);
            Assert.Contains(nameLine, File.ReadAllLines(_file, Encoding.GetEncoding(codePage)));
        }

        [Fact]
        public void PrivateFactsAreLeftOutUnlessTicked()
        {
            IPerson anna = Person("Anna Berg");
            IFact birth = anna.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("3 Mar 1901"), new Place("Oslo"));
            // The fact is marked private through reflection on VelbelioFact's IsPrivate property.
            typeof(VelbelioFact).GetProperty("IsPrivate").SetValue(birth, true);

            Assert.DoesNotContain("1 BIRT", Export(new GedcomOptions(), anna));
            // With private facts included, the birth is written with its month in capitals and its
            // place; the first person written gets ID @I1@.
            Assert.Equal(new[] { "0 @I1@ INDI", "1 NAME Anna /Berg/", "1 BIRT", "2 DATE 3 MAR 1901", "2 PLAC Oslo" },
                Records(string.Join("\r\n", Export(new GedcomOptions { IncludePrivateFacts = true }, anna)))["@I1@"]);
        }

        [Fact]
        public void NotesAreWrittenAndMediaOnlyWhenIncluded()
        {
            IPerson anna = Person("Anna Berg");
            ((INoteContainer)anna).Notes.Add(new VelbelioNote(anna, new RichTextBox { Text = "Born on the farm\nin Oslo" }.Rtf)); // as the notes editor keeps it
            ((IMediaContainer)anna).Media.Add(new VelbelioMedia("anna.png"));

            Assert.Equal(new[] { "0 @I1@ INDI", "1 NAME Anna /Berg/", "1 NOTE Born on the farm", "2 CONT in Oslo" },
                Records(string.Join("\r\n", Export(new GedcomOptions(), anna)))["@I1@"]);
            // Skip(4) passes the INDI, NAME, NOTE and CONT lines, leaving the media lines, which
            // appear only with IncludeMedia; FORM carries the file's extension.
            Assert.Equal(new[] { "1 OBJE", "2 FILE anna.png", "3 FORM png" },
                Records(string.Join("\r\n", Export(new GedcomOptions { IncludeMedia = true }, anna)))["@I1@"].Skip(4));
        }

        [Fact]
        public void PrivatizeLeavesTheLivingOnlyTheirNames()
        {
            IPerson per = Person("Per Berg"), anna = Person("Anna Berg");
            per.Facts.Create(FactTypeID.Death, null, ModuleHarness.Date("1950"), null);
            anna.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("1960"), null);
            anna.Facts.Create(FactTypeID.Sex, new Text("Female"), null, null);
            IRelationship couple = _tree.CreateRelationship(per, anna);
            couple.Facts.Create(FactTypeID.Marriage, null, ModuleHarness.Date("1980"), null);

            // Per has a death, and his record keeps it. Anna has only a birth, and it is dropped
            // along with her sex fact. The couple's marriage is dropped too, but the family links
            // remain.
            Dictionary<string, string[]> records = Records(string.Join("\r\n", Export(new GedcomOptions { Privatize = true }, per, anna)));

            Assert.Equal(new[] { "0 @I1@ INDI", "1 NAME Per /Berg/", "1 DEAT", "2 DATE 1950", "1 FAMS @F1@" }, records["@I1@"]);
            Assert.Equal(new[] { "0 @I2@ INDI", "1 NAME Anna /Berg/", "1 FAMS @F1@" }, records["@I2@"]);
            Assert.Equal(new[] { "0 @F1@ FAM", "1 HUSB @I1@", "1 WIFE @I2@" }, records["@F1@"]);
        }

        private IPerson Person(string name)
        {
            // Makes a person in the test's own tree with a name fact and nothing else.
            IPerson person = _tree.People.Create();
            person.Facts.Create(FactTypeID.Name, new Text(name), null, null);
            return person;
        }

        private string[] Export(GedcomOptions options, params IPerson[] people)
        {
            // Writes the given people in order to the temporary file and reads it back as UTF-8
            // lines.
            new GedcomWriter(options).Write(_file, people);
            return File.ReadAllLines(_file, Encoding.UTF8);
        }

        /// <summary>The file's records by their ID (the header as HEAD), each as its lines.</summary>
        private static Dictionary<string, string[]> Records(string text)
        {
            // Splitting on CRLF followed by "0 " cuts before each level-0 line. Only the first
            // piece keeps its "0 ", which is stripped and then put back so that all pieces start
            // alike. TrimEnd drops the final CRLF. The key is the second word of the first line:
            // "HEAD" from "0 HEAD", "@I1@" from "0 @I1@ INDI".
            return text.Split(new[] { "\r\n0 " }, StringSplitOptions.None).Select(r => ("0 " + r.Substring(r.StartsWith("0 ") ? 2 : 0)).TrimEnd().Split(new[] { "\r\n" }, StringSplitOptions.None))
                .ToDictionary(r => r[0].Split(' ')[1]);
        }

        private static string Link(string[] record, string tag)
        {
            // Substring(7) drops the seven characters of "1 FAMC " or "1 FAMS ", so this works
            // only for four-letter tags.
            return record.Single(l => l.StartsWith("1 " + tag)).Substring(7);
        }
    }
}
