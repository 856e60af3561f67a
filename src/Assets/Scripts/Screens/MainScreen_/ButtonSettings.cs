/*
 * Inspector-set text colors for a button's normal and hover states, exposed read-only through the
 * main screen.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Screens.MainScreen_
{
    [Serializable]
    public class ButtonSettings
    {
        [SerializeField] private Color _normalTextColor;
        [SerializeField] private Color _hoverTextColor;

        public Color NormalTextColor
        {
            get { return _normalTextColor; }
        }
        public Color HoverTextColor
        {
            get { return _hoverTextColor; }
        }
    }
}
