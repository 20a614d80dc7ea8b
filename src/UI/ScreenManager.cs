/*
 * Keeps a stack of screens. Each push instantiates a prefab from Resources under the root canvas
 * and records it in m_screens, whose last entry is the current screen. Removing a screen takes it
 * out of the list and destroys its GameObject. SetRootCanvas has to run before the first push,
 * because PushScreen reads the canvas's transform.
 */
using System.Collections.Generic;
using Core.Utils;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// A stack of screens under the root canvas, each loaded from its prefab; the top one is current.
    /// </summary>
    public class ScreenManager : MonoSingleton<ScreenManager>
    {
        #region MEMBER VARIABLES

        Canvas m_rootCanvas;
        readonly List<Screen> m_screens = new List<Screen>();

        #endregion MEMBER VARIABLES

        #region METHODS

        public void SetRootCanvas(Canvas canvas)
        {
            m_rootCanvas = canvas;
        }

        public Canvas GetRootCanvas()
        {
            return m_rootCanvas;
        }

        /// <summary>
        /// With pushBehind the screen goes under the current one, which stays current.
        /// </summary>
        public Screen PushScreen(string screenName, bool pushBehind)
        {
            Screen screen = Instantiate(Resources.Load<Screen>(screenName), m_rootCanvas.transform);
            // With pushBehind and, for example, three screens, the new one is inserted at index 2,
            // so it sits under the current top; on an empty stack it simply becomes the top.
            m_screens.Insert(pushBehind && m_screens.Count > 0 ? m_screens.Count - 1 : m_screens.Count, screen);
            return screen;
        }

        public Screen ReplaceScreen(string screenName, bool pushBehind)
        {
            Screen current = GetCurrentScreen();
            // The new screen is pushed before the old one is removed, so with pushBehind it lands
            // under the old top and becomes current once that top is gone.
            Screen screen = PushScreen(screenName, pushBehind);
            if (current)
            {
                RemoveScreen(current);
            }
            return screen;
        }

        public Screen ReplaceAllScreens(string screenName)
        {
            while (m_screens.Count > 0)
            {
                RemoveScreen(m_screens[0]);
            }
            return PushScreen(screenName, false);
        }

        public void PopScreen()
        {
            if (m_screens.Count > 0)
            {
                RemoveScreen(GetCurrentScreen());
            }
        }

        public Screen GetCurrentScreen()
        {
            return m_screens.Count > 0 ? m_screens[m_screens.Count - 1] : null;
        }

        void RemoveScreen(Screen screen)
        {
            m_screens.Remove(screen);
            Destroy(screen.gameObject);
        }

        #endregion METHODS
    }
}
