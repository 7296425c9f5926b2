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
// The int version of Range leaves out its upper bound, so every array entry can be chosen.
enemytype = UnityEngine.Random.Range(0, spawnObjects.Length);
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
