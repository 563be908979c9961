/*
 * Wraps a person's integer ID in a value type. Its equality, hash and text all come straight from
 * that integer, and implicit conversions go both ways, so an int and a PersonID can be used
 * interchangeably.
 */
using System;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>The ID of a person in the tree; None is no person.</summary>
    public struct PersonID : IEquatable<PersonID>
    {
        /// <summary>
        /// None is the ID 0, so new PersonID(0), default(PersonID) and a cast from 0 all compare
        /// equal to it.
        /// </summary>
        public static readonly PersonID None = new PersonID(0);

        private readonly int _value;

        public PersonID(int value)
        {
            _value = value;
        }

        public bool Equals(PersonID other)
        {
            return _value == other._value;
        }

        public override bool Equals(object obj)
        {
            return obj is PersonID other && Equals(other);
        }

        public override int GetHashCode()
        {
            return _value;
        }

        public override string ToString()
        {
            return _value.ToString();
        }

        public static bool operator ==(PersonID a, PersonID b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(PersonID a, PersonID b)
        {
            return !a.Equals(b);
        }

        public static implicit operator int(PersonID id)
        {
            return id._value;
        }

        public static implicit operator PersonID(int value)
        {
            return new PersonID(value);
        }
    }
}
