namespace VELBELIO.People
{
    /// <summary>Holds the People module's menu; its items are joined to the People_ commands by PeopleModuleController.</summary>
    public partial class ModuleComponent : System.ComponentModel.Component
    {
    }
}
