using UnityEngine;

public static class AnimationExtensions
{
    public static void PlayFromStart(this Animation animation, string clip)
    {
        animation.Rewind(clip);
        animation.Play(clip);
    }

    /// <summary>
    /// Leaves the clip at its start, not playing.
    /// </summary>
    public static void SetOnStart(this Animation animation, string clip)
    {
        animation.Play(clip);
        animation.Rewind(clip);
        animation.Stop();
    }
}
