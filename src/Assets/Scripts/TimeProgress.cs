/*
 * Ties a slider to media playback in milliseconds. Each LateUpdate sets its range and position
 * from the player, and user changes seek to the slider value.
 */
using JetBrains.Annotations;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class TimeProgress : MonoBehaviour
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private MediaPlayer _mediaPlayer;
        public void OnValueChanged()
        {
            _mediaPlayer.Control.Seek(_slider.value);
        }
        private void LateUpdate()
        {
            _slider.maxValue = _mediaPlayer.Info.GetDurationMs();
            // The first persistent listener is muted while the position is written, so this
            // per-frame update does not fire it and cause a seek.
            _slider.onValueChanged.SetPersistentListenerState(0, UnityEventCallState.Off);
            _slider.value = _mediaPlayer.Control.GetCurrentTimeMs();
            _slider.onValueChanged.SetPersistentListenerState(0, UnityEventCallState.RuntimeOnly);
        }
    }
}
