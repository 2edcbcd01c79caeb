/*
 * Fires a pooled shotContinous from the object's own position every 0.2 seconds, starting 0.2
 * seconds after Start. After each burst of ten shots it also waits for the end of the frame before
 * starting the next burst.
 */
using UnityEngine;
using System.Collections;
using EZ_Pooling;

public class SmallPlayer : MonoBehaviour
{
    public Transform shotContinous;
    int hazardCount;
    float spawnWait, startWait;
    Vector3 spawnPosition;
    public Vector2 speed = new Vector2(10, 10);

    void Start()
    {
        hazardCount = 10;
        spawnWait = startWait = 0.2f;
        StartCoroutine("startFiring");
    }
    IEnumerator startFiring()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            for (int i = 0; i < hazardCount; i++)
            {
                EZ_PoolManager.Spawn(shotContinous, transform.position, Quaternion.identity);
                yield return new WaitForSeconds(spawnWait);
            }
            yield return new WaitForEndOfFrame();
        }
    }
}
