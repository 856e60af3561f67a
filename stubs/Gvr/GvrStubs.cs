// Stand-in for the VR SDK's controller and keyboard types: just what src/Gvr/Internal needs to
// compile; no job calls them.
using System;

namespace Gvr.Internal {
  internal class ControllerState {
  }

  internal class KeyboardState {
  }
}

public class GvrKeyboard {
  public delegate void KeyboardCallback(IntPtr closure, GvrKeyboardEvent keyboardEvent);
}
