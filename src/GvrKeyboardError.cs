/// <summary>
/// See the GvrKeyboard class for detailed information.
/// </summary>
public enum GvrKeyboardError {
    /// An unknown error type.
    UNKNOWN = 0,

    /// The GVR service is not connected.
    SERVICE_NOT_CONNECTED = 1,

    /// The user does not have the language packs installed on their
    /// device. They need to be installed from the settings panel.
    NO_LOCALES_FOUND = 2,

    /// An error has occurred internally communicating with the service.
    SDK_LOAD_FAILED = 3
}
