using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// The look-around rig: a one-finger drag turns BaseRotation (Euler degrees), and every frame
    /// the rig takes it as its local rotation.
    /// </summary>
    public class InputController : MonoBehaviour
    {
        private static InputController _instance;

        [SerializeField] private float _degreesPerPixel = 0.1f;
        private Vector3 _baseRotation;

        public static InputController Instance
        {
            get { return _instance; }
        }

        public Vector3 BaseRotation
        {
            get { return _baseRotation; }
            set { _baseRotation = value; }
        }

        [UsedImplicitly]
        private void Awake()
        {
            _instance = this;
        }

        [UsedImplicitly]
        private void Update()
        {
            if (Input.touchCount == 1)
            {
                var touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {
                    // Dragging right turns the view left, and dragging up looks down.
                    _baseRotation += new Vector3(touch.deltaPosition.y, -touch.deltaPosition.x, 0) * _degreesPerPixel;
                }
            }
            transform.localRotation = Quaternion.Euler(_baseRotation);
        }
    }
}
