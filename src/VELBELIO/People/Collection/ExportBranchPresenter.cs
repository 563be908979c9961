/*
 * Collects the people of one person's branch for export by walking the family graph held in
 * IPerson and IRelationship objects. GetAncestors is the only entry point: it creates two
 * visited-ID lists, starts AddAncestors at RootPerson, and clears the lists when done.
 * AddAncestors climbs through parent relationships, and wherever a line has no recorded parents it
 * hands off to AddDescendants, which fans out through the children of every partner relationship.
 * Both walks add the partners they meet, and they all append into one collection, skipping people
 * it already contains.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.SmartClient.Library;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.Services.Contracts.Models;
using VELBELIO.Data.DataHandlers;

namespace VELBELIO.People.Collection
{
    public class ExportBranchPresenter : Presenter<IExportBranch>
    {
        public IPerson RootPerson { get; set; }
        public IDataService DbManager { get; set; }

        /// <summary>
        /// IDs already climbed from by AddAncestors. This list and _descendantsProcessed exist only
        /// while GetAncestors runs. The two walks keep separate lists so that a person met while
        /// climbing can still be expanded downward.
        /// </summary>
        private List<int> _ancestorsProcessed;
        private List<int> _descendantsProcessed;

        /// <summary>
        /// Returns an empty collection when DbManager or RootPerson is null. Otherwise the result
        /// holds RootPerson, the ancestors and partners found, and the descendants of each topmost
        /// ancestor, in the order they were first reached.
        /// </summary>
        public Collection<IPerson> GetAncestors()
        {
            _ancestorsProcessed = new List<int>();
            _descendantsProcessed = new List<int>();

            Collection<IPerson> ancestors = new Collection<IPerson>();

            if (DbManager != null)
            {
                AddAncestors(ancestors, RootPerson, 0, true);
            }

            _ancestorsProcessed = null;
            _descendantsProcessed = null;

            return ancestors;
        }

        /// <summary>
        /// The ID check comes before any work, so a cycle, or a person reachable through two lines,
        /// is climbed from only once. Partners from GetRelationships(false) are added but not
        /// climbed from. Only parents recurse, one generation deeper each time.
        /// </summary>
        private void AddAncestors(Collection<IPerson> ancestors, IPerson person, int currentGen, bool includeSelf)
        {
            if (person == null)
            {
                return;
            }

            if (_ancestorsProcessed.Contains(person.ID))
            {
                return;
            }

            // Recursion below only happens while currentGen is under 999, so the deepest call sits
            // at generation 999. That call adds the person and their partners without climbing
            // further.
            if (currentGen > 999)
            {
                return;
            }

            _ancestorsProcessed.Add(person.ID);

            if (includeSelf)
            {
                if (!ancestors.Contains(person))
                {
                    ancestors.Add(person);
                }
            }

            List<IRelationship> relationships =  new List<IRelationship>(person.GetRelationships(false));

            if (relationships.Count > 0)
            {
                foreach (IRelationship relationship in relationships)
                {
                    if (relationship == null)
                    {
                        continue;
                    }

                    if (relationship.Primary != null)
                    {
                        if (!relationship.Primary.Equals(person))
                        {
                            if (!ancestors.Contains(relationship.Primary))
                            {
                                ancestors.Add(relationship.Primary);
                            }
                        }
                    }

                    if (relationship.Secondary != null)
                    {
                        if (!relationship.Secondary.Equals(person))
                        {
                            if (!ancestors.Contains(relationship.Secondary))
                            {
                                ancestors.Add(relationship.Secondary);
                            }
                        }
                    }
                }
            }

            if (currentGen < 999)
            {
                List<IRelationship> parents = new List<IRelationship>(person.GetParents());

                if (parents.Count > 0)
                {
                    foreach (IRelationship parent in parents)
                    {
                        if (parent == null)
                        {
                            continue;
                        }

                        AddAncestors(ancestors, parent.Primary, currentGen + 1, true);
                        AddAncestors(ancestors, parent.Secondary, currentGen + 1, true);

                        // A parent relationship with neither partner set still links its children.
                        // They are walked as descendants so that siblings with unknown parents are
                        // picked up.
                        if (parent.Primary == null && parent.Secondary == null)
                        {
                            foreach (IChild sibling in parent.GetChildren(true))
                            {
                                if (sibling == null)
                                {
                                    continue;
                                }

                                AddDescendants(ancestors, sibling.Person, true);
                            }
                        }
                    }
                }
                else
                {
                    // Having no recorded parents marks the top of this line, so the person and
                    // everything below them is gathered, which pulls in side branches. Example:
                    // root R with parents F and M, neither of whom has parents, gives R, F, M, R's
                    // siblings and all of their descendants.
                    AddDescendants(ancestors, person, true);
                }
            }
        }

        /// <summary>
        /// Depth-first with no depth limit. _descendantsProcessed is shared across the whole
        /// GetAncestors call, so a descendant reached from two ancestors is walked only once.
        /// </summary>
        private void AddDescendants(Collection<IPerson> descendants, IPerson person, bool includeSelf)
        {
            if (person == null)
            {
                return;
            }

            if (_descendantsProcessed.Contains(person.ID))
            {
                return;
            }

            _descendantsProcessed.Add(person.ID);

            if (includeSelf)
            {
                if (!descendants.Contains(person))
                {
                    descendants.Add(person);
                }
            }

            List<IRelationship> relationships = new List<IRelationship>(person.GetRelationships(false));

            if (relationships != null && relationships.Count > 0)
            {
                foreach (IRelationship relationship in relationships)
                {
                    if (relationship == null)
                    {
                        continue;
                    }

                    if (relationship.Primary != null)
                    {
                        if (!relationship.Primary.Equals(person))
                        {
                            if (!descendants.Contains(relationship.Primary))
                            {
                                descendants.Add(relationship.Primary);
                            }
                        }
                    }
                    if (relationship.Secondary != null)
                    {
                        if (!relationship.Secondary.Equals(person))
                        {
                            if (!descendants.Contains(relationship.Secondary))
                            {
                                descendants.Add(relationship.Secondary);
                            }
                        }
                    }
                    // Children of every relationship the person is in are followed, so children
                    // with other partners are included too.
                    foreach (IChild child in relationship.GetChildren(true))
                    {
                        if (child == null)
                        {
                            continue;
                        }

                        AddDescendants(descendants, child.Person, true);
                    }
                }
            }
        }
    }
}
