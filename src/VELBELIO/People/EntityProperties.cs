using System;

namespace VELBELIO.People
{
    /// <summary>
    /// The underlying type is ulong because the source, repository and collection flags use bits
    /// above 32; an int-backed enum could not hold them.
    /// </summary>
    [Flags]
    public enum EntityProperties : ulong
    {
        /// <summary>
        /// ID = n/a
        /// </summary>
        None            = 0,

        /// <summary>
        /// Asserted Field, Property
        /// ID = 0
        /// </summary>
        Confidence      = 0x00001,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 1
        /// </summary>
        Coordinates     = 0x00002,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 2
        /// </summary>
        Date            = 0x00004,

        /// <summary>
        /// ID = 3, Relationships
        /// </summary>
        Evidence        = 0x00008,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 4
        /// </summary>
        Media           = 0x00010,

        /// <summary>
        /// MediaDefault has no ID and is left out of EventMask.
        /// </summary>
        MediaDefault    = 0x00020,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 5
        /// </summary>
        Notes           = 0x00040,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 6
        /// </summary>
        Place           = 0x00080,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 7
        /// </summary>
        Priority        = 0x00100,

        /// <summary>
        /// Asserted Field, Property
        /// ID = 8,
        /// FieldQuality ID = 7
        /// </summary>
        Quality         = 0x00200,

        /// <summary>
        /// Abstract Field, Property
        /// ID = 9
        /// </summary>
        Title           = 0x00400,

        /// <summary>
        /// Abstract Field
        /// ID = 16
        /// </summary>
        Description     = 0x10000,

        /// <summary>
        /// Abstract Field
        /// ID = 17
        /// </summary>
        Details         = 0x20000,

        /// <summary>
        /// Combines Confidence, Date, Evidence, Media, Place, Priority, Quality, Description and
        /// Details (0x39D plus 0xF0000). It also sets 0x40000 and 0x80000, which no member names.
        /// Coordinates, MediaDefault, Notes and Title are not included.
        /// </summary>
        EventMask       = 0x000F039D,

        /// <summary>
        /// Field
        /// </summary>
        Events          = 0x00100000,

        /// <summary>
        /// Field
        /// </summary>
        Genders         = 0x00200000,

        /// <summary>
        /// Field
        /// </summary>
        Identifiers     = 0x00400000,

        /// <summary>
        /// Field
        /// </summary>
        IsLiving        = 0x00800000,

        /// <summary>
        /// Field
        /// </summary>
        Names           = 0x01000000,

        /// <summary>
        /// Field
        /// </summary>
        Relationships   = 0x02000000,

        /// <summary>
        /// FieldQuality ID = 8
        /// </summary>
        Transcription   = 0x100000000,

        /// <summary>
        /// FieldQuality ID = 9
        /// </summary>
        WebAddress      = 0x200000000,

        /// <summary>
        /// Source Fields
        /// </summary>
        Author          = 0x001000000000,
        CallNumber      = 0x002000000000,
        PublishDate     = 0x004000000000,
        Publisher       = 0x008000000000,
        PublishLocation = 0x010000000000,
        ReferenceNumber = 0x020000000000,

        /// <summary>
        /// Repository Fields
        /// </summary>
        Address         = 0x100000000000,
        Email           = 0x200000000000,
        Name            = 0x400000000000,
        Phone           = 0x800000000000,

        /// <summary>
        /// These four flags name whole record collections rather than fields of one record.
        /// </summary>
        Citations       = 0x1000000000000,
        Persons         = 0x2000000000000,
        Repositories    = 0x4000000000000,
        Sources         = 0x8000000000000,

        /// <summary>
        /// Sets all 64 bits, including unnamed ones, so a test for any flag against All is true.
        /// </summary>
        All             = ~0UL
    }
}
