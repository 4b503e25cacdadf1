using System.Collections;
using UnityEngine;

/// <summary>
/// 片头视频播放: added to Main's object. PlayIntroVideo plays the intro movie full screen and calls
/// onEnd on the frame after it ends; with no player object there, onEnd is called at once. Here
/// nothing is drawn, so the movie ends as it starts.
/// </summary>
public class VideoPlayer : MonoBehaviour
{
    private static VideoPlayer instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void PlayIntroVideo(VoidDelegate onEnd)
    {
        if (instance == null)
        {
            if (onEnd != null)
                onEnd();
            return;
        }
        instance.StartCoroutine(instance.Play(onEnd));
    }

    private IEnumerator Play(VoidDelegate onEnd)
    {
        yield return null;
        if (onEnd != null)
            onEnd();
    }
}
