using UnityEngine;

namespace AnimationOrTween
{
    public enum DisableCondition
    {
        DisableAfterReverse = -1,	// The game object will be disabled after playing backwards
        DoNotDisable = 0,			// The game object will stay active
        DisableAfterForward = 1,	// The game object will be disabled after playing normally
    }
    public enum EnableCondition
    {
        DoNothing = 0,				// Do not enable the object
        EnableThenPlay = 1,			// Enable the object and play the animation
    }
    /**
	 * @brief Animation direction: forward, reverse, or toggle.
	 */
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
