/*
 * Returns a pooled shot to the pool a set number of seconds after it becomes visible.
 */
using UnityEngine;
using System.Collections;

public class ShotScript : MonoBehaviour {
    public float duration;
	void Start () {
	}
    void OnBecameVisible()
    {
        // Each time the shot becomes visible again, a new timer starts.
        StartCoroutine("wait");
    }
   IEnumerator wait()
    {
        yield return new WaitForSeconds(duration);
        EZ_Pooling.EZ_PoolManager.Despawn(gameObject.transform);
    }
}
