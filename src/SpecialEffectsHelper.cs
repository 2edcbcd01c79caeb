/*
 * A singleton that spawns pooled effect prefabs at a given point: three blast sizes and a star.
 * PlayerScript uses the blasts for hits and pickups, and SpecialPowerGenerate picks at random
 * between a star and a special-power pickup.
 */
using UnityEngine;
using EZ_Pooling;

public class SpecialEffectsHelper : MonoBehaviour
{
    /// <summary>
    /// Singleton
    /// </summary>
    public static SpecialEffectsHelper Instance;

    public Transform small;
    public Transform mid;
    public Transform Star;

    public Transform big;
    public Transform[] SpecialPower;

    void Awake()
    {
        // A second instance logs an error but still replaces Instance, so the last one to wake
        // wins.
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SpecialEffectsHelper!");
        }
        Instance = this;
    }
    /// <summary>
    /// SPECIALS
    /// </summary>
    public void SpecialPowerGenerate(Vector3 position)
    {
        // With int arguments, Random.Range excludes the upper bound, so each test is 0 or 1 at
        // even odds. A star appears with chance 1/2 + 1/4 + 1/8 = 7/8; otherwise a random
        // SpecialPower prefab spawns, unless Player1's spBool is set.
        if (Random.Range(0, 2) % 2 == 0)
            StarBlink(position);
        else
            if (Random.Range(0, 2) % 2 == 0)
                StarBlink(position);
            else
                if (Random.Range(0, 2) % 2 == 0)
                    StarBlink(position);
                else
                    if (!GameObject.Find("Player1").GetComponent<PlayerScript>().spBool)
                        EZ_PoolManager.Spawn(SpecialPower[Random.Range(0, SpecialPower.Length)], position, Quaternion.identity);
            

    }
    /// <summary>
    /// Player hit
    /// </summary>

    public void SmallBlast(Vector3 position)
    {
        EZ_PoolManager.Spawn(small, position, Quaternion.identity);
    }

    public void MidBlast(Vector3 position)
    {
        EZ_PoolManager.Spawn(mid, position, Quaternion.identity);
    }

    public void BigBlast(Vector3 position)
    {
        EZ_PoolManager.Spawn(big, position, Quaternion.identity);
    }

    public void StarBlink(Vector3 position)
    {
        EZ_PoolManager.Spawn(Star, position, Quaternion.identity);
    }

}
