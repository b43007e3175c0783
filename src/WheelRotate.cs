/*
 * Spins this object about Z each physics step at four times UIManager's pisteRotate RotateSpeed.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour
{
    private void FixedUpdate()
    {
        transform.Rotate(0, 0, UIManager.instance.pisteRotate.RotateSpeed * 4 * Time.deltaTime);
    }
}
