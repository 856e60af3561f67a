/*
 * Gaze target for a UI toggle: gaze-in flips it, each hover sends a pointer-enter event, and
 * gaze-out sends a pointer-exit event. This way the toggle shows its highlight states as if a
 * pointer were over it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class ToggleHandler : GazeHandler
    {
        [SerializeField] private Toggle _toggle;
        protected override void HandleGazeInCore()
        {
            _toggle.isOn = !_toggle.isOn;
        }
        protected override void HandleGazeHoverCore()
        {
            ExecuteEvents.Execute (_toggle.gameObject, new PointerEventData (EventSystem.current), ExecuteEvents.pointerEnterHandler);
        }
        protected override void HandleGazeOutCore()
        {
            base.HandleGazeOutCore();
            ExecuteEvents.Execute (_toggle.gameObject, new PointerEventData (EventSystem.current), ExecuteEvents.pointerExitHandler);
        }
    }
}
