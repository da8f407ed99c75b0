/*
 * Static helpers that reuse an instance of a prefab, creating it only when the reference is null.
 * Each call deactivates and then reactivates the instance, so its OnEnable handlers run again.
 */
using UnityEngine;

public class AnmTools
{
    //播放动画
    public static void PlayGameObjectAnm(GameObject anmPrefab,ref GameObject anmGo,Transform parent = null)
	{
		if(anmGo == null)
		{
			anmGo= GameObject.Instantiate( anmPrefab );
			if(parent != null)
			{
				anmGo.transform.SetParent( parent );
			}
		}
        // Without a parent, the local position is the world position, so the instance lands at the
        // world origin.
        anmGo.transform.localPosition = Vector3.zero;
		anmGo.SetActive( false );
		anmGo.SetActive( true );
	}

    public static void PlayGameObjectAnm(GameObject anmPrefab, ref GameObject anmGo, Vector3 worldPosition)
    {
        if (anmGo == null)
        {
            anmGo = GameObject.Instantiate(anmPrefab);
        }
        anmGo.transform.position = worldPosition;
        anmGo.SetActive(false);
        anmGo.SetActive(true);
    }
}
