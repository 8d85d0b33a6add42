/// <summary>
/// Saved state for one vehicle: its ID, whether it is bought, and its upgrade counts for top speed,
/// tires, suspension and spin.
/// </summary>
public class SerializableVehicle {
    public Enums.Vehicle ID {
        get;
        set;
    }
    public bool Bought {
        get;
        set;
    }
    public int TopSpeedUpgrades {
        get;
        set;
    }
    public int TireUpgrades {
        get;
        set;
    }
    public int SuspensionUpgrades {
        get;
        set;
    }
    public int SpinUpgrades {
        get;
        set;
    }
}
