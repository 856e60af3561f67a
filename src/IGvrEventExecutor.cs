using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Interface to abstract out the ExecuteEvents methodology.
/// </summary>
public interface IGvrEventExecutor
{
    /// <summary>
    /// Execute an event on the given target.
    /// </summary>
    /// <param name="target">The target being executed on</param>
    /// <param name="eventData">The generic pointer event data.</param>
    /// <param name="functor">The event function to issue to the target.</param>
    /// <returns>Whether the event was executed on the target.</returns>
    bool Execute<T>(GameObject target, BaseEventData eventData,
      ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler;

    /// <summary>
    /// Execute an event on the hierarchy of the given root. This executes on root,
    /// and then down to the child.
    /// </summary>
    /// <param name="root">The root GameObject to start executing events at down to the child.</param>
    /// <param name="eventData">The generic pointer event data.</param>
    /// <param name="callbackFunction">Callback to execute for the event.</param>
    /// <returns>Updated GameObject reference.</returns>
    GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData,
      ExecuteEvents.EventFunction<T> callbackFunction) where T : IEventSystemHandler;

    /// <summary>
    /// Get the event handler (if it exists) that is above the given root.
    /// </summary>
    /// <param name="root">The root game object to look for a handler above.</param>
    /// <returns>GameObject reference to the handler in the hierarchy.</returns>
    GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler;
}
