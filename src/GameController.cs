/*
 * Runs lane-based player movement across five lane positions, indexed 0 to 4, starting in the
 * middle lane. Awake registers the singleton, passes the game-over panel to PlayerManager, spawns
 * the vehicle saved in PlayerPrefs and wires four UI buttons to step or dash handlers. Each
 * handler cancels any running slide, fires an animator trigger, starts a timed move of Player
 * toward the target lane and updates PlayerPosNumber at once. Because the index changes
 * immediately, the next press is computed from the destination lane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    //**************** Singleton *****************
    public static GameController instance;

    //****************Variables******************
    public int PlayerPosNumber;
    
    //****************Caching********************
    Animator anim;





    public GameObject Player;
    public Vector3[] PlayerPos;
    public Button ButtonRight;
    public Button ButtonLeft;
    public Button ButtonDashRight;
    public Button ButtonDashLeft;

    public GameObject[] Vehicle;
    private int VehicleNumber;
    private GameObject PlayerVehicle;
    public Transform StartPosition;

    public GameObject GameOverPanel;

    public AudioClip GameMusic;

    public float VehicleSpeed;

    [HideInInspector]
    public AudioSource audioSource;

    private void Awake()
    {
        instance = this;

        PlayerManager.GameOverPanel = GameOverPanel;

        audioSource = GetComponent<AudioSource>();
        audioSource.Stop();

        // The saved VehicleNumber is treated as 1-based: a stored 1 spawns Vehicle[0].
        PlayerVehicle = Instantiate(Vehicle[PlayerPrefs.GetInt("VehicleNumber") - 1], StartPosition.position, Quaternion.identity);

        // UIManager.instance must already be set when this Awake runs, because it is given the
        // spawned vehicle's PlayerManager here.
        UIManager.instance.playerManager = PlayerVehicle.GetComponent<PlayerManager>();

        anim = Player.GetComponent<Animator>();
        ButtonRight.onClick.AddListener(MoveRight);
        ButtonLeft.onClick.AddListener(MoveLeft);
        ButtonDashRight.onClick.AddListener(DashRight);
        ButtonDashLeft.onClick.AddListener(DashLeft);
    }

    private void Start()
    {
        // Lane 2 is the middle of the five positions used by the handlers below.
        PlayerPosNumber = 2;
        audioSource.PlayOneShot(GameMusic);
    }

    public void MoveLeft()
    {
        if (PlayerPosNumber > 0)
        {
            // Stopping the unfinished slide keeps two MoveOverSeconds loops from writing the
            // position at once; the new slide starts from wherever Player is now.
            StopAllCoroutines();
            anim.SetTrigger("Gauche");
            StartCoroutine(MoveOverSeconds(Player, PlayerPos[PlayerPosNumber-1], VehicleSpeed));
            PlayerPosNumber--;
            
        }

    }

    public void MoveRight()
    {
        if (PlayerPosNumber < 4)
        {
            StopAllCoroutines();
            anim.SetTrigger("Droite");
            StartCoroutine(MoveOverSeconds(Player, PlayerPos[PlayerPosNumber+1], VehicleSpeed));
            PlayerPosNumber++;
        }
    }

    public void DashLeft()
    {
        if(PlayerPosNumber != 0)
        {
            StopAllCoroutines();
            anim.SetTrigger("DashGauche");
            // VehicleSpeed is a duration, so dividing makes dashes quicker: with VehicleSpeed 0.3
            // a dash lasts 0.2 seconds.
            StartCoroutine(MoveOverSeconds(Player, PlayerPos[0], VehicleSpeed / 1.5f));
            PlayerPosNumber = 0;
        }
    }

    public void DashRight()
    {
        if(PlayerPosNumber != 4)
        {
            StopAllCoroutines();
            anim.SetTrigger("DashDroite");
            StartCoroutine(MoveOverSeconds(Player, PlayerPos[4], VehicleSpeed / 1.5f));
            PlayerPosNumber = 4;
        }
    }

    
    /// <summary>
    /// Moves linearly from the position at call time toward end, advancing by each frame's
    /// deltaTime.
    /// </summary>
    private IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;
        while (elapsedTime < seconds)
        {
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        // The loop stops before t reaches 1, so the last step snaps exactly onto end; with seconds
        // 0 the loop is skipped and this is the only step.
        objectToMove.transform.position = end;
    }


}
