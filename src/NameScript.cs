/*
 * Stores the typed player name in PlayerPrefs under the PlayerName key, then hides the name panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NameScript : MonoBehaviour
{
    public GameObject PlayerNamePanel;
    public InputField PlayerNameInputField;
    string PlayerName;
    


    public void SavePlayerName()
    {
        PlayerName = PlayerNameInputField.text;
        PlayerPrefs.SetString("PlayerName", PlayerName);
        // Reads the value back from PlayerPrefs to log what was stored.
        Debug.Log(PlayerPrefs.GetString("PlayerName"));
        PlayerNamePanel.SetActive(false);
    }

}
