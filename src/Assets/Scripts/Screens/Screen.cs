/*
 * Base for app screens: Show registers with the screen manager before running OnShow, and Hide
 * runs OnHide before the manager deactivates the object.
 */
using UnityEngine;

namespace Assets.Scripts.Screens
{
    public abstract class Screen : MonoBehaviour
    {
        [SerializeField] private ScreenManager _screenManager;

        public void Show()
        {
            _screenManager.Show(this);
            OnShow();
        }

        public void Hide()
        {
            OnHide();
            _screenManager.Hide(this);
        }

        protected virtual void OnShow(){}
        protected virtual void OnHide(){}
    }
}
