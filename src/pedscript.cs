/*
 * Drives a wandering pedestrian. It idles, walks with random turns, or runs, and re-rolls its
 * choice on a countdown. enemyDamage serves as health: damage lowers it, and once it falls below 1
 * the pedestrian leaves cash and a corpse and raises GameInit.wanTimer. GameInit.spawnedPeds
 * counts live pedestrians; it goes up in Start and down on death or on despawn past 140 units from
 * the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public class pedscript : MonoBehaviour
{
    private GameObject player;

    public float speed = 6f;
    public float range = 10f;
    public float hitRange = 5f;
    public float enemyDamage = 10f;
    public GameObject HitSprkPrcl;
    public GameObject BloodPrtcl;
    public GameObject cashPref;
    public GameObject DeadMan;
    int action;
    private float actime = 10f;
    private int rotation = 0;
    private int rotDir;
    private float atkdelay = 0f;
    public Animation animationTarget;
    // Use this for initialization
    public virtual void Start()
    {
        // Integer Random.Range excludes its upper bound, so this picks 0 (idle) or 1 (walk).
        // Running only happens through pedalert.
        action = UnityEngine.Random.Range(0, 2);
        player = Camera.main.gameObject;
        rotation = UnityEngine.Random.Range(0, 350);
        this.transform.Rotate(0, rotation, 0);
        GameInit.spawnedPeds++;
        animationTarget["walk001"].speed = 0.7f;
        animationTarget["run001"].speed = 1.6f;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if ((enemyDamage < 1))
        {
            UnityEngine.Object.Instantiate(this.cashPref, new Vector3(this.transform.position.x, (this.transform.position.y + 0.2f), this.transform.position.z), Quaternion.identity);
            UnityEngine.Object.Instantiate(this.DeadMan, this.transform.position, this.transform.rotation);
            GameInit.spawnedPeds--;
            // A wanTimer below 15 jumps to 100; otherwise 15 is added, so 40 becomes 55.
            if ((GameInit.wanTimer < 15))
            {
                GameInit.wanTimer = 100;
            }
            else
            {
                GameInit.wanTimer += 15;
            }
            UnityEngine.Object.Destroy(this.gameObject);
            return;
        }

        // actime drops two units per second, so the starting value of 10 gives about 4.5 seconds
        // before the first re-roll.
        actime = (actime - (Time.deltaTime * 2));
        	float distx;
        distx = Vector3.Distance(player.transform.position, this.transform.position);
        if ((distx > 140))
        {
            GameInit.spawnedPeds--;
            UnityEngine.Object.Destroy(this.gameObject);
        }
        if ((actime < 1))
        {
            // The new actime is 7 to 16, rotDir is 0 to 2, and rotDir 0 means walking straight.
            actime = (2 + UnityEngine.Random.Range(5, 15));
            action = UnityEngine.Random.Range(0, 2);
            rotDir = UnityEngine.Random.Range(0, 3);
        }
        //action 0 idle , action 1 walking, action 2 running
        if ((action == 0))
        {
            //idle animation
            animationTarget.Play("idle001");
        }
        // This check comes after the idle Play, so an alerted idle pedestrian switches to run001
        // in the same frame.
        if ((CamSrc.pedalert > 0) && (action < 2))
        {
            action = 2;
        }
        if ((action == 1))
        {
            // Turning at 32 degrees per second happens only while actime is above 5, during the
            // early part of each walk.
            if ((actime > 5))
            {
                switch (rotDir)
                {
                    case 1:
                        this.transform.Rotate(0, (-Time.deltaTime * 32), 0);
                        break;
                    case 2:
                        this.transform.Rotate(0, (Time.deltaTime * 32), 0);
                        break;
                }
            }
            animationTarget.Play("walk001");
            this.transform.Translate(Vector3.forward * Time.deltaTime * 4);
        }
        if ((action == 2))
        {
            animationTarget.Play("run001");
            // Runs at 8 units per second along local forward, twice the walking rate.
            this.transform.Translate(Vector3.forward * Time.deltaTime * 8);
        }
    }

    public virtual void OnDamage(int damage)
    {
        // Death is handled on the next Update once enemyDamage drops below 1.
        enemyDamage -= damage;
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        // Contact with the Player while CamSrc.PlinCar is true takes away 99, so 10 becomes -89
        // and the pedestrian dies.
        if (((other.gameObject.tag == "Player") && (CamSrc.PlinCar)))
        {
            UnityEngine.Object.Instantiate(this.BloodPrtcl, this.transform.position, Quaternion.identity);
            UnityEngine.Object.Instantiate(this.BloodPrtcl, this.transform.position, Quaternion.identity);
            enemyDamage -= 99;
        }
    }

    public virtual void OnTriggerEnter(Collider otherObj)
    {
        int selgun;
	

	
        if (otherObj.tag == "Attack")
        {

            UnityEngine.Object.Instantiate(this.BloodPrtcl, this.transform.position, Quaternion.identity);
            selgun = GameInit.selgun;
            // Only selgun 0 plays the sound and takes away 2. Any other weapon only spawns blood.
            if ((selgun == 0))
            {
                this.GetComponent<AudioSource>().Play();
                enemyDamage -= 2;
            }

        }
        if ((otherObj.tag == "ExplosionTag"))
        {
            // Setting -1 lands below the death threshold of 1.
            enemyDamage = -1;
        }
    }


    public virtual void Main()
    {
    }
}
