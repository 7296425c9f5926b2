/*
 * When spawned, gives an outward impulse to every rigidbody within the radius, then moves itself
 * 25 units up one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class explosionScr : MonoBehaviour
{
    public float radius = 5f;
    public float power = 100f;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.01f);
        Vector3 explosionPos = transform.position;
        // The same radius sets both the overlap search and the force falloff.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (!colliders[i]) {
                continue;
            }
            if (colliders[i].GetComponent<Rigidbody>())
            {
                // An upwards modifier of 3 applies the force as if from 3 units below the centre,
                // which adds lift.
                colliders[i].GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f, ForceMode.Impulse);
            }
        }
        StartCoroutine(Reposition());
    }

    public virtual IEnumerator Reposition()
    {
        yield return new WaitForSeconds(1);
        Vector3 position = transform.position;
        // Raises the object instead of destroying it.
        position.y = transform.position.y + 25;
        transform.position = position;
    }

    public virtual void Main()
    {
    }
}
