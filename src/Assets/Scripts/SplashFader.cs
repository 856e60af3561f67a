/*
 * Splash overlay that waits, loads the starting scene, and fades its image out over that scene
 * before destroying itself.
 */
using System.Collections;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace Assets.Scripts
{
    public class SplashFader : MonoBehaviour
    {
        [SerializeField, UsedImplicitly] private Image _image;
        private float _alpha;

        [SerializeField] private float _delay = 3;
        [SerializeField,UsedImplicitly] private float _fadeStep = 0.02f;

        [UsedImplicitly]
        private IEnumerator Start()
        {
            // Update stays off during the delay so the fade cannot begin early, and
            // DontDestroyOnLoad keeps the overlay alive through the scene change. A FirstRun of 0,
            // which GetInt also returns when the key was never set, sends the user to the
            // cardboard choice scene.
            enabled = false;
            yield return new WaitForSeconds(_delay);
            enabled = true;
            DontDestroyOnLoad(this);
            if (PlayerPrefs.GetInt(PlayerPrefKeys.FirstRun) == 0)
            {
                SceneManager.LoadScene(Scenes.Cardboard);
            }
            else
            {
                SceneManager.LoadScene(PlayerPrefs.GetInt(PlayerPrefKeys.SelectedScene));
            }
            _alpha = _image.color.a;
        }

        [UsedImplicitly]
        private void Update()
        {
            // Alpha drops by _fadeStep per frame, so from 1 with 0.02 the object is destroyed
            // after about 50 frames.
            _alpha -= _fadeStep;
            if (_alpha <= 0)
            {
                Destroy(gameObject);
                return;
            }
            _image.color = SetColorAlpha(_image.color);
        }

        private Color SetColorAlpha(Color color)
        {
            color.a = _alpha;
            return color;
        }
    }
}
