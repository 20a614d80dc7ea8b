using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Plays a named animation of the UI. No engine animation runs here, so an animation is over as
    /// soon as it starts: the name is kept and onComplete is called at once.
    /// </summary>
    public class UIAnimator : MonoBehaviour
    {
        string m_currentAnimation;

        public void PlayAnimation(string animationName, Action onComplete = null, float normalizedTime = 0f, bool crossFade = true)
        {
            m_currentAnimation = animationName;
            onComplete?.Invoke();
        }

        public override string ToString()
        {
            return "animation " + (m_currentAnimation ?? "none");
        }
    }
}
