// Stand-in for PoolManager (PathologicalGames_FH): a small working replacement written for this project.
// A SpawnPool keeps the instances it made; Despawn hides one and Spawn hands it out again.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames_FH
{
    public static class PoolManager
    {
        // every SpawnPool registers itself here under its poolName on Awake
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public List<Transform> prefabs = new List<Transform>();   // set like a scene would; Spawn finds them by name

        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();   // every instance made
        readonly List<Transform> spawned = new List<Transform>();
        readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(poolName, out registered) && registered == this) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(string prefabName)
        {
            Transform inst = null;
            List<Transform> free;
            if (despawned.TryGetValue(prefabName, out free))
            {
                while (inst == null && free.Count > 0)   // an instance destroyed meanwhile compares equal to null
                {
                    inst = free[free.Count - 1];
                    free.RemoveAt(free.Count - 1);
                }
            }
            if (inst == null)
            {
                Transform prefab = prefabs.Find(p => p != null && p.name == prefabName);
                if (prefab == null)
                {
                    Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
                    return null;
                }
                inst = Instantiate(prefab) as Transform;
                inst.SetParent(transform);
                prefabOf[inst] = prefabName;
            }
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform inst)
        {
            // An instance this pool did not hand out is skipped silently here; the real SpawnPool
            // logs an error for it.
            if (!spawned.Remove(inst) || inst == null) return;   // not out of this pool (or already back), or destroyed meanwhile
            inst.gameObject.SetActive(false);
            List<Transform> free;
            if (!despawned.TryGetValue(prefabOf[inst], out free)) despawned[prefabOf[inst]] = free = new List<Transform>();
            free.Add(inst);
        }

        public void Despawn(Transform inst, float seconds)
        {
            StartCoroutine(DespawnAfter(inst, seconds));
        }

        IEnumerator DespawnAfter(Transform inst, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(inst);
        }

        public void DespawnAll()
        {
            foreach (Transform inst in spawned.ToArray()) Despawn(inst);
        }
    }
}
