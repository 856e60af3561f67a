/// <summary>
/// NUMERIC allows only digits.
/// </summary>
public enum GvrKeyboardInputMode {
    /// <summary> Default input mode.</summary>
    DEFAULT = 0,
    /// <summary> Number input mode. Only characters from the numerical keyboard are sent as input </summary>
    NUMERIC = 1
}
