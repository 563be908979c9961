/*
 * Copies a master source's descriptive fields into a person-model CitationSource, only in that
 * direction, building the GID from the source ID's string form.
 */
using Ancestry.PersonModel;
using CitationSource = Ancestry.PersonModel.CitationSource;
using TaldaTor.Shared.Translators;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Translators
{
    class PMSourceTranslator : EntityMapperTranslator<IMasterSource, CitationSource>
    {
        protected override CitationSource BusinessToOther(IEntityTranslatorService service, IMasterSource value)
        {
            // Field names differ here: Comment becomes Note, PublisherLocation becomes
            // PublishLocation and PublisherName becomes Publisher. RepositoryGid is a new default
            // GID that is not taken from the source.
            return new CitationSource()
            {
                Gid = new GID(value.ID.ToString()),
                Title = value.Title,
                Author = value.Author,
                CallNumber = value.CallNumber,
                Note = value.Comment,
                PublishDate = value.PublishDate,
                PublishLocation = value.PublisherLocation,
                Publisher = value.PublisherName,
                RepositoryGid = new GID()
            };
        }
    }
}
