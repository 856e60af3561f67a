/*
 * Shows audio playback progress from the static AudioManager times as elapsed and remaining labels
 * plus a slider, refreshed every Update. It also lets one label in a row be highlighted.
 */
using JetBrains.Annotations;
using UnityEngine;
using  UnityEngine.UI;

namespace Assets.Scripts
{
    public class TapeRecorderView : MonoBehaviour
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private Text _leftTime;
        [SerializeField] private Text _passedTime;
        [SerializeField] private Text[] _toggles;
        [SerializeField] private Color _disabledToggle;

        public void SetToggle(int index)
        {
            // Greys every label, then turns the chosen one white. An index outside the array
            // throws.
            for (int i = 0; i < _toggles.Length; i++)
            {
                _toggles[i].color = _disabledToggle;
            }
            _toggles[index].color = Color.white;
        }

        /// <summary>
        /// Works in seconds. Remaining time is rounded up while elapsed time is truncated; for
        /// example 65.4 s of 200 s shows "01:05" and "-02:15".
        /// </summary>
        private void SetTime()
        {
            var total = AudioManager.TotalTime;
            var passed = AudioManager.CurrentTime;
            int passMinutes = (int)passed/60;
            int passSeconds = (int)passed-passMinutes*60;
            // Whole elapsed seconds. Subtracting these instead of the raw time keeps elapsed plus
            // remaining equal to the total rounded up.
            int passedSec = passMinutes*60 + passSeconds;
            string passTime = string.Format("{0}:{1}",PrepareValue(passMinutes),PrepareValue(passSeconds));
            _passedTime.text = passTime;
            var left = Mathf.Ceil(total-passedSec);
            int leftMinutes = (int)left/60;
            int leftSeconds = (int)left-leftMinutes*60;
            string leftStr = string.Format("-{0}:{1}",PrepareValue(leftMinutes),PrepareValue(leftSeconds));
            _leftTime.text = leftStr;
        }
        private string PrepareValue(int val)
        {
            if (val<10)
            {
                return string.Format("0{0}",val);
            }
            return val.ToString();
        }

        [UsedImplicitly]
        private void Update()
        {
            SetTime();
            // The slider gets a fraction, so 50 s of 200 s sets it to 0.25.
            _slider.value = AudioManager.CurrentTime/AudioManager.TotalTime;
        }
    }
}
