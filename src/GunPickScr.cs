/*
 * Handles a spinning weapon pickup that lasts 20 seconds. When the player touches its trigger
 * while not mounted, it marks the gun for GunID as owned in SaveLoadScript and adds a random
 * amount of ammo. It then clamps every ammo counter, plays its sound and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class GunPickScr : MonoBehaviour
{
    public int GunID = 1;
    private int giveAmmo = 10;

    public virtual void Start()
    {
        // The integer Random.Range excludes the maximum, so a pickup gives 11 to 54 rounds.
        giveAmmo = UnityEngine.Random.Range(11, 55);
        Destroy(gameObject, 20f);
    }

    public virtual void LateUpdate()
    {
        transform.Rotate(0f, 100*Time.deltaTime, 0f);
    }

    public virtual void OnTriggerEnter(Collider otherObj)
    {
        if (otherObj.tag == "Player" && !CamSrc.PlinCar)
        {
            var id = GunID;
            // GunID 1 to 6 maps to guns a to f; any other ID only plays the sound and removes the
            // pickup.
            if (id == 1f)
            {
                SaveLoadScript.guna = 1;
                // Ammo is added only while under the cap, and the clamps below pull any overshoot
                // back, so 990 plus 30 ends at 999.
                if (SaveLoadScript.gunammoa < 999)
                {
                    SaveLoadScript.gunammoa += giveAmmo;
                }
            }
            if (id == 2f)
            {
                SaveLoadScript.gunb = 1;
                if (SaveLoadScript.gunammob < 999)
                {
                    SaveLoadScript.gunammob += giveAmmo;
                }
            }
            if (id == 3f)
            {
                SaveLoadScript.gunc = 1;
                if (SaveLoadScript.gunammoc < 999)
                {
                    SaveLoadScript.gunammoc += giveAmmo;
                }
            }
            if (id == 4f)
            {
                SaveLoadScript.gund = 1;
                // Gun d is capped at 9 rather than 999, so any pickup of it fills it straight to
                // 9.
                if (SaveLoadScript.gunammod < 9)
                {
                    SaveLoadScript.gunammod += giveAmmo;
                }
            }
            if (id == 5f)
            {
                SaveLoadScript.gune = 1;
                if (SaveLoadScript.gunammoe < 999)
                {
                    SaveLoadScript.gunammoe += giveAmmo;
                }
            }
            if (id == 6f)
            {
                SaveLoadScript.gunf = 1;
                if (SaveLoadScript.gunammof < 999)
                {
                    SaveLoadScript.gunammof += giveAmmo;
                }
            }
            // All six counters are clamped on every pickup, not only the one just picked.
            if (SaveLoadScript.gunammoa > 999)
            {
                SaveLoadScript.gunammoa = 999;
            }
            if (SaveLoadScript.gunammob > 999)
            {
                SaveLoadScript.gunammob = 999;
            }
            if (SaveLoadScript.gunammoc > 999)
            {
                SaveLoadScript.gunammoc = 999;
            }
            if (SaveLoadScript.gunammod > 9)
            {
                SaveLoadScript.gunammod = 9;
            }
            if (SaveLoadScript.gunammoe > 999)
            {
                SaveLoadScript.gunammoe = 999;
            }
            if (SaveLoadScript.gunammof > 999)
            {
                SaveLoadScript.gunammof = 999;
            }
            GetComponent<AudioSource>().Play();
            // The object drops 999 units out of play while its AudioSource finishes, and is
            // destroyed 2 seconds later.
            Vector3 position = transform.position;
            position.y = transform.position.y - 999f;
            transform.position = position;
            Destroy(gameObject, 2f);
        }
    }

    public virtual void Main()
    {
    }
}
