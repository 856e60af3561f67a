/*
 * Inspector-set description of one video: its file and AVPro location, a base view rotation, and
 * size, name and duration held as display strings. Only the file can be changed at run time.
 */
using JetBrains.Annotations;
using RenderHeads.Media.AVProVideo;
using UnityEngine;

namespace Assets.Scripts
{
    public class VideoInfo : MonoBehaviour
    {
        [SerializeField] private string _file;
        [SerializeField] private MediaPlayer.FileLocation _location;
        [SerializeField] private string _size;
        [SerializeField] private Vector3 _baseRotation;
        [SerializeField] private string _name;
        [SerializeField] private string _duration;

        public string Duration
        {
            get { return _duration; }
        }

        public Vector3 BaseRotation
        {
            get { return _baseRotation; }
        }

        public string File
        {
            get { return _file; }
            set { _file = value; }
        }
        public string Size
        {
            get { return _size; }
        }

        public string Name
        {
            get { return _name; }
        }

        public MediaPlayer.FileLocation Location
        {
            get { return _location; }
        }
    }
}
