// Stand-in for NGUI, the UI plug-in: labels, sprites, click listeners and the scale tween that
// the scripts call. It draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";

    public void MakePixelPerfect()
    {
    }
}

/// <summary>NGUI's camera sends OnClick to the clicked object; this hands it to onClick.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }
}

/// <summary>Tweens localScale to a target over a duration.</summary>
public class TweenScale : MonoBehaviour
{
    private Vector3 from;
    private Vector3 to;
    private float duration;
    private float elapsed;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null) tween = go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.elapsed = 0;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.localScale = duration > 0 ? Vector3.Lerp(from, to, elapsed / duration) : to;
    }
}
