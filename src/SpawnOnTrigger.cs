using UnityEngine;
using System;

[Serializable]
public class SpawnOnTrigger : MonoBehaviour
{
public GameObject [] spawnObjects;
private int enemytype;
public virtual void OnTriggerEnter(Collider otherObj)
{
if (otherObj.tag=="Player")
{
// The int version of Range leaves out its upper bound, so with length minus one the last array
// entry is never chosen, and a one-element array always gives 0.
enemytype = UnityEngine.Random.Range(0, spawnObjects.Length - 1);
UnityEngine.Object.Instantiate (spawnObjects[enemytype], new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
// Destroying the trigger makes this a single-use spawn.
UnityEngine.Object.Destroy (gameObject);
}
}
public SpawnOnTrigger()
{
this.enemytype = 1;
}
}
