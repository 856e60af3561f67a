/*
 * Fills the name and duration labels from a VideoInfo each time the object is enabled, so changes
 * show on the next enable.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class VideoTitle : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Text _duration;
        [SerializeField] private VideoInfo _videoInfo;
        [UsedImplicitly]
        private void OnEnable()
        {
            _text.text = _videoInfo.Name;
            _duration.text = _videoInfo.Duration;
        }
    }
}
