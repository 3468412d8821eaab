/*
 * Flies the object in a circle around the world's vertical axis until its first collision, then
 * hands it to physics to tumble.
 */
using UnityEngine;

public class Airplane : MonoBehaviour
{
	public float height = 100f;
	public float radius = 10f;
	public float speed = 1f;

    void Update()
    {
        // The angle grows by speed degrees a second, so at 1 one orbit takes 360 seconds.
        Quaternion rot = Quaternion.Euler(0f, Time.time * speed, 0f);
        Vector3 pos = rot * Vector3.forward * radius + Vector3.up * height;
        transform.position = pos;
        transform.rotation = rot * Quaternion.Euler(-20f, 0f, 0f);
    }

    void OnCollisionEnter(Collision c)
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        if (rb.isKinematic)
        {
            rb.isKinematic = false;
            rb.AddTorque(Random.onUnitSphere, ForceMode.VelocityChange);
            // Disabling the script stops Update from overwriting the position that physics now
            // drives.
            enabled = false;
        }
    }
}
