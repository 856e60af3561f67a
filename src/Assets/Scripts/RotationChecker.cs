/*
 * Shows an overlay until the device reports LandscapeLeft, then fades the image and text out and
 * locks the screen to that orientation. If the device is already in that orientation at Start, the
 * overlay is removed at once.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class RotationChecker : MonoBehaviour
    {
        private const float _fadeStep = 0.05f;

        [SerializeField] private Image _image;
        [SerializeField] private Text _text;
        private float _alpha;

        [UsedImplicitly]
        private void Update()
        {
            // A positive alpha means a fade is in progress. The fade starts from the image's
            // current alpha, so alpha 1 fades out in about 20 frames at 0.05 per frame.
            if (_alpha > 0)
            {
                Fade();
                return;
            }
            if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
            {
                _alpha =  _image.color.a;
            }
        }

        [UsedImplicitly]
        private void Start()
        {
            if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
            {
                FinalizeCheck();
            }
        }

        private void Fade()
        {
            _alpha -=_fadeStep;
            if (_alpha <= 0)
            {
                FinalizeCheck();
                return;
            }
            _image.color = SetColorAlpha(_image.color);
            _text.color = SetColorAlpha(_text.color);
        }

        private Color SetColorAlpha(Color color)
        {
            color.a = _alpha;
            return color;
        }

        private void FinalizeCheck()
        {
            gameObject.SetActive(false);
            // Any exception from setting the orientation is swallowed, and the object stays
            // deactivated either way.
            try
            {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            catch
            {
                
            }
        }
    }
}
