using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Interface to hook up device specific data and components into the input module.
///
/// This is to ensure that if another device would have similar components to the android device.
/// The input module does not need to be rewritten to plug in their data and components,
/// they just need to adhere to this interface and it will work.
/// </summary>
public interface IGvrInputModuleController
{
    /// <summary>
    /// The current reference event system.
    /// </summary>
    EventSystem eventSystem { get; }

    /// <summary>
    /// Holds the raycast results for the current frame that the input module uses.
    /// </summary>
    List<RaycastResult> RaycastResultCache { get; }

    /// <summary>
    /// Tells whether the input module should become active.
    /// </summary>
    bool ShouldActivate();

    /// <summary>
    /// Called when the GvrPointerInputModule deactivates.
    /// </summary>
    void Deactivate();

    /// <summary>
    /// When doing a crawl of the hierarchy for an event handler.
    /// This is used when finding a common root between the last reference to the game object and the current reference.
    /// </summary>
    /// <param name="g1">First game object.</param>
    /// <param name="g2">Second game object.</param>
    /// <returns>The common root game object.</returns>
    GameObject FindCommonRoot(GameObject g1, GameObject g2);

    /// <summary>
    /// Used to create the basic structure for a controller event data.
    /// </summary>
    /// <returns>A base event data structure to be used for other events.</returns>
    BaseEventData GetBaseEventData();

    /// <summary>
    /// Used to determine the raycast to know which item in the event system is currently being hit.
    /// </summary>
    /// <param name="candidates">The list of candidates (raycasts).</param>
    /// <returns>The most appropriate raycast result from the list of candidates.</returns>
    RaycastResult FindFirstRaycast(List<RaycastResult> candidates);
}
