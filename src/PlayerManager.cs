using UnityEngine;

/// <summary>
/// On every vehicle prefab. The created vehicle rides on GameController's Player, is followed by
/// the camera, crashes into obstacles and collects coins.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static GameObject GameOverPanel;

    private void Awake()
    {
        CameraFollow.target = transform;
        // Parented to the Player so the lane moves carry the vehicle.
        transform.parent = GameController.instance.Player.transform;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Obstacle")
        {
            GameOverPanel.SetActive(true);
            UIManager.instance.pisteRotate.RotateSpeed = 0;
        }
        else if (other.tag == "Coin" || other.tag == "SuperCoin")
        {
            // A coin is worth 1 and a super coin 5, added to the bank that the menu's shop spends.
            int worth = other.tag == "SuperCoin" ? 5 : 1;
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + worth);
            other.gameObject.SetActive(false);
        }
    }
}
