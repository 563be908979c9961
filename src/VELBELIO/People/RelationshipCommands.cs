using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Data;
using VELBELIO.Data.Commands.CommandCreators;
using VELBELIO.Data.Commands.Person;
using VELBELIO.People.Collection;
using VELBELIO.People.Properties;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People
{
    /// <summary>
    /// People > Attach/Detach Person and People > Sort Relationships, in the Family layout's
    /// WorkItem: each change to the links is one undoable change, and the family panel shows it.
    /// </summary>
    public class RelationshipCommands
    {
        /// <summary>The id of the family panel in the Family layout's SmartParts.</summary>
        public const string FamilyPanelId = "FamilyPanel";

        /// <summary>The couple of the person last picked in the family panel.</summary>
        private FamilyInfo _picked;

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        private IPerson Selected
        {
            get
            {
                return WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
            }
        }

        private IPeopleCollectionFamilyPanel FamilyPanel
        {
            get
            {
                return WorkItem.SmartParts.Get<IPeopleCollectionFamilyPanel>(FamilyPanelId);
            }
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
        {
            _picked = e.Data;
        }

        [CommandHandler("People_AttachFather")]
        public void OnAttachFather(object sender, EventArgs e)
        {
            Attach(LinkFather);
        }

        [CommandHandler("People_AttachMother")]
        public void OnAttachMother(object sender, EventArgs e)
        {
            Attach(LinkMother);
        }

        [CommandHandler("People_AttachSpouse")]
        public void OnAttachSpouse(object sender, EventArgs e)
        {
            Attach(LinkSpouse);
        }

        [CommandHandler("People_AttachChild")]
        public void OnAttachChild(object sender, EventArgs e)
        {
            Attach(LinkChild);
        }

        /// <summary>The person becomes the father of the selected person: the parents' free place, else a new couple.</summary>
        internal static IRelationship LinkFather(IDataService data, IPerson selected, IPerson person)
        {
            IRelationship parents = selected.GetPreferredParents();
            if (parents != null && parents.Primary == null)
            {
                parents.AddPartner(person);
            }
            else
            {
                (parents = data.CreateRelationship(person, null)).AddChild(selected);
            }

            return parents;
        }

        internal static IRelationship LinkMother(IDataService data, IPerson selected, IPerson person)
        {
            IRelationship parents = selected.GetPreferredParents();
            if (parents != null && parents.Secondary == null)
            {
                parents.AddPartner(person);
            }
            else
            {
                (parents = data.CreateRelationship(null, person)).AddChild(selected);
            }

            return parents;
        }

        /// <summary>A new couple of the two; the selected person comes second when a woman or when the other is a man.</summary>
        internal static IRelationship LinkSpouse(IDataService data, IPerson selected, IPerson person)
        {
            return selected.Sex == Sex.Female || person.Sex == Sex.Male ? data.CreateRelationship(person, selected) : data.CreateRelationship(selected, person);
        }

        /// <summary>The person becomes a child of the selected person's preferred couple (a new one when there is none).</summary>
        internal static IRelationship LinkChild(IDataService data, IPerson selected, IPerson person)
        {
            IRelationship family = selected.GetPreferredRelationship()
                ?? (selected.Sex == Sex.Female ? data.CreateRelationship(null, selected) : data.CreateRelationship(selected, null));
            family.AddChild(person);
            return family;
        }

        /// <summary>Unlinks the person picked in the family panel from the family shown, after asking.</summary>
        [CommandHandler("People_DetachPerson")]
        public void OnDetachPerson(object sender, EventArgs e)
        {
            IPerson person = FamilyPanel.GetSelectedPerson();
            IRelationship family = FamilyOf(person);
            if (family == null)
            {
                return;
            }

            if (MessageBox.Show(string.Format(Resources.DetachPersonQuestion, person, family), GlobalStrings.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Detach(person, family);
            }
        }

        /// <summary>People > Sort Relationships: the selected person's couples in the order the dialog leaves them.</summary>
        [CommandHandler("People_SetSpouseOrder")]
        public void OnSetSpouseOrder(object sender, EventArgs e)
        {
            if (!(Selected is VelbelioPerson person) || person.GetRelationships(false).Count == 0)
            {
                return;
            }

            using (SetSpouseOrderDialog dialog = new SetSpouseOrderDialog { Person = person })
            {
                WorkItem.RootWorkItem.Workspaces["ModalWindows"].Show(dialog);
                if (dialog.DialogResult != DialogResult.OK)
                {
                    return;
                }

                using (PersonCommandCreator.Create<CommandEditPerson>(person.ToString(), (int)person.ID))
                {
                    person.SetRelationshipOrder(dialog.Relationships);
                }
            }
            Fire("Relationship_Updated", EventArgs.Empty);
            FamilyPanel.UpdatePerson(new FamilyInfo { FocusPerson = person });
        }

        /// <summary>
        /// Links the person to the selected person through link (one undoable change) and returns the
        /// couple linked; a person cannot be linked to themselves (null, nothing changes).
        /// </summary>
        public IRelationship Link(IPerson selected, IPerson person, Func<IDataService, IPerson, IPerson, IRelationship> link)
        {
            if (person.ID == selected.ID)
            {
                return null;
            }

            IRelationship relationship;
            using (PersonCommandCreator.Create<CommandEditPerson>(selected.ToString(), (int)selected.ID))
            {
                relationship = link(WorkItem.Services.Get<IDataService>(true), selected, person);
            }

            Fire("Relationship_Updated", EventArgs.Empty);
            FamilyPanel.LoadNewRelationship(relationship);
            return relationship;
        }

        /// <summary>Takes the person out of the family (as partner or child) as one undoable change; the person stays in the tree.</summary>
        public void Detach(IPerson person, IRelationship family)
        {
            VelbelioRelationship couple = (VelbelioRelationship)family;
            using (PersonCommandCreator.Create<CommandEditPerson>(person.ToString(), (int)person.ID))
            {
                if (family.Primary == person || family.Secondary == person)
                {
                    couple.RemovePartner(person);
                }
                else
                {
                    couple.RemoveChild(person);
                }
            }
            Fire("Relationship_Updated", EventArgs.Empty);
            FamilyPanel.LoadNewRelationship(family.Primary != null || family.Secondary != null ? family : null);
            FamilyPanel.CleanTempRelationships();
        }

        /// <summary>The family the panel shows the person in: the couple picked with them, else their own preferred couple.</summary>
        public IRelationship FamilyOf(IPerson person)
        {
            IRelationship picked = _picked?.FocusPerson == person ? _picked.Union : null;
            if (picked != null && (picked.Primary == person || picked.Secondary == person || picked.GetChildren(false).Any(c => c.Person == person)))
            {
                return picked;
            }

            return person?.GetPreferredRelationship();
        }

        /// <summary>Picks a person in the find-person dialog and links them; a person picked for themselves is refused with a message.</summary>
        private void Attach(Func<IDataService, IPerson, IPerson, IRelationship> link)
        {
            IPerson selected = Selected;
            if (selected == null)
            {
                return;
            }

            WorkItem active = ((WorkItemActivationService)WorkItem.Services.Get<IWorkItemActivationService>()).ActiveWorkItem;
            var find = WorkItem.WorkItems.AddNew<ControlledWorkItem<FindPersonDialogController>>();
            find.Run();
            active?.Activate();
            IPerson person = find.Controller.Person;
            if (person != null && Link(selected, person, link) == null)
            {
                MessageBox.Show(Resources.AttachPersonToSelf, GlobalStrings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Fire(string topic, EventArgs args)
        {
            WorkItem.EventTopics[topic].Fire(this, args, WorkItem, PublicationScope.Global);
        }
    }
}
