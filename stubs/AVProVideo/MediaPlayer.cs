// Stand-in for AVPro Video's MediaPlayer: a video of the length the scene gives, which plays with
// the frames and raises FinishedPlaying at its end. Compiled with src/, beside AVProVideoEnums.cs.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public interface IMediaControl
    {
        void Seek(float timeMs);
        float GetCurrentTimeMs();
        bool IsBuffering();
    }

    public interface IMediaInfo
    {
        float GetDurationMs();
    }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType
        {
            FinishedPlaying
        }
    }

    public class MediaPlayer : MonoBehaviour, IMediaControl, IMediaInfo
    {
        public enum FileLocation
        {
            AbsolutePathOrURL,
            RelativeToStreamingAssetsFolder,
            RelativeToPeristentDataFolder
        }

        public readonly MediaPlayerEvent Events = new MediaPlayerEvent();
        public bool m_AutoStart = true;
        public float m_DurationMs;
        /// <summary>
        /// While set, playback waits for data and IsBuffering is true.
        /// </summary>
        public bool m_Buffering;
        private float _timeMs;
        private bool _playing;

        public IMediaControl Control
        {
            get { return this; }
        }

        public IMediaInfo Info
        {
            get { return this; }
        }

        public void Play()
        {
            _playing = true;
        }

        public void Pause()
        {
            _playing = false;
        }

        public void Seek(float timeMs)
        {
            _timeMs = Math.Max(0, Math.Min(m_DurationMs, timeMs));
        }

        public float GetCurrentTimeMs()
        {
            return _timeMs;
        }

        public bool IsBuffering()
        {
            return m_Buffering;
        }

        public float GetDurationMs()
        {
            return m_DurationMs;
        }

        private void Start()
        {
            if (m_AutoStart)
            {
                Play();
            }
        }

        private void Update()
        {
            if (!_playing || m_Buffering)
            {
                return;
            }
            _timeMs = Math.Min(m_DurationMs, _timeMs + Time.deltaTime * 1000);
            if (_timeMs >= m_DurationMs)
            {
                _playing = false;
                Events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
            }
        }
    }
}
