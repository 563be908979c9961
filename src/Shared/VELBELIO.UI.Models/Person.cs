namespace VELBELIO.UI.Models
{
    /// <summary>The program's exchange-model person, as it sends it to the online services.</summary>
    public class Person : Ancestry.PersonModel.Person
    {
    }
}
