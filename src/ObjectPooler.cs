using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of reusable instances of one prefab, created inactive. GetPooledObject returns the first
/// inactive instance, or makes a new one when none is free. The returned object stays inactive, so
/// the caller must activate it, or the next call hands out the same instance again. current points
/// at the pooler whose Awake ran last.
/// </summary>
public class ObjectPooler : MonoBehaviour {
	public enum PoolType {
		No_Effect,
		Explosion_Small,
		Explosion_Medium
	}

	public PoolType type;

	public static ObjectPooler current;
	public GameObject pooledObject;
	public List<GameObject> pooledObjects;

	bool willGrow = true;

	void Awake () {
		current = this;
	}

	public void InitializePool (GameObject poolObj, int poolSize) {
		pooledObject = poolObj;
		// Replaces the list, so instances from an earlier call are no longer tracked by this
		// pooler.
		pooledObjects = new List<GameObject> ();
		for (int i = 0; i < poolSize; i++) {
			GameObject obj = (GameObject)Instantiate (pooledObject);
			obj.SetActive (false);
			pooledObjects.Add (obj);
		}
	}

	public GameObject GetPooledObject () {
		for (int i = 0; i < pooledObjects.Count; i++) {
			if (!pooledObjects [i].activeInHierarchy) {
				return pooledObjects [i];
			}
		}
		// The pool grows by one and keeps the new object, so it is reused later.
		if (willGrow) {
			GameObject obj = (GameObject)Instantiate (pooledObject);
			obj.SetActive (false);
			pooledObjects.Add (obj);
			return obj;
		}
		return null;
	}

	public string GetPooledObjectName () {
		return pooledObject.name;
	}
}
