// Stand-in for 2D Toolkit's animated sprite and sprite collection: it draws nothing, it only keeps
// the clip's time and reports the clip's end.
using UnityEngine;

public class tk2dSpriteCollectionData
{
}

public class tk2dAnimatedSprite : MonoBehaviour
{
    public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

    public AnimationCompleteDelegate animationCompleteDelegate;

    /// <summary>The clip's length in seconds.</summary>
    public float length = 0.5f;

    public int clipId;

    private float time;
    private bool playing;

    void Start()
    {
        Play();
    }

    /// <summary>Plays the clip from the start.</summary>
    public void Play()
    {
        time = 0;
        playing = true;
    }

    void Update()
    {
        if (!playing) return;
        time += Time.deltaTime;
        if (time >= length)
        {
            playing = false;
            if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
        }
    }
}
