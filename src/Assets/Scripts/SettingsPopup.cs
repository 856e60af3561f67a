/*
 * Settings popup that switches between the cardboard and plain main menus and deletes downloaded
 * videos. While open, it can disable the input controller. On enable it syncs the toggles to the
 * saved scene and then invokes its inspector-set events.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

namespace Assets.Scripts
{
    public class SettingsPopup : MonoBehaviour
    {
        [SerializeField,UsedImplicitly] private Toggle _isCardboard;
        [SerializeField,UsedImplicitly] private Toggle _noCardboard;
        [SerializeField] private UnityEvent _onEnable;
        [SerializeField] private UnityEvent _onDisable;
        [SerializeField] private bool _controlInput = true;

        [UsedImplicitly]
        public void OnCardboardChange()
        {
            // Choosing a mode also marks the first run done, so the splash loads the saved scene
            // next time instead of the cardboard selection scene.
            PlayerPrefs.SetInt(PlayerPrefKeys.FirstRun,1);
            if (_isCardboard.isOn)
            {
                PlayerPrefs.SetInt(PlayerPrefKeys.SelectedScene,Scenes.MainMenuVR);
                SceneManager.LoadScene(Scenes.MainMenuVR);
            }
            else
            {
                PlayerPrefs.SetInt(PlayerPrefKeys.SelectedScene,Scenes.MainMenu);
                SceneManager.LoadScene(Scenes.MainMenu);
            }
        }
        [UsedImplicitly]
        public void DeleteAllVideos()
        {
            var folder = Application.persistentDataPath + "/Videos";
            // Deletes only .mp4 files directly inside the Videos folder. Directory.GetFiles throws
            // if the folder does not exist.
            var files = Directory.GetFiles(folder,"*.mp4");
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }
        [UsedImplicitly]
        private void OnEnable()
        {
            if (_controlInput)
            {
                InputController.Instance.enabled = false;
            }
            // The first persistent listener on the cardboard toggle is switched off while the
            // toggles are set, so the sync does not fire it, and it is restored to RuntimeOnly
            // afterwards. With no saved scene GetInt returns 0, so the no-cardboard toggle is
            // chosen.
            _isCardboard.onValueChanged.SetPersistentListenerState(0,UnityEventCallState.Off);
            if (PlayerPrefs.GetInt(PlayerPrefKeys.SelectedScene) == Scenes.MainMenuVR)
            {
                _isCardboard.isOn = true;
            }
            else
            {
                _noCardboard.isOn = true;
            }
            _isCardboard.onValueChanged.SetPersistentListenerState(0,UnityEventCallState.RuntimeOnly);
            _onEnable.Invoke();
        }
        [UsedImplicitly]
        private void OnDisable()
        {
            if (_controlInput)
            {
                InputController.Instance.enabled = true;
            }
            _onDisable.Invoke();
        }
    }
}
