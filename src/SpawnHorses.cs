/*
 * Spawns spawnobject here when the player enters the trigger while the main camera is over 50
 * units away and GameInit.spawnedHorses is below 5, then shuts the trigger for 30 s.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SpawnHorses : MonoBehaviour
{
private GameObject player;
public  GameObject spawnobject;
private bool enableSpawn;
private int collidersStart;
public SpawnHorses()
{
this.enableSpawn = true;
}
public virtual void Start()
{
this.player = Camera.main.gameObject;
Collider[] array = Physics.OverlapSphere(base.transform.position, 0.6f);
// The count of colliders around the spot at start is the baseline for later checks.
this.collidersStart = array.Length;
}
public virtual void OnTriggerEnter(Collider otherObj)
{
if ((otherObj.tag=="Player") & (GameInit.spawnedHorses < 5) & (this.enableSpawn))
{
float distance = Vector3.Distance(this.player.transform.position, base.transform.position);
if (!(distance <= 50.0))
{
Collider[] array = Physics.OverlapSphere(base.transform.position, 1.6f);
// A spawn happens only when the 1.6 sphere finds as many colliders as the 0.6 sphere did at start;
// with any extra collider there nothing spawns, yet the cooldown still starts.
if (array.Length == this.collidersStart)
UnityEngine.Object.Instantiate(this.spawnobject, base.transform.position, base.transform.rotation);
base.GetComponent<Collider>().enabled = false;
this.enableSpawn = false;
StartCoroutine(this.SpawnDelay());
}
}
}
public virtual IEnumerator SpawnDelay()
{
yield return new WaitForSeconds(30f);
this.enableSpawn = true;
base.GetComponent<Collider>().enabled = true;
}
}
