/*
 * Drives a melee enemy that walks toward the tagged player inside range and turns to face it. Once
 * inside hitRange it picks idle, attack or guard at random and holds each choice for a while. It
 * loses hit points when objects tagged Attack collide with it. Start sets the clip wrap modes
 * through Main, caches the player, spawns entry effects and adds to GameInit.spawnedEnemies, and
 * Update subtracts that count again when the enemy dies. The action field is shared: Update picks
 * it, and OnCollisionEnter reads it to choose between damage and a guard spark and sets it to 4
 * for a stagger.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FollowPlayerScript : MonoBehaviour
{
    private GameObject player;
    public float speed = 6f;
    public float range = 10f;
    public float hitRange = 5f;
    /// <summary>
    /// Acts as remaining hit points: each damaging hit takes 4, and Update kills the enemy below 1,
    /// so from 10 the third hit (10, 6, 2, -2) is fatal.
    /// </summary>
    public float enemyDamage = 10f;
    public float rotationSpeed = 5f;
    public GameObject StartPrtcl;
    public GameObject HitSprkPrcl;
    public GameObject BloodPrtcl;
    public GameObject BadHit;
    public GameObject HitPrtcl;
    public GameObject SwrdPrtcl;
    public GameObject DeadNinja;
    /// <summary>
    /// 0 idle, 1 attack, 2 and 3 guard, 4 staggered after a hit; Update only ever assigns 0 to 3.
    /// </summary>
    private int action;
    private float actime = 10f;
    private float atkdelay;
    public Animation animationTarget;

    public virtual void Start()
    {
        // Main runs first so the wrap modes are set before any clip is played.
        Main();
        player = GameObject.FindGameObjectWithTag("Player");
        Instantiate (StartPrtcl, transform.position, transform.rotation);
        Instantiate (HitSprkPrcl, transform.position, transform.rotation);
        GameInit.spawnedEnemies++;
    }

    public virtual void Update()
    {
        if (enemyDamage < 1) {
            Instantiate(DeadNinja, transform.position, transform.rotation);
            GameInit.spawnedEnemies--;
            Destroy(gameObject);
        }
        // Both timers run at twice the frame time, so one unit of actime or atkdelay lasts half a
        // second.
        actime -= Time.deltaTime * 2;
        atkdelay -= Time.deltaTime * 2;
            var distance = Vector3.Distance(player.transform.position, transform.position);
        if (distance <= range)
        {
            if (distance < hitRange)
            {
                var direction = player.transform.position - transform.position;
                direction.Normalize();
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                // Only the yaw is kept, so the enemy never tilts toward a player above or below
                // it.
                transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
                if (actime < 1) {
                    // Random.Range with ints excludes the maximum, so actime becomes 4 or 5 and
                    // the next pick comes after 1.5 or 2 seconds; the new action is one of 0 to 3.
                    actime = 2 + UnityEngine.Random.Range(2,4);
                    action = UnityEngine.Random.Range(0,4);
                }
                if (action == 0) animationTarget.Play("idle001");
                if (action == 1 & atkdelay < 0) {
                    animationTarget.Play("atk1001");
                    Instantiate (BadHit, transform.position, transform.rotation);
                    Instantiate(HitPrtcl, transform.position, transform.rotation);
                    // atkdelay of 2 allows at most one strike, with its hit effects, per second
                    // while action stays 1.
                    atkdelay = 2;
                }
                if (action == 2 & !animationTarget.IsPlaying("guard001")) animationTarget.Play("guard001");
                if (action == 3 & !animationTarget.IsPlaying("guard001")) animationTarget.Play("guard001");
            }
            else
            {
                var direction = player.transform.position - transform.position;
                direction.Normalize();
                direction.y = 0f;
                var translation = speed * Time.deltaTime;
                // Outside hitRange but inside range the enemy moves speed units per second along
                // the flattened direction to the player; beyond range Update does nothing and the
                // enemy stands still.
                transform.position = transform.position + (direction * translation);
                direction.y = 0f;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
                if (distance > hitRange) animationTarget.Play("run001");
            }
            // Once a guard passes its halfway point the clip is held there and action drops to 0,
            // so idle plays on the next frame if the player is still in hitRange.
            if (animationTarget.IsPlaying("guard001") && animationTarget["guard001"].normalizedTime > 0.5f) {
                animationTarget["guard001"].normalizedTime = 0.5f;
                action = 0;
            }
        }
    }
    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Attack") {
            // Actions 0 and 1 take damage; 2 and 3 (guard) and 4 (already staggered) only spark, so a
            // hit cannot chain during the stagger.
            if (action < 2) {
                action = 4;
                // actime of 2 ends the stagger after half a second, when Update picks a new
                // action.
                actime = 2;
                animationTarget.Play("hit001");
                Instantiate(BloodPrtcl, transform.position, Quaternion.identity);
                Instantiate(HitSprkPrcl, transform.position, Quaternion.identity);
                enemyDamage -= 4f;
            } else Instantiate(SwrdPrtcl, transform.position, transform.rotation);
        }
        // Enemies colliding with each other have their colliders set to ignore one another from
        // then on.
        if (other.gameObject.tag == "Enemy") Physics.IgnoreCollision(other.collider, GetComponent<Collider>());
    }

    public virtual void Main()
    {
        animationTarget["guard001"].wrapMode = WrapMode.Once;
        animationTarget["atk1001"].wrapMode = WrapMode.Once;
        animationTarget["hit001"].wrapMode = WrapMode.Once;
    }
}
