/*
 * Spawns pedestrians around this spot while the main camera is within 150 units. LateUpdate starts
 * ReSpawn repeating every 0.2 s; each call makes one object from spawnObjects and rolls a new
 * index, until GameInit.spawnedPeds reaches 5, when the repeat is cancelled and spawning switched
 * off.
 */
using UnityEngine;
using System;

[Serializable]
public class SpotSpwnScr : MonoBehaviour
{
private GameObject camMain;
private int enemytype;
public  GameObject [] spawnObjects;
public  bool spawnHorizontal;
private bool enableSpawn;
private float spawnTimer;
private float distance;
public SpotSpwnScr()
{
this.enemytype = 1;
this.enableSpawn = true;
}
public virtual void Start()
{
this.camMain = Camera.main.gameObject;
// spawnObjects must hold at least one entry for the index lookup in ReSpawn.
this.enemytype = UnityEngine.Random.Range(0, spawnObjects.Length);
}
public virtual void LateUpdate()
{
this.distance = Vector3.Distance(this.camMain.transform.position, base.transform.position);
if (!(this.distance >= 150.0) && GameInit.spawnedPeds < 4 && this.enableSpawn)
{
base.InvokeRepeating("ReSpawn", 0.1f, 0.2f);
}
// spawnTimer starts at 0, so the first stop is lifted on the next frame; after that it falls 5 per
// second from 50, giving 10 s pauses.
if (!this.enableSpawn)
{
if (!(this.spawnTimer <= 0.0))
{
this.spawnTimer -= 5f * Time.deltaTime;
return;
}
this.enableSpawn = true;
this.spawnTimer = 50f;
}
}
public virtual void ReSpawn()
{
if ((GameInit.spawnedPeds < 5) & enableSpawn) {
if (spawnHorizontal)
UnityEngine.Object.Instantiate (spawnObjects [enemytype], new Vector3 (transform.position.x + UnityEngine.Random.Range (-10.5f, 20.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range (-3.5f, 6.5f)), Quaternion.identity);
else
UnityEngine.Object.Instantiate (spawnObjects [enemytype], new Vector3 (transform.position.x + UnityEngine.Random.Range (-3.5f, 6.5f), transform.position.y, transform.position.z + enemytype * 4 + UnityEngine.Random.Range (-10.5f, 20.5f)), Quaternion.identity);
randomize ();
} else {
CancelInvoke ();
enableSpawn = false;
}
}
public virtual void SpawnDelay()
{
}
public virtual void randomize()
{
this.enemytype = UnityEngine.Random.Range(0, spawnObjects.Length);
}
}
