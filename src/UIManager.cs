using UnityEngine;

/// <summary>
/// The race scene's manager: holds the track and the player's vehicle for the other scripts.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public GameObject Piste;
    public PisteRotate pisteRotate;

    /// <summary>
    /// Set by GameController when it creates the saved vehicle.
    /// </summary>
    [HideInInspector]
    public PlayerManager playerManager;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // PisteRotate.Awake zeroes the speed, so the race sets it once every script has woken.
        pisteRotate.RotateSpeed = 50;
    }
}
