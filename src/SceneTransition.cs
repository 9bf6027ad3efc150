/*
 * Forwards enter and exit transition calls to the assigned FadeToBlackAnimation, which must be set
 * before either runs.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour
{
    public FadeToBlackAnimation fadeToBlackAnimation;
    public void PlayTransitionAnimationEnter()
    {
        fadeToBlackAnimation.ExecuteSceneTransitionAnimationEnter();
    }

    public void PlayTransitionAnimationExit()
    {
        fadeToBlackAnimation.ExecuteSceneTransitionAnimationExit();
    }
}
