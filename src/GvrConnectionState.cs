/// <summary>
/// The values are ordered from a failed connection up to a full connection.
/// </summary>
public enum GvrConnectionState {
    // There was an error with bluetooth scanning or connecting.
    Error = -1,

    // A controller isn't paired, or a connection has been dropped.
    Disconnected = 0,

    // Scanning for remote devices. This may be used as an indicator to the user to
    // put their controller into pairing mode.
    Scanning = 1,

    // A remote device has been found, and the phone is attempting to connect to it.
    Connecting = 2,

    // The phone is connected to the controller. API calls may now be used to retrieve
    // controller state.
    Connected = 3
}
