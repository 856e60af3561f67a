/*
 * Video screen that turns its content toward the viewer when shown. The first time in each of
 * single and cardboard mode, it also shows a training overlay with playback paused. Training state
 * is saved in PlayerPrefs, one key per mode.
 */
using JetBrains.Annotations;
using RenderHeads.Media.AVProVideo;
using UnityEngine;

namespace Assets.Scripts.Screens
{
    public class VideoScreen : Screen
    {
        [SerializeField] private Transform _screenRoot;
        [SerializeField] private GameObject _ui;
        [SerializeField] private GameObject _playButton;
        [SerializeField] private GameObject _pauseButton;
        [SerializeField] private GameObject _trainingScreen;
        [SerializeField] private MediaPlayer _player;
        [SerializeField] private GameObject _cardboardControlls;
        [SerializeField] private bool _isCardboard;

        [UsedImplicitly]
        public void SetLookRotation()
        {
            // Uses the full forward direction, pitch included, unlike the training overlay below,
            // which is flattened to the horizontal plane.
            _screenRoot.rotation = Quaternion.LookRotation(InputController.Instance.gameObject.transform.forward);
        }

        [UsedImplicitly]
        public void SetAutoPlay(bool autoPlay)
        {
            _player.m_AutoStart = autoPlay;
        }

        protected override void OnShow()
        {
            // When the button is already active, turning it off and then on re-runs its
            // components' OnDisable and OnEnable.
            _pauseButton.SetActive (false);
            _pauseButton.SetActive(true);
            SetLookRotation();
            if (NeedTraining())
            {
                _trainingScreen.SetActive(true);
                _cardboardControlls.SetActive(false);
                _player.m_AutoStart = false;
                _player.Pause();
                if (!_isCardboard)
                {
                    // Writing the key makes NeedTraining false from the next show on. Only the
                    // key's presence is checked, not its value.
                    PlayerPrefs.SetInt(PlayerPrefKeys.HideTraining,1);
                }
                else
                {
                    PlayerPrefs.SetInt(PlayerPrefKeys.HideTrainingCardboard,1);
                }
                var fwd = InputController.Instance.transform.forward;
                fwd.y = 0;
                _trainingScreen.transform.forward = fwd.normalized;
            }
        }

        private bool NeedTraining()
        {
            return (!PlayerPrefs.HasKey(PlayerPrefKeys.HideTraining) && !_isCardboard) || 
                    (!PlayerPrefs.HasKey(PlayerPrefKeys.HideTrainingCardboard) && _isCardboard);
        }
    }
}
