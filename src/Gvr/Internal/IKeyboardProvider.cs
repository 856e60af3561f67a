/*
 * Contract for a keyboard backend: pause and resume, creation with an event callback, state reads,
 * editor text, per-eye rendering, showing, hiding and input mode.
 */
using UnityEngine;

namespace Gvr.Internal {
  internal interface IKeyboardProvider {
    void OnPause();

    void OnResume();

    void ReadState(KeyboardState outState);

    bool Create(GvrKeyboard.KeyboardCallback keyboardEvent);

    string EditorText { get; set;  }

    void UpdateData();

    void Render(int eye, Matrix4x4 modelview, Matrix4x4 projection, Rect viewport);

    void Hide();

    void Show(
        Matrix4x4 controllerMatrix,
        bool useRecommended,
        float distance,
        Matrix4x4 model);

    void SetInputMode(GvrKeyboardInputMode mode);
  }
}  // namespace Gvr.Internal
