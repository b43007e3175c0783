/*
 * Spins this object about Z each physics step at four times MenuScript's pisteRotate RotateSpeed.
 */
using UnityEngine;

public class MenuWheelRotate : MonoBehaviour
{
    private void FixedUpdate()
    {
        transform.Rotate(0, 0, MenuScript.instance.pisteRotate.RotateSpeed * 4 * Time.deltaTime);
    }
}
