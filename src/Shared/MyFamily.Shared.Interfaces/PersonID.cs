using System;

namespace MyFamily.Shared.Interfaces
{
  /// <summary>The ID of a person in the tree; None is no person.</summary>
  public struct PersonID : IEquatable<PersonID>
  {
    public static readonly PersonID None = new PersonID(0);

    private readonly int _value;

    public PersonID(int value)
    {
      _value = value;
    }

    public bool Equals(PersonID other) => _value == other._value;

    public override bool Equals(object obj) => obj is PersonID other && Equals(other);

    public override int GetHashCode() => _value;

    public override string ToString() => _value.ToString();

    public static bool operator ==(PersonID a, PersonID b) => a.Equals(b);

    public static bool operator !=(PersonID a, PersonID b) => !a.Equals(b);

    public static implicit operator int(PersonID id) => id._value;

    public static implicit operator PersonID(int value) => new PersonID(value);
  }
}
