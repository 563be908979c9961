/*
 * Finds how two people are related. KinshipCalculator looks both up in the tree and first tries
 * descent: it walks each person's ancestors breadth-first and picks the nearest ancestor they
 * share. Failing that, it tries a direct spouse, then a blood relative of a spouse, then the
 * spouse of a blood relative. The answer is a KinshipResult holding a letter code of the path, the
 * words, and the shared ancestor when descent found it. The async form computes the same result on
 * the calling thread.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared
{
    /// <summary>
    /// How one person is related to another. Role is the path of links from the first person to the
    /// second, one letter a step (F/M/P a parent, S/D/C a child, H/W/E a spouse), "I" the same
    /// person and "" no relationship; ToString() says it in words ("grandson", "wife's mother").
    /// </summary>
    public class KinshipResult
    {
        internal KinshipResult(string role, string text, IPerson commonRelative)
        {
            Role = role;
            Text = text;
            CommonRelative = commonRelative;
        }

        public string Role { get; }

        internal string Text { get; }

        internal IPerson CommonRelative { get; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>Finds the relationship between two people of the tree through parent and couple links.</summary>
    public class KinshipCalculator
    {
        private readonly IDataService _tree;

        public KinshipCalculator(IDataService tree)
        {
            _tree = tree;
        }

        /// <summary>How the person <paramref name="other"/> is related to <paramref name="from"/>.</summary>
        public KinshipResult CalculateKinship(PersonID from, PersonID other)
        {
            IPerson a = _tree.People.Get(from), b = _tree.People.Get(other);
            if (a == null || b == null)
            {
                // An unknown ID on either side gives the "no relationship" result.
                return new KinshipResult("", "", null);
            }

            if (a.ID == b.ID)
            {
                return new KinshipResult("I", "", null);
            }

            // Descent is checked before marriage, so a spouse who is also a cousin is reported as
            // a cousin.
            KinshipResult blood = Blood(a, b);
            if (blood != null)
            {
                return blood;
            }

            foreach (IPerson spouse in Spouses(a))
            {
                if (spouse.ID == b.ID)
                {
                    return new KinshipResult(Code(b, "HWE"), Word(b, "husband", "wife", "spouse"), null);
                }
            }
            // For example, a's wife's mother: Blood(wife, mother) gives "M"/"mother", and the
            // result becomes "WM"/"wife's mother".
            foreach (IPerson spouse in Spouses(a))
            {
                KinshipResult k = Blood(spouse, b);
                if (k != null)
                {
                    return new KinshipResult(Code(spouse, "HWE") + k.Role, Word(spouse, "husband", "wife", "spouse") + "'s " + k.Text, k.CommonRelative);
                }
            }
            // For example, a's brother's wife: Blood(a, brother) gives a role such as "FS" with
            // text "brother", and the result becomes "FSW"/"brother's wife".
            foreach (IPerson spouse in Spouses(b))
            {
                KinshipResult k = Blood(a, spouse);
                if (k != null)
                {
                    return new KinshipResult(k.Role + Code(b, "HWE"), k.Text + "'s " + Word(b, "husband", "wife", "spouse"), k.CommonRelative);
                }
            }
            return new KinshipResult("", "", null);
        }

        public Task<KinshipResult> CalculateKinshipAsync(PersonID from, PersonID other, CancellationToken cancelToken)
        {
            // Cancellation is checked only once, before the work starts; the result comes back as
            // an already completed task.
            cancelToken.ThrowIfCancellationRequested();
            return Task.FromResult(CalculateKinship(from, other));
        }

        /// <summary>The nearest ancestor the two people share, or null.</summary>
        public object GetCommonRelative(KinshipResult kinship)
        {
            // Null when no kinship was passed. Spouse-only matches carry no shared ancestor.
            return kinship?.CommonRelative;
        }

        /// <summary>A relationship by descent: through the nearest common ancestor.</summary>
        private static KinshipResult Blood(IPerson a, IPerson b)
        {
            Dictionary<PersonID, List<IPerson>> upA = Ancestors(a), upB = Ancestors(b);
            // Each person counts as their own ancestor, so a direct line also matches. Candidates
            // are ordered by total steps, and ties go to the one fewer steps above a.
            var common = upA.Keys.Where(upB.ContainsKey).OrderBy(id => upA[id].Count + upB[id].Count).ThenBy(id => upA[id].Count).ToList();
            if (common.Count == 0)
            {
                return null;
            }

            List<IPerson> pathA = upA[common[0]], pathB = upB[common[0]];
            // Generations from a up to the shared ancestor, and from it down to b.
            int up = pathA.Count - 1, down = pathB.Count - 1;
            // Example: b is a's son's son. The shared ancestor is a, pathB is [b, son, a], up is 0
            // and down is 2. The role is "" plus "SS", and Name gives "grandson".
            string role = string.Concat(pathA.Skip(1).Select(p => Code(p, "FMP"))) +
                string.Concat(Enumerable.Reverse(pathB).Skip(1).Select(p => Code(p, "SDC")));
            // The last entry of a's path is the shared ancestor, who may be a or b.
            return new KinshipResult(role, Name(up, down, b), pathA[pathA.Count - 1]);
        }

        /// <summary>The person and their ancestors, each with the path from the person up to them.</summary>
        private static Dictionary<PersonID, List<IPerson>> Ancestors(IPerson person)
        {
            // Each path starts at the person, so a path's length minus one is its number of
            // generations.
            var found = new Dictionary<PersonID, List<IPerson>> { { person.ID, new List<IPerson> { person } } };
            var queue = new Queue<IPerson>(new[] { person });
            while (queue.Count > 0)
            {
                IPerson child = queue.Dequeue();
                foreach (IRelationship parents in child.GetParents())
                {
                    foreach (IPerson parent in new[] { parents.Primary, parents.Secondary })
                    {
                        // Skips missing parents and people already found. Breadth-first order
                        // means the first path kept is one with the fewest generations, and no one
                        // is walked twice.
                        if (parent == null || found.ContainsKey(parent.ID))
                        {
                            continue;
                        }

                        // Each parent gets a copy of the child's path with the parent added at the
                        // end.
                        found.Add(parent.ID, new List<IPerson>(found[child.ID]) { parent });
                        queue.Enqueue(parent);
                    }
                }
            }
            return found;
        }

        private static IEnumerable<IPerson> Spouses(IPerson person)
        {
            // Takes the other partner of each relationship and drops entries without one.
            return person.GetRelationships(false).Select(r => r.Primary?.ID == person.ID ? r.Secondary : r.Primary).Where(p => p != null);
        }

        /// <summary>The words for b, up generations above a and down below the common ancestor.</summary>
        private static string Name(int up, int down, IPerson b)
        {
            if (up == 0)
            {
                // down 1 gives "son", 2 gives "grandson", and 3 gives "great-grandson".
                return Greats(down - 2) + (down > 1 ? "grand" : "") + Word(b, "son", "daughter", "child");
            }

            if (down == 0)
            {
                return Greats(up - 2) + (up > 1 ? "grand" : "") + Word(b, "father", "mother", "parent");
            }

            if (up == 1 && down == 1)
            {
                return Word(b, "brother", "sister", "sibling");
            }

            if (up == 1)
            {
                // up 1, down 2 gives "nephew"; down 3 gives "grandnephew".
                return Greats(down - 3) + (down > 2 ? "grand" : "") + Word(b, "nephew", "niece", "nephew or niece");
            }

            if (down == 1)
            {
                return Greats(up - 3) + (up > 2 ? "grand" : "") + Word(b, "uncle", "aunt", "uncle or aunt");
            }

            // Example: up 3 and down 2 give degree 1 and removed 1, which reads "cousin once
            // removed". Degree 6 gives "6th cousin", and removed 3 gives "3 times removed".
            int degree = System.Math.Min(up, down) - 1, removed = System.Math.Abs(up - down);
            string[] ordinals = { "", "second ", "third ", "fourth ", "fifth " };
            string[] times = { "", " once removed", " twice removed" };
            return (degree - 1 < ordinals.Length ? ordinals[degree - 1] : degree + "th ") + "cousin" +
                (removed < times.Length ? times[removed] : " " + removed + " times removed");
        }

        private static string Greats(int count)
        {
            return string.Concat(Enumerable.Repeat("great-", System.Math.Max(0, count)));
        }

        private static string Word(IPerson person, string male, string female, string unknown)
        {
            return person.Sex == Sex.Male ? male : person.Sex == Sex.Female ? female : unknown;
        }

        private static string Code(IPerson person, string codes)
        {
            // Index 0 for male, 1 for female and 2 otherwise, so each code string needs three
            // letters.
            return codes[person.Sex == Sex.Male ? 0 : person.Sex == Sex.Female ? 1 : 2].ToString();
        }
    }
}
