using UnityEngine;
using System.Collections;

public class AnmSound : MonoBehaviour {

    /// <summary>
    /// 声音
    /// </summary>
    public AudioClip clip;

    /// <summary>
    /// 声音大小
    /// </summary>
    public float vol = 1;

    /// <summary>
    /// 延迟时间
    /// </summary>
    public float delayTime;

    /// <summary>
    /// 是否唤醒即播放
    /// </summary>
    public bool isAwake = false;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        // Every enable starts a new delayed playback. Enabling twice within delayTime therefore
        // queues two plays.
        PlaySound();
    }

    void PlaySound()
    {
         StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        yield return new WaitForSeconds(delayTime);
        // When isAwake starts false, the first enable stays silent. It then arms the component, so
        // every later enable plays the clip.
        if (gameObject.activeInHierarchy && isAwake)
		{
			Sound.instances.PlayEffect(clip, vol);
		}
        isAwake = true;
    }
}
