/*
 * Spins the object 2 degrees around Y each frame, tied to frame rate.
 */
using UnityEngine;

public class CoinSpinning : MonoBehaviour
{

    private void Update()
    {
        transform.Rotate(0, 2, 0);
    }

}
