using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// Plays the tape recorder's audio; TotalTime and CurrentTime are in seconds.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        private static AudioManager _instance;

        [SerializeField] private AudioSource _audioSource;

        public static float TotalTime
        {
            get { return _instance._audioSource.clip.length; }
        }

        public static float CurrentTime
        {
            get { return _instance._audioSource.time; }
        }

        [UsedImplicitly]
        private void Awake()
        {
            _instance = this;
        }
    }
}
