/// The events that can be reported through the GvrKeyboard.KeyboardCallback
/// asynchronous handler.
public enum GvrKeyboardEvent
{
    /// <summary> An unknown error has occurred. </summary>
    GVR_KEYBOARD_ERROR_UNKNOWN = 0,

    /// <summary> The keyboard service is not connected. </summary>
    GVR_KEYBOARD_ERROR_SERVICE_NOT_CONNECTED = 1,

    /// <summary> No locale packs have been installed on the device. The user
    ///  can go to the settings app to download a locale pack. </summary>
    GVR_KEYBOARD_ERROR_NO_LOCALES_FOUND = 2,

    /// <summary> The GVR service could not be bound by the local app. </summary>
    GVR_KEYBOARD_ERROR_SDK_LOAD_FAILED = 3,

    /// <summary> The keyboard has been shown. If the KeyboardEditor has been
    ///  used, then the material on the object may not be rendered until this
    ///  event is reported. If the material is being rendered another way, it
    ///  is safe to ignore this error. </summary>
    GVR_KEYBOARD_SHOWN = 4,

    /// <summary> The keyboard has been hidden. </summary>
    GVR_KEYBOARD_HIDDEN = 5,

    /// <summary> The keyboard text has been updated. If the KeyboardEditor has
    ///  been used, the object's text will be updated automatically. </summary>
    GVR_KEYBOARD_TEXT_UPDATED = 6,

    /// <summary> The text in the keyboard has been entered. If this event is used
    ///  the KeyboardEditor can not be used to update the object's text. Instead,
    ///  this event's string value will contain the edited text. </summary>
    GVR_KEYBOARD_TEXT_COMMITTED = 7,
}
