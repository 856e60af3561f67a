/*
 * Drives a video player's controls: it shows and auto-hides the touch panel in single view or the
 * world-space panel in cardboard view. It also keeps a buffering indicator in step with playback
 * and writes elapsed and remaining time labels each frame. One countdown, _time, serves both
 * modes: taps, ResetHideTimer and the cardboard placement refill it, and Update drains it and
 * hides the controls once it drops below zero. When playback finishes, the player event handler
 * returns the app to the main screen.
 */
using JetBrains.Annotations;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class PlayerControlls : MonoBehaviour
    {
        [SerializeField] private Camera _camera;
        [SerializeField] private GameObject _singleViewControlls;
        [SerializeField] private GameObject _cardboardViewControlls;
        [SerializeField] private Transform _carboardUi;
        [SerializeField] private Transform _player;
        [SerializeField, UsedImplicitly] private bool _isCardboard;
        [SerializeField] private float _timeToHide = 2;
        [SerializeField] private float _timeToHideCardboard = 10;
        [SerializeField] private Text[] _leftTime;
        [SerializeField] private Text[] _passedTime;
        [SerializeField] private float _scaleFactor = 0.005f;
        [SerializeField] private float _offsetY = 17.5f;
        [SerializeField] private MediaPlayer _videoPlayer;
        [SerializeField] private float _controlsDist = 1;
        [SerializeField] private GameObject _showControlls;
        [SerializeField] private GameObject _lookup;
        [SerializeField] private GameObject _buffering;
        /// <summary>
        /// Seconds left before the controls hide. Update only decrements it while it is zero or
        /// more, so it settles just below zero.
        /// </summary>
        private float _time;
        [UsedImplicitly]
        public void Seek(float secs)
        {
            _videoPlayer.Control.Seek(_videoPlayer.Control.GetCurrentTimeMs() + secs * 1000);
        }
        [UsedImplicitly]
        public void ResetHideTimer()
        {
            if (_isCardboard)
            {
                _time = _timeToHideCardboard;
            }
            else
            {
                _time = _timeToHide;
            }
        }
        /// <summary>
        /// While true, touches are ignored for showing the single-view panel.
        /// </summary>
        private bool _areaTap;
        [UsedImplicitly]
        public void SetAreaTap(bool val)
        {
            _areaTap = val;
        }

        /// <summary>
        /// Becomes true once playback reports a position past zero, and OnEnable resets it. Until
        /// then the buffering indicator stays on.
        /// </summary>
        private bool _opened;
        [UsedImplicitly]
        public void OnPlayerEvents(MediaPlayer player, MediaPlayerEvent.EventType eventType, ErrorCode error)
        {
            if (eventType == MediaPlayerEvent.EventType.FinishedPlaying)
            {
                Assets.Scripts.Screens.ScreenManager.Instance.MainScreen.Show();
            }
        }
        [UsedImplicitly]
        private void Awake()
        {
            _singleViewControlls.SetActive(false);
            _cardboardViewControlls.SetActive(_isCardboard);
        }

        [UsedImplicitly]
        private void Update()
        {
            if (!_opened)
            {
                _opened = _videoPlayer.Control.GetCurrentTimeMs() > 0;
            }
            _buffering.SetActive(!_opened || _videoPlayer.Control.IsBuffering());
            if (!_isCardboard)
            {
                // A touch that ends after moving less than 2 pixels in its last frame counts as a
                // tap. A tap shows the panel and restarts the single-view countdown.
                if (!_areaTap && Input.touchCount > 0)
                {
                    var touch = Input.GetTouch(0);
                    if (touch.phase == TouchPhase.Ended)
                    {
                        if (touch.deltaPosition.magnitude < 2)
                        {
                            _singleViewControlls.SetActive(true);
                            _time = _timeToHide;
                        }
                    }
                }
                if (_time < 0)
                {
                    _singleViewControlls.SetActive(false);
                }
            }
            if (_isCardboard)
            {
                // While the cardboard panel is inactive, it is re-placed every frame _controlsDist
                // in front of the camera on the horizontal plane and the timer is held full, so
                // the countdown starts only after the panel is shown. Example: forward (0.6, -0.5,
                // 0.8) flattens to (0.6, 0, 0.8), which already has length 1.
                if (!_carboardUi.gameObject.activeSelf)
                {
                    var fwd = _camera.transform.forward;
                    fwd.y = 0;
                    _carboardUi.transform.forward = fwd.normalized;
                    _carboardUi.transform.position = _camera.transform.position + _carboardUi.transform.forward*_controlsDist;
                    _time = _timeToHideCardboard;
                }
                // On timeout the cardboard panel and the look-up hint are hidden and the button
                // that reopens the controls is shown, the same state OnEnable sets.
                if (_time < 0)
                {
                    _carboardUi.gameObject.SetActive(false);
                    _lookup.SetActive(false);
                    _showControlls.SetActive(true);
                }
            }
            if (_time >= 0)
            {
                _time -=Time.deltaTime;
            }
        }
        [UsedImplicitly]
        private void OnEnable()
        {
            _opened = false;
            if (_isCardboard)
            {
                _carboardUi.gameObject.SetActive(false);
                _lookup.SetActive(false);
                _showControlls.SetActive(true);
            }
        }
        [UsedImplicitly]
        private void LateUpdate()
        {
            SetTime();
            if (!_isCardboard)
            {
                return;
            }
        }
        
        private void SetTime()
        {
            // Both positions are in milliseconds and are truncated to whole seconds. Total 200000
            // and passed 65400 give "-02:14" left and "01:05" passed.
            var total = _videoPlayer.Info.GetDurationMs();
            var passed = _videoPlayer.Control.GetCurrentTimeMs();
            var left = (total - passed)/1000;
            int leftMinutes = (int)left/60;
            int leftSeconds = (int)left-leftMinutes*60;
            string leftStr = string.Format("-{0}:{1}",PrepareValue(leftMinutes),PrepareValue(leftSeconds));
            for (int i = 0; i < _leftTime.Length; i++)
            {
                _leftTime[i].text = leftStr;
            }
            var passedSecs = passed/1000;
            int passMinutes = (int)passedSecs/60;
            int passSeconds = (int)passedSecs-passMinutes*60;
            string passTime = string.Format("{0}:{1}",PrepareValue(passMinutes),PrepareValue(passSeconds));
            for (int i = 0; i < _passedTime.Length;i++)
            {
                _passedTime[i].text = passTime;
            }
        }

        /// <summary>
        /// Left-pads values below 10 with a zero, so 5 becomes "05". Larger values print as they
        /// are.
        /// </summary>
        private string PrepareValue(int val)
        {
            if (val<10)
            {
                return string.Format("0{0}",val);
            }
            return val.ToString();
        }
    }
}
