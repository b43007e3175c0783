/*
 * Spins the piste about Z at -RotateSpeed degrees per second. Awake starts the speed at zero.
 */
using UnityEngine;

public class PisteRotate : MonoBehaviour
{
    public float RotateSpeed;
    void Awake()
    {
        RotateSpeed = 0;
    }

    private void FixedUpdate()
    {
        transform.Rotate(0, 0, -RotateSpeed * Time.deltaTime);
    }
}
