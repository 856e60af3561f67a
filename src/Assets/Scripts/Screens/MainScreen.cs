/*
 * Main menu screen that saves the input controller's base rotation when hidden and restores it
 * when shown. Before its first hide, the restored value is Vector3.zero.
 */
using Assets.Scripts.Screens.MainScreen_;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Screens
{
    public class MainScreen : Screen
    {

        [SerializeField] private ButtonSettings _buttonSettings;
        private Vector3 _prevRotation;

        public ButtonSettings ButtonSettings
        {
            get { return _buttonSettings; }
        }
        protected override void OnShow()
        {
            base.OnShow();
            InputController.Instance.BaseRotation = _prevRotation;
        }
        protected override void OnHide()
        {
            _prevRotation = InputController.Instance.BaseRotation;
        }
    }
}
