/*
 * Keeps the player controls from hiding while gazed at. Gaze-in sets a flag, gaze-out clears it,
 * and each Update with the flag set refills the controls' hide timer.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts
{
    public class PlayerControllsHandler : GazeHandler
    {
        [SerializeField] private PlayerControlls  _playerControlls;
        [SerializeField] private bool _doReset;
        protected override void HandleGazeInCore()
        {
            _doReset = true;
        }
        protected override void HandleGazeOutCore()
        {
            base.HandleGazeOutCore();
            _doReset = false;
        }
        [UsedImplicitly]
        private void Update()
        {
            if (_doReset)
            {
                _playerControlls.ResetHideTimer();
            }
        }
    }
}
