/*
 * Each physics step, moves this object a smoothSpeed fraction of the way toward the static target
 * plus offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    public static Transform target;
    public float smoothSpeed;
    public Vector3 offset;

    private void FixedUpdate()
    {
        Vector3 desired = target.position + offset;
        transform.position = Vector3.Lerp(transform.position, desired, smoothSpeed);
    }

}
