/*
 * Contract for a source of controller state with pause and resume hooks.
 */
namespace Gvr.Internal {
  internal interface IControllerProvider {
    void OnPause();
    void OnResume();
    void ReadState(ControllerState outState);
  }
}  // namespace Gvr.Internal
