using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts
{
    /// <summary>
    /// Turns the gaze pointer's enter, hover and exit into the handler's own calls.
    /// </summary>
    public abstract class GazeHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IGvrPointerHoverHandler
    {
        public void OnPointerEnter(PointerEventData eventData)
        {
            HandleGazeInCore();
        }

        public void OnGvrPointerHover(PointerEventData eventData)
        {
            HandleGazeHoverCore();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            HandleGazeOutCore();
        }

        protected abstract void HandleGazeInCore();
        protected virtual void HandleGazeHoverCore(){}
        protected virtual void HandleGazeOutCore(){}
    }
}
