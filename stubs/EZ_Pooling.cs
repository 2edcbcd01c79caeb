// Replacement for the EZ_Pooling package: one pool of inactive instances for each prefab. See README.md.
using System.Collections.Generic;
using UnityEngine;

namespace EZ_Pooling
{
    public static class EZ_PoolManager
    {
        static readonly Dictionary<Transform, Stack<Transform>> pools = new Dictionary<Transform, Stack<Transform>>();
        static readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

        /// <summary>A pooled instance of the prefab, or a new copy, named as the prefab, placed and active.</summary>
        public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
        {
            if (!pools.TryGetValue(prefab, out var pool)) pools[prefab] = pool = new Stack<Transform>();
            Transform instance = null;
            while (instance == null && pool.Count > 0) instance = pool.Pop();
            if (instance == null)
            {
                instance = Object.Instantiate(prefab);
                prefabOf[instance] = prefab;
            }
            instance.name = prefab.name;
            GameObject manager = GameObject.Find("PoolManager");
            if (manager != null) instance.SetParent(manager.transform);
            instance.position = position;
            instance.rotation = rotation;
            instance.gameObject.SetActive(true);
            return instance;
        }

        /// <summary>Deactivates the instance and gives it back to its pool; one no pool made is only deactivated.</summary>
        public static void Despawn(Transform instance)
        {
            if (!instance.gameObject.activeSelf) return;
            instance.gameObject.SetActive(false);
            if (prefabOf.TryGetValue(instance, out var prefab)) pools[prefab].Push(instance);
        }
    }
}
