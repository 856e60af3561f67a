/// <summary>
/// The values from CriticalLow to Full rise as the charge rises.
/// </summary>
public enum GvrControllerBatteryLevel {
    // The battery level could not be read.
    Error = -1,

    // The battery level is not known yet.
    Unknown = 0,

    CriticalLow = 1,
    Low = 2,
    Medium = 3,
    AlmostFull = 4,
    Full = 5
}
