using UnityEngine.EventSystems;

/// <summary>
/// Custom events for pointer hover.
/// </summary>
public interface IGvrPointerHoverHandler : IEventSystemHandler
{
    /// <summary>
    /// Sent each frame the pointer stays over a target.
    /// </summary>
    void OnGvrPointerHover(PointerEventData eventData);
}
