/*
 * Replays a tk2d animation each time its object is re-enabled. The completion callback hides the
 * object and sets isend, and the first Update after reactivation replays the clip, plus its sound
 * when sound effects are on.
 */
using UnityEngine;

public class BaseAnimo : MonoBehaviour {
    public tk2dAnimatedSprite Anim;
    private bool isend;
    public AudioSource aud;
    // Use this for initialization
    void Start()
    {
        Anim.animationCompleteDelegate = new tk2dAnimatedSprite.AnimationCompleteDelegate(AnimComplete);
     
    }

    void Update()
    {
        if(isend)
        {
            Anim.Play();
            isend = false;
            if(aud&&MainInfro.isYinxiao)
            {
                aud.Play();
            }
        }
    }

 private void AnimComplete (tk2dAnimatedSprite sprite, int clipId)
 {
     isend = true;
     this.gameObject.SetActive(false);
 }
}
