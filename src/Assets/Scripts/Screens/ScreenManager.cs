/*
 * Single-instance switcher between the main and video screens. It keeps one screen current and
 * remembers the last hidden one, and Awake makes the main screen current.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Screens
{
    public class ScreenManager : MonoBehaviour
    {
        private static ScreenManager _instance;

        public static ScreenManager Instance
        {
            get { return _instance; }
        }

        [SerializeField] private MainScreen _mainScreen;
        [SerializeField] private VideoScreen _videoScreen;
        private Screen _currentScreen;
        private Screen _prevScreen;

        public MainScreen MainScreen
        {
            get { return _mainScreen; }
        }

        public VideoScreen VideoScreen
        {
            get { return _videoScreen; }
        }

        public void Show(Screen screen)
        {
            if (_currentScreen == screen)
            {
                return;
            }
            var oldScreen = _currentScreen;
            // The new screen becomes current before the old one is hidden. So when Hide calls Show
            // on the remembered screen and that screen is this same one, the nested call returns
            // early.
            _currentScreen = screen;
            if (oldScreen != null)
            {
                oldScreen.Hide();
            }
            _currentScreen = screen;
            screen.gameObject.SetActive(true);
        }

        public void Hide(Screen screen)
        {
            screen.gameObject.SetActive(false);
            // Hiding a screen shows the previously hidden one, then remembers this one for next
            // time.
            if (_prevScreen != null)
            {
                _prevScreen.Show();
            }
            _prevScreen = screen;
        }

        [UsedImplicitly]
        private void Awake()
        {
            // A second instance removes only this component and leaves the first in place.
            if (_instance != null)
            {
                Destroy(this);
                return;
            }
            _instance = this;
            _currentScreen = _mainScreen;
        }
    }
}
