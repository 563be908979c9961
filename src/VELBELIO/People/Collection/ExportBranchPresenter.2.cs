using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELBELIO.Shared;
using VELBELIO.Import;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// Gathers the root person, every ancestor, each one's partners and, for each ancestor with no
	/// recorded parents, that person's descendants and their partners, into one collection with no
	/// duplicates.
	/// </summary>
	public class ExportBranchPresenter : Presenter<IExportBranch>
	{
		private List<int> _ancestorsProcessed;
		private List<int> _descendantsProcessed;

		public IPerson RootPerson
		{
			get;
			set;
		}

		public IDataService DbManager
		{
			get;
			set;
		}

		public Collection<IPerson> GetAncestors()
		{
			// The processed-ID lists exist only during one call, so each call starts a fresh walk
			// and the recursive helpers must not be called from anywhere else.
			_ancestorsProcessed = new List<int>();
			_descendantsProcessed = new List<int>();
			Collection<IPerson> ancestors = new Collection<IPerson>();
			// With no DbManager, or a null RootPerson, the result is an empty collection.
			if (DbManager != null)
			{
				AddAncestors(ancestors, RootPerson, 0, true);
			}
			_ancestorsProcessed = null;
			_descendantsProcessed = null;
			return ancestors;
		}

		/// <summary>
		/// currentGen is 0 for the root and rises by one per parent step.
		/// </summary>
		private void AddAncestors(Collection<IPerson> ancestors, IPerson person, int currentGen, bool includeSelf)
		{
			const int BIG_GEN = 999;
			// limiting to 999 gens in case we create some kind of infinite loop
			if (person == null || _ancestorsProcessed.Contains((int)person.ID) || currentGen > BIG_GEN)	// limiting generation count in case we have a loop in the data
				return;
			// The ID is marked before any recursion, so a person reached again through a second
			// line or a loop in the data is not walked twice.
			_ancestorsProcessed.Add((int)person.ID);
			if (includeSelf)
			{
				if (!ancestors.Contains(person))
				{
					ancestors.Add(person);
				}
			}

			List<IRelationship> parents;
			// Partners are added but not walked, so their ancestry is gathered only if they are
			// also reached as someone's parent.
			List<IRelationship> relationships = new List<IRelationship>(person.GetRelationships(false));
			if (relationships != null && relationships.Count > 0)
			{
				foreach (IRelationship rel in relationships)
				{
					if (rel != null)
					{
						// add the rel.Primary (which may be the male or the female) if we didn't add it already
						if (rel.Primary != null && !rel.Primary.Equals(person) && !ancestors.Contains(rel.Primary))
						{
							ancestors.Add(rel.Primary);
						}
						// same for the secondary
						if (rel.Secondary != null && !rel.Secondary.Equals(person) && !ancestors.Contains(rel.Secondary))
						{
							ancestors.Add(rel.Secondary);
						}
					}
				}
			}

			// At BIG_GEN neither parents nor descendants are followed, which bounds the recursion
			// depth.
			if (currentGen < BIG_GEN)
			{
				parents = new List<IRelationship>(person.GetParents());
				if (parents != null && parents.Count > 0)
				{
					foreach (IRelationship rel in parents)
					{
						if (rel != null)
						{
							AddAncestors(ancestors, rel.Primary, currentGen + 1, true);
							AddAncestors(ancestors, rel.Secondary, currentGen + 1, true);
						}
					}
				}
				else
				{
					// A person with no parent relationships tops a line, so all of their
					// descendants are gathered. These use a separate processed list, so ancestors
					// already added are walked again here; the Contains checks keep them from
					// appearing twice.
					AddDescendants(ancestors, person, true);
				}
			}
		}

		/// <summary>
		/// There is no generation limit here; only the processed-ID list stops a person from being
		/// walked twice.
		/// </summary>
		private void AddDescendants (Collection<IPerson> descendants, IPerson person, bool includeSelf)
		{
			if (person == null || _descendantsProcessed.Contains((int)person.ID))
				return;
			_descendantsProcessed.Add((int)person.ID);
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
				foreach (IRelationship rel in relationships)
				{
					if (rel != null)
					{
						// add the rel.Primary if we didn't add it already
						if (rel.Primary != null && !rel.Primary.Equals(person) && !descendants.Contains(rel.Primary))
						{
							descendants.Add(rel.Primary);
						}
						// same for the secondary
						if (rel.Secondary != null && !rel.Secondary.Equals(person) && !descendants.Contains(rel.Secondary))
						{
							descendants.Add(rel.Secondary);
						}
						foreach (IChild kid in rel.GetChildren(true))
						{
							if (kid != null) 
							{  
								AddDescendants(descendants, kid.Person, true);
							}
						}
					}
				}
			}
		}
	}
}
