using UnityEngine;
using System.Collections;

[System.Serializable]
public class explosionScr : MonoBehaviour
{
    public float radius = 5f;
    public float power = 100f;

    public virtual IEnumerator Start()
    {
        // The force is applied once, 0.01 s after spawn, to every rigidbody inside radius.
        yield return new WaitForSeconds(0.01f);
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        int _last1 = colliders.Length, _i1 = 0;
        for (;(_i1 < _last1); _i1 += 1)
        {
            if (!colliders[_i1]) {
                continue;
            }
            if (colliders[_i1].GetComponent<Rigidbody>())
            {
                // Impulse applies the whole force at once; an upwards modifier of 3 throws bodies
                // upward as well as outward.
                colliders[_i1].GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f, ForceMode.Impulse);
            }
        }
        StartCoroutine(Reposition());
    }

    public virtual IEnumerator Reposition()
    {
        // After 1 s the object is lifted 25 units rather than destroyed.
        yield return new WaitForSeconds(1);
        float y = transform.position.y + 25;
        Vector3 temp = transform.position;
        temp.y = y;
        transform.position = temp;
    }

    public virtual void Main()
    {
    }
}
