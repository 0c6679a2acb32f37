namespace ZalneVio.Shared.Models.Enums;

/// <summary>
/// Where an installation runs. Custommade is member 0, so a value never set is Custommade, the
/// fall-through of ApiSharedConstants.DetermineTypeOfInstance.
/// </summary>
public enum TypeOfInstance
{
    Custommade,
    Acceptance,
    Development
}

/// <summary>
/// Which application uses the shared code. No member is 0, so an application that never sets
/// ApiSharedConstants.TypeOfApplication is not the Dashboard.
/// </summary>
public enum TypeOfApplication
{
    Dashboard = 1
}
