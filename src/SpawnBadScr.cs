/*
 * Spawns an enemy group at this spot when the player enters the trigger, if the main camera is
 * more than 50 units away and GameInit.spawnedEnemies is below 4. The group size comes from
 * enemytype, rolled at start and after each spawn: type 1 makes three enemies, type 2 four and
 * type 3 five. After a spawn the trigger is shut off, and SpawnDelay opens it again 40 s later.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SpawnBadScr : MonoBehaviour
{
private GameObject player;
/// <summary>
/// Holds 1, 2 or 3 once Start has run; the constructor's 1 is replaced there.
/// </summary>
private int enemytype;
public  GameObject spawnobject;
public  GameObject spawnobject2;
public  GameObject spawnobject3;
private bool enableSpawn;
public SpawnBadScr()
{
this.enemytype = 1;
this.enableSpawn = true;
}
public virtual void Start()
{
this.player = Camera.main.gameObject;
// The int form of Range leaves out its upper bound, so this yields 1, 2 or 3.
this.enemytype = UnityEngine.Random.Range(1, 4);
}
public virtual void OnTriggerEnter(Collider otherObj)
{
if ((otherObj.tag=="Player") & (GameInit.spawnedEnemies < 4) & (this.enableSpawn))
{
// The distance is measured from the main camera, not from the collider that entered.
float distance = Vector3.Distance(this.player.transform.position, base.transform.position);
if (!(distance <= 50.0))
{
// The collider and enableSpawn are both turned off so no second group appears during the 40 s
// wait.
base.GetComponent<Collider>().enabled = false;
this.enableSpawn = false;
StartCoroutine(this.SpawnDelay());
int type = this.enemytype;
if (type == 1)
{
UnityEngine.Object.Instantiate(this.spawnobject, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), base.transform.rotation);
// Every type starts with spawnobject at the centre, spawnobject2 at +4 x, +2 z and spawnobject3 at
// -4 x, -2 z, all with this object's rotation.
UnityEngine.Object.Instantiate(this.spawnobject2, new Vector3(base.transform.position.x + 4f, base.transform.position.y, base.transform.position.z + 2f), base.transform.rotation);
UnityEngine.Object.Instantiate(this.spawnobject3, new Vector3(base.transform.position.x - 4f, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
this.randomize();
return;
}
if (type != 2)
{
if (type != 3)
{
return;
}
UnityEngine.Object.Instantiate(this.spawnobject, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), base.transform.rotation);
UnityEngine.Object.Instantiate(this.spawnobject2, new Vector3(base.transform.position.x + 4f, base.transform.position.y, base.transform.position.z + 2f), base.transform.rotation);
UnityEngine.Object.Instantiate(this.spawnobject3, new Vector3(base.transform.position.x - 4f, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
// Type 3 adds spawnobject3 at +4 x, -2 z and spawnobject2 at +1 x, +5 z.
UnityEngine.Object.Instantiate(this.spawnobject3, new Vector3(base.transform.position.x + 4f, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
UnityEngine.Object.Instantiate(this.spawnobject2, new Vector3(base.transform.position.x + 1f, base.transform.position.y, base.transform.position.z + 5f), base.transform.rotation);
this.randomize();
return;
}
else
{
UnityEngine.Object.Instantiate(this.spawnobject, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), base.transform.rotation);
UnityEngine.Object.Instantiate(this.spawnobject2, new Vector3(base.transform.position.x + 4f, base.transform.position.y, base.transform.position.z + 2f), base.transform.rotation);
UnityEngine.Object.Instantiate(this.spawnobject3, new Vector3(base.transform.position.x - 4f, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
// Type 2 adds only the extra spawnobject3 at +4 x, -2 z.
UnityEngine.Object.Instantiate(this.spawnobject3, new Vector3(base.transform.position.x + 4f, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
this.randomize();
}
}
}
}
public virtual IEnumerator SpawnDelay()
{
yield return new WaitForSeconds(40f);
this.enableSpawn = true;
base.GetComponent<Collider>().enabled = true;
}
public virtual void randomize()
{
this.enemytype = UnityEngine.Random.Range(1, 4);
}
}
