/*
 * Gaze target that activates every listed object on gaze-in. On gaze-out it deactivates them all
 * after the base gaze-out handling.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class ShowObjectHandler : GazeHandler
    {
        [SerializeField] private GameObject[] _gameObjects;

        protected override void HandleGazeInCore()
        {
            for (int i = 0; i < _gameObjects.Length; i++)
            {
                _gameObjects[i].SetActive(true);
            }
        }

        protected override void HandleGazeOutCore()
        {
            base.HandleGazeOutCore();
            for (int i = 0; i < _gameObjects.Length; i++)
            {
                _gameObjects[i].SetActive(false);
            }
        }
    }
}
