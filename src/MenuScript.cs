/*
 * Runs the main menu. It fades in from a black screen, lets the player buy and select vehicles in
 * a 24-button shop, opens and closes the info and leaderboard panels, and fades out before loading
 * the game scene. All saved state lives in PlayerPrefs: "Coins" holds the balance, each "VehicleN"
 * key (N from 2 to 24) is 1 once that vehicle is bought, and "VehicleNumber" is the 1-based
 * choice. Awake and every ChooseVehicle method turn that choice into an index into AllVehicles.
 * Awake must run before any button handler, because it caches the animator and audio source and
 * sets the CurrentVehicle that each selection hides before showing the new model.
 * VehiclePanelSwitchOn repaints the buttons from the saved flags, while each ChooseVehicle method
 * either spends coins to unlock its vehicle or just selects it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity component that needs an AudioSource on the same GameObject, because Awake fetches one with
/// GetComponent and every handler plays its clips through it. Every public reference must be filled
/// in the inspector, since the code uses them without null checks.
/// </summary>
public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Static handle to the last MenuScript whose Awake ran. It is assigned in Awake and nothing in
    /// this class clears it.
    /// </summary>
    public static MenuScript instance;

    /// <summary>
    /// Hidden by LoadMenu half a second after Start, which ends the fade-in.
    /// </summary>
    public GameObject BlackScreenIn;
    /// <summary>
    /// Activated by GoGameScene at the start of its half-second wait, so it is on screen until the
    /// game scene replaces the menu.
    /// </summary>
    public GameObject BlackScreenOut;

    public GameObject VehiclePanel;
    public GameObject InfoPanel;
    public GameObject LeaderboardPanel;
    /// <summary>
    /// Guards VehiclePanelSwitchOn against running again while the panel is already open. Apart
    /// from Awake, only VehiclePanelSwitchOff sets it back to false.
    /// </summary>
    bool VehiclePanelOn;
    /// <summary>
    /// Shows the balance as "Bank : N Coins". This class refreshes it when the vehicle panel opens
    /// and after each purchase, and at no other time.
    /// </summary>
    public Text BankUI;
    /// <summary>
    /// Parallel to VehicleButton: entry i of VehicleSprite is the art for owned vehicle i+1, and
    /// entry i of VehicleLocked is its locked art. Index 0 of either array is never read here,
    /// because vehicle 1 is never painted.
    /// </summary>
    public Sprite[] VehicleSprite;
    public Sprite[] VehicleLocked;
    /// <summary>
    /// One-shot clips. UnlockingVehicle plays on a purchase, NotEnoughCoins when a locked vehicle
    /// costs more than the balance, and CasualButton on every other press.
    /// </summary>
    public AudioClip UnlockingVehicle, NotEnoughCoins, CasualButton;
    /// <summary>
    /// Needs 24 buttons in vehicle order. Button i belongs to vehicle i+1, whose flag key is
    /// "Vehicle" + (i+1): for example, button 4 goes with "Vehicle5" and AllVehicles[4].
    /// </summary>
    public Button[] VehicleButton;
    /// <summary>
    /// Moved onto a button by copying that button's world position. Opening the panel does not move
    /// it, so it keeps its scene position until the player picks a vehicle.
    /// </summary>
    public Image SelectionCursor;
    /// <summary>
    /// After every selection, MenuVehicle and CurrentVehicle point at the same active model.
    /// CurrentVehicle is the one the next selection deactivates before the new model is switched
    /// on.
    /// </summary>
    public GameObject MenuVehicle;
    GameObject CurrentVehicle;
    /// <summary>
    /// Preview models, where AllVehicles[k] goes with VehicleNumber k+1. Awake activates one of
    /// them, and each selection swaps which one is active.
    /// </summary>
    public GameObject[] AllVehicles;

    public Transform VehiclePos;

    string Playername;
    public GameObject PlayerNamePanel;
    /// <summary>
    /// Its RotateSpeed is set to -100 in Awake and to 0 just before the game scene loads. Nothing
    /// else in this class changes it.
    /// </summary>
    public PisteRotate pisteRotate;

    Animator vehiclePanelAnim;
    AudioSource audioSource;

    /// <summary>
    /// Prepares everything the handlers rely on: the cached animator and audio source, the
    /// closed-panel flag, the name prompt and the starting preview model.
    /// </summary>
    private void Awake()
    {
        instance = this;
        vehiclePanelAnim = VehiclePanel.GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        pisteRotate.RotateSpeed = -100;
        VehiclePanelOn = false;

        // PlayerPrefs.GetString returns an empty string for a missing key, so the name panel opens
        // both on a first launch and when the saved name is empty. Any non-empty saved name hides
        // the panel.
        if (PlayerPrefs.GetString("PlayerName") == string.Empty)
        {
            PlayerNamePanel.SetActive(true);
        }
        else
        {
            PlayerNamePanel.SetActive(false);
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, and 0 would make the line below read
        // AllVehicles[-1]. A first launch therefore saves vehicle 1 as the default choice.
        if (PlayerPrefs.GetInt("VehicleNumber") == 0)
        {
            PlayerPrefs.SetInt("VehicleNumber", 1);
        }

        // VehicleNumber is 1-based, so a saved 5 activates AllVehicles[4]. The value is not
        // range-checked, so it must stay between 1 and AllVehicles.Length.
        MenuVehicle = AllVehicles[PlayerPrefs.GetInt("VehicleNumber") - 1];
        // Only this model is switched on here. Any other model the scene leaves active stays
        // visible until a selection hides CurrentVehicle, which at first is this same model.
        MenuVehicle.SetActive(true);

        // Seeds CurrentVehicle so the first ChooseVehicle call has a model to deactivate. Without
        // this, that call's SetActive(false) would throw a NullReferenceException.
        CurrentVehicle = MenuVehicle;
    }

    /// <summary>
    /// Only starts the fade-in coroutine.
    /// </summary>
    void Start ()
    {
        StartCoroutine(LoadMenu());
    }

    IEnumerator LoadMenu()
    {
        // WaitForSeconds counts scaled time, so if Time.timeScale were 0 the black screen would
        // never be hidden.
        yield return new WaitForSeconds(.5f);
        BlackScreenIn.SetActive(false);
    }

    /// <summary>
    /// Button handler for starting play. It plays the click and hands off to GoGameScene; each call
    /// starts a new coroutine, so two quick presses run the fade and the scene load twice.
    /// </summary>
    public void LoadGameScene()
    {
        audioSource.PlayOneShot(CasualButton);
        StartCoroutine(GoGameScene());
    }

    /// <summary>
    /// Opens the vehicle shop and repaints each button from the saved flags, so purchases from
    /// earlier sessions appear. For each vehicle from 2 to 24 it picks the owned or locked sprite.
    /// For each row-leading vehicle (5, 9, 13, 17, 21) it also enables the next three buttons when
    /// that vehicle is owned. It only ever sets interactable to true, never to false, so any button
    /// not enabled here keeps the state the scene gave it.
    /// </summary>
    public void VehiclePanelSwitchOn()
    {
        // Ignored while the panel is open, so repeated presses neither replay the click nor
        // restart the open animation.
        if(!VehiclePanelOn)
        {
            audioSource.PlayOneShot(CasualButton);
            VehiclePanel.SetActive(true);
            // Sets both animator bools as a pair, the mirror of VehiclePanelSwitchOff, so the
            // controller never sees both set to true after a switch.
            vehiclePanelAnim.SetBool("PanelOn", true);
            vehiclePanelAnim.SetBool("PanelOff", false);
            VehiclePanelOn = true;
            // A missing "Coins" key reads as 0, so the label shows "Bank : 0 Coins".
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            // Vehicle 1 has no flag and its button is not repainted, so the checks start with
            // "Vehicle2" for button 1. Button 3 is assigned here and again in the Vehicle3 and
            // Vehicle4 checks. The Vehicle4 check runs last, so its choice of sprite is the one
            // that stays.
            if(PlayerPrefs.GetInt("Vehicle2") == 1)
            {
                VehicleButton[1].image.sprite = VehicleSprite[1];
                VehicleButton[3].image.sprite = VehicleSprite[3];
            }
            else
            {
                VehicleButton[1].image.sprite = VehicleLocked[1];
            }
            if(PlayerPrefs.GetInt("Vehicle3") == 1)
            {
                VehicleButton[2].image.sprite = VehicleSprite[2];
                VehicleButton[3].image.sprite = VehicleSprite[3];
            }
            else
            {
                VehicleButton[2].image.sprite = VehicleLocked[2];
            }
            // Button 3's final sprite depends only on "Vehicle4", whatever the two checks above
            // assigned to it.
            if(PlayerPrefs.GetInt("Vehicle4") == 1)
            {
                VehicleButton[3].image.sprite = VehicleSprite[3];
            }
            else
            {
                VehicleButton[3].image.sprite = VehicleLocked[3];
            }
            // Owning "Vehicle5" paints button 4 and enables buttons 5 to 7. The same pattern
            // repeats for "Vehicle9", "Vehicle13", "Vehicle17" and "Vehicle21", each enabling the
            // three buttons after its own. A locked leader enables nothing, but the other buttons
            // of its row still get their owned or locked sprite.
            if (PlayerPrefs.GetInt("Vehicle5") == 1)
            {
                VehicleButton[4].image.sprite = VehicleSprite[4];
                VehicleButton[5].interactable = true;
                VehicleButton[6].interactable = true;
                VehicleButton[7].interactable = true;
            }
            else
            {
                VehicleButton[4].image.sprite = VehicleLocked[4];
            }
            if (PlayerPrefs.GetInt("Vehicle6") == 1)
            {
                VehicleButton[5].image.sprite = VehicleSprite[5];
            }
            else
            {
                VehicleButton[5].image.sprite = VehicleLocked[5];
            }
            if (PlayerPrefs.GetInt("Vehicle7") == 1)
            {
                VehicleButton[6].image.sprite = VehicleSprite[6];
            }
            else
            {
                VehicleButton[6].image.sprite = VehicleLocked[6];
            }
            if (PlayerPrefs.GetInt("Vehicle8") == 1)
            {
                VehicleButton[7].image.sprite = VehicleSprite[7];
            }
            else
            {
                VehicleButton[7].image.sprite = VehicleLocked[7];
            }
            // Row-leader check for vehicle 9: owning it enables buttons 9 to 11.
            if (PlayerPrefs.GetInt("Vehicle9") == 1)
            {
                VehicleButton[8].image.sprite = VehicleSprite[8];
                VehicleButton[9].interactable = true;
                VehicleButton[10].interactable = true;
                VehicleButton[11].interactable = true;
            }
            else
            {
                VehicleButton[8].image.sprite = VehicleLocked[8];
            }
            if (PlayerPrefs.GetInt("Vehicle10") == 1)
            {
                VehicleButton[9].image.sprite = VehicleSprite[9];
            }
            else
            {
                VehicleButton[9].image.sprite = VehicleLocked[9];
            }
            if (PlayerPrefs.GetInt("Vehicle11") == 1)
            {
                VehicleButton[10].image.sprite = VehicleSprite[10];
            }
            else
            {
                VehicleButton[10].image.sprite = VehicleLocked[10];
            }
            if (PlayerPrefs.GetInt("Vehicle12") == 1)
            {
                VehicleButton[11].image.sprite = VehicleSprite[11];
            }
            else
            {
                VehicleButton[11].image.sprite = VehicleLocked[11];
            }
            // Row-leader check for vehicle 13: owning it enables buttons 13 to 15.
            if (PlayerPrefs.GetInt("Vehicle13") == 1)
            {
                VehicleButton[12].image.sprite = VehicleSprite[12];
                VehicleButton[13].interactable = true;
                VehicleButton[14].interactable = true;
                VehicleButton[15].interactable = true;
            }
            else
            {
                VehicleButton[12].image.sprite = VehicleLocked[12];
            }
            if (PlayerPrefs.GetInt("Vehicle14") == 1)
            {
                VehicleButton[13].image.sprite = VehicleSprite[13];
            }
            else
            {
                VehicleButton[13].image.sprite = VehicleLocked[13];
            }
            if (PlayerPrefs.GetInt("Vehicle15") == 1)
            {
                VehicleButton[14].image.sprite = VehicleSprite[14];
            }
            else
            {
                VehicleButton[14].image.sprite = VehicleLocked[14];
            }
            if (PlayerPrefs.GetInt("Vehicle16") == 1)
            {
                VehicleButton[15].image.sprite = VehicleSprite[15];
            }
            else
            {
                VehicleButton[15].image.sprite = VehicleLocked[15];
            }
            // Row-leader check for vehicle 17: owning it enables buttons 17 to 19.
            if (PlayerPrefs.GetInt("Vehicle17") == 1)
            {
                VehicleButton[16].image.sprite = VehicleSprite[16];
                VehicleButton[17].interactable = true;
                VehicleButton[18].interactable = true;
                VehicleButton[19].interactable = true;
            }
            else
            {
                VehicleButton[16].image.sprite = VehicleLocked[16];
            }
            if (PlayerPrefs.GetInt("Vehicle18") == 1)
            {
                VehicleButton[17].image.sprite = VehicleSprite[17];
            }
            else
            {
                VehicleButton[17].image.sprite = VehicleLocked[17];
            }
            if (PlayerPrefs.GetInt("Vehicle19") == 1)
            {
                VehicleButton[18].image.sprite = VehicleSprite[18];
            }
            else
            {
                VehicleButton[18].image.sprite = VehicleLocked[18];
            }
            if (PlayerPrefs.GetInt("Vehicle20") == 1)
            {
                VehicleButton[19].image.sprite = VehicleSprite[19];
            }
            else
            {
                VehicleButton[19].image.sprite = VehicleLocked[19];
            }
            // Row-leader check for vehicle 21: owning it enables buttons 21 to 23, the last three
            // entries this method reads.
            if (PlayerPrefs.GetInt("Vehicle21") == 1)
            {
                VehicleButton[20].image.sprite = VehicleSprite[20];
                VehicleButton[21].interactable = true;
                VehicleButton[22].interactable = true;
                VehicleButton[23].interactable = true;
            }
            else
            {
                VehicleButton[20].image.sprite = VehicleLocked[20];
            }
            if (PlayerPrefs.GetInt("Vehicle22") == 1)
            {
                VehicleButton[21].image.sprite = VehicleSprite[21];
            }
            else
            {
                VehicleButton[21].image.sprite = VehicleLocked[21];
            }
            if (PlayerPrefs.GetInt("Vehicle23") == 1)
            {
                VehicleButton[22].image.sprite = VehicleSprite[22];
            }
            else
            {
                VehicleButton[22].image.sprite = VehicleLocked[22];
            }
            if (PlayerPrefs.GetInt("Vehicle24") == 1)
            {
                VehicleButton[23].image.sprite = VehicleSprite[23];
            }
            else
            {
                VehicleButton[23].image.sprite = VehicleLocked[23];
            }
        }
    }

    /// <summary>
    /// Closes the shop by flipping the animator bools only, leaving the panel GameObject active.
    /// Clearing VehiclePanelOn lets the next VehiclePanelSwitchOn repaint the buttons, which picks
    /// up any purchase made in between. Unlike opening, closing plays the click even if the panel
    /// is already closed.
    /// </summary>
    public void VehiclePanelSwitchOff()
    {
        audioSource.PlayOneShot(CasualButton);
        vehiclePanelAnim.SetBool("PanelOn", false);
        vehiclePanelAnim.SetBool("PanelOff", true);
        VehiclePanelOn = false;
    }

    /// <summary>
    /// The leaderboard and info handlers are plain show-or-hide toggles with a click. They keep no
    /// flag, so a repeated press just sets the same active state again and replays the sound.
    /// </summary>
    public void LeaderboardOn()
    {
        audioSource.PlayOneShot(CasualButton);
        LeaderboardPanel.SetActive(true);
    }

    public void LeaderboardOff()
    {
        audioSource.PlayOneShot(CasualButton);
        LeaderboardPanel.SetActive(false);
    }

    /// <summary>
    /// Same toggle pattern as the leaderboard, applied to InfoPanel.
    /// </summary>
    public void InfoPanelSwitchOn()
    {
        audioSource.PlayOneShot(CasualButton);
        InfoPanel.SetActive(true);
    }

    public void InfoPanelSwitchOff()
    {
        audioSource.PlayOneShot(CasualButton);
        InfoPanel.SetActive(false);
    }

    #region SelectVehicles...
    /// <summary>
    /// Vehicle 1 is free and has no ownership flag, so this method skips the purchase step. Like
    /// every ChooseVehicle method, it ends with four steps in a fixed order: hide CurrentVehicle,
    /// point MenuVehicle at the chosen model, show it, and store it in CurrentVehicle. The order
    /// matters when the same vehicle is picked twice: hiding first and then showing leaves it
    /// visible, while the reverse order would hide the model just chosen.
    /// </summary>
    public void ChooseVehicle1_1()
    {
        audioSource.PlayOneShot(CasualButton);
        // Saved before anything else changes, so the choice is recorded even if a later step
        // throws. Awake reads it back on the next visit to the menu.
        PlayerPrefs.SetInt("VehicleNumber",1);
        // Copies the button's world position, so the cursor lands on the button wherever the
        // layout places it.
        SelectionCursor.transform.position = VehicleButton[0].transform.position;
        CurrentVehicle.SetActive(false);
        MenuVehicle = AllVehicles[0];
        MenuVehicle.SetActive(true);
        CurrentVehicle = MenuVehicle;
    }
    /// <summary>
    /// Each paid vehicle runs three separate if blocks in this order: buy if locked and affordable,
    /// play NotEnoughCoins if locked and short, select if owned. The first block sets the flag to 1
    /// before the third test runs, so a purchase also falls into the select block. The click then
    /// plays over the unlock sound, and the selection steps run a second time with the same end
    /// state.
    /// </summary>
    public void ChooseVehicle1_2()
    {
        // The check uses >=, so exactly 50 coins is enough and leaves a balance of 0, while 49
        // falls to the second block. A flag value other than 0 or 1 matches none of the three
        // blocks, and the press does nothing.
        if(PlayerPrefs.GetInt("Vehicle2") == 0 && PlayerPrefs.GetInt("Coins") >= 50)
        {
            VehicleButton[1].image.sprite = VehicleSprite[1];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle2", 1);
            PlayerPrefs.SetInt("VehicleNumber", 2);
            // Reads the balance again and saves it minus the price, so 120 becomes 70. The bank
            // label below then reads the new value back.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 50);
            SelectionCursor.transform.position = VehicleButton[1].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[1];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        // Reached only when no purchase happened above, because a purchase has already set the
        // flag to 1 and this test then fails on the flag.
        if(PlayerPrefs.GetInt("Vehicle2") == 0 && PlayerPrefs.GetInt("Coins") < 50)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        // An owned vehicle is selected for free and plays only the click.
        if(PlayerPrefs.GetInt("Vehicle2") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",2);
            SelectionCursor.transform.position = VehicleButton[1].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[1];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Same flow as the previous method for button 2, flag "Vehicle3" and AllVehicles[2], also at
    /// 50 coins.
    /// </summary>
    public void ChooseVehicle1_3()
    {
        if (PlayerPrefs.GetInt("Vehicle3") == 0 && PlayerPrefs.GetInt("Coins") >= 50)
        {
            VehicleButton[2].image.sprite = VehicleSprite[2];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle3", 1);
            PlayerPrefs.SetInt("VehicleNumber", 3);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 50);
            SelectionCursor.transform.position = VehicleButton[2].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[2];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if(PlayerPrefs.GetInt("Vehicle3") == 0 && PlayerPrefs.GetInt("Coins") < 50)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if(PlayerPrefs.GetInt("Vehicle3") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",3);
            SelectionCursor.transform.position = VehicleButton[2].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[2];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Same flow for button 3, flag "Vehicle4" and AllVehicles[3] at 50 coins, the last of the
    /// 50-coin vehicles.
    /// </summary>
    public void ChooseVehicle1_4()
    {
        if (PlayerPrefs.GetInt("Vehicle4") == 0 && PlayerPrefs.GetInt("Coins") >= 50)
        {
            VehicleButton[3].image.sprite = VehicleSprite[3];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle4", 1);
            PlayerPrefs.SetInt("VehicleNumber", 4);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 50);
            SelectionCursor.transform.position = VehicleButton[3].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[3];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if(PlayerPrefs.GetInt("Vehicle4") == 0 && PlayerPrefs.GetInt("Coins") < 50)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if(PlayerPrefs.GetInt("Vehicle4") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",4);
            SelectionCursor.transform.position = VehicleButton[3].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[3];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Row leaders cost 200 instead of 100. On purchase they also enable the buttons after their
    /// own in the same press, so the player need not reopen the panel. With 250 coins the purchase
    /// leaves 50; with 199 only NotEnoughCoins plays.
    /// </summary>
    public void ChooseVehicle2_1()
    {
        if (PlayerPrefs.GetInt("Vehicle5") == 0 && PlayerPrefs.GetInt("Coins") >= 200)
        {
            VehicleButton[4].image.sprite = VehicleSprite[4];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle5", 1);
            PlayerPrefs.SetInt("VehicleNumber", 5);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 200);
            SelectionCursor.transform.position = VehicleButton[4].transform.position;
            // These buttons are enabled right after the coins are spent. Their sprites are not
            // changed, so they keep the locked art until each one is bought.
            VehicleButton[5].interactable = true;
            VehicleButton[6].interactable = true;
            VehicleButton[7].interactable = true;
            VehicleButton[8].interactable = true;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[4];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if(PlayerPrefs.GetInt("Vehicle5") == 0 && PlayerPrefs.GetInt("Coins") < 200)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if(PlayerPrefs.GetInt("Vehicle5") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",5);
            SelectionCursor.transform.position = VehicleButton[4].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[4];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// The other vehicles in rows led by 5, 9, 13, 17 and 21 cost 100 and enable nothing else. This
    /// one uses button 5, flag "Vehicle6" and AllVehicles[5].
    /// </summary>
    public void ChooseVehicle2_2()
    {
        if (PlayerPrefs.GetInt("Vehicle6") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[5].image.sprite = VehicleSprite[5];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle6", 1);
            PlayerPrefs.SetInt("VehicleNumber", 6);
            // At 100 coins a balance of 100 becomes 0, and 99 leads to the NotEnoughCoins block
            // instead.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[5].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[5];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle6") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle6") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",6);
            SelectionCursor.transform.position = VehicleButton[5].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[5];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }

    /// <summary>
    /// Button 6, flag "Vehicle7", AllVehicles[6], 100 coins. The price check does not look at the
    /// row leader's flag, so only the button's interactable state controls whether this handler can
    /// run.
    /// </summary>
    public void ChooseVehicle2_3()
    {
        if (PlayerPrefs.GetInt("Vehicle7") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[6].image.sprite = VehicleSprite[6];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle7", 1);
            PlayerPrefs.SetInt("VehicleNumber", 7);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[6].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[6];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle7") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle7") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",7);
            SelectionCursor.transform.position = VehicleButton[6].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[6];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 7, flag "Vehicle8", AllVehicles[7], 100 coins. A successful press saves 8 as
    /// VehicleNumber, which Awake turns back into AllVehicles[7].
    /// </summary>
    public void ChooseVehicle2_4()
    {
        if (PlayerPrefs.GetInt("Vehicle8") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[7].image.sprite = VehicleSprite[7];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle8", 1);
            PlayerPrefs.SetInt("VehicleNumber", 8);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[7].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[7];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle8") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle8") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",8);
            SelectionCursor.transform.position = VehicleButton[7].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[7];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Row leader for vehicle 9: 200 coins, and buying it enables buttons 9 to 11, the same three
    /// VehiclePanelSwitchOn enables for this flag.
    /// </summary>
    public void ChooseVehicle3_1()
    {
        if (PlayerPrefs.GetInt("Vehicle9") == 0 && PlayerPrefs.GetInt("Coins") >= 200)
        {
            VehicleButton[8].image.sprite = VehicleSprite[8];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle9", 1);
            PlayerPrefs.SetInt("VehicleNumber", 9);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 200);
            SelectionCursor.transform.position = VehicleButton[8].transform.position;
            VehicleButton[9].interactable = true;
            VehicleButton[10].interactable = true;
            VehicleButton[11].interactable = true;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[8];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle9") == 0 && PlayerPrefs.GetInt("Coins") < 200)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle9") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",9);
            SelectionCursor.transform.position = VehicleButton[8].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[8];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 9, flag "Vehicle10", AllVehicles[9], 100 coins: 130 coins leave 30 after the
    /// purchase.
    /// </summary>
    public void ChooseVehicle3_2()
    {
        if (PlayerPrefs.GetInt("Vehicle10") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[9].image.sprite = VehicleSprite[9];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle10", 1);
            PlayerPrefs.SetInt("VehicleNumber", 10);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[9].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[9];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle10") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle10") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",10);
            SelectionCursor.transform.position = VehicleButton[9].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[9];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 10, flag "Vehicle11", AllVehicles[10], 100 coins.
    /// </summary>
    public void ChooseVehicle3_3()
    {
        if (PlayerPrefs.GetInt("Vehicle11") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[10].image.sprite = VehicleSprite[10];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle11", 1);
            PlayerPrefs.SetInt("VehicleNumber", 11);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[10].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[10];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle11") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle11") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",11);
            SelectionCursor.transform.position = VehicleButton[10].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[10];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 11, flag "Vehicle12", AllVehicles[11], 100 coins, which closes the row started by
    /// vehicle 9.
    /// </summary>
    public void ChooseVehicle3_4()
    {
        if (PlayerPrefs.GetInt("Vehicle12") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[11].image.sprite = VehicleSprite[11];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle12", 1);
            PlayerPrefs.SetInt("VehicleNumber", 12);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[11].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[11];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle12") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle12") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",12);
            SelectionCursor.transform.position = VehicleButton[11].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[11];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Row leader for vehicle 13: 200 coins, and buying it enables buttons 13 to 15.
    /// </summary>
    public void ChooseVehicle4_1()
    {
        if (PlayerPrefs.GetInt("Vehicle13") == 0 && PlayerPrefs.GetInt("Coins") >= 200)
        {
            VehicleButton[12].image.sprite = VehicleSprite[12];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle13", 1);
            PlayerPrefs.SetInt("VehicleNumber", 13);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 200);
            SelectionCursor.transform.position = VehicleButton[12].transform.position;
            VehicleButton[13].interactable = true;
            VehicleButton[14].interactable = true;
            VehicleButton[15].interactable = true;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[12];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle13") == 0 && PlayerPrefs.GetInt("Coins") < 200)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle13") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",13);
            SelectionCursor.transform.position = VehicleButton[12].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[12];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 13, flag "Vehicle14", AllVehicles[13], 100 coins.
    /// </summary>
    public void ChooseVehicle4_2()
    {
        if (PlayerPrefs.GetInt("Vehicle14") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[13].image.sprite = VehicleSprite[13];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle14", 1);
            PlayerPrefs.SetInt("VehicleNumber", 14);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[13].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[13];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle14") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle14") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",14);
            SelectionCursor.transform.position = VehicleButton[13].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[13];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 14, flag "Vehicle15", AllVehicles[14], 100 coins.
    /// </summary>
    public void ChooseVehicle4_3()
    {
        if (PlayerPrefs.GetInt("Vehicle15") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[14].image.sprite = VehicleSprite[14];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle15", 1);
            PlayerPrefs.SetInt("VehicleNumber", 15);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[14].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[14];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle15") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle15") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",15);
            SelectionCursor.transform.position = VehicleButton[14].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[14];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 15, flag "Vehicle16", AllVehicles[15], 100 coins, the end of the row led by vehicle
    /// 13.
    /// </summary>
    public void ChooseVehicle4_4()
    {
        if (PlayerPrefs.GetInt("Vehicle16") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[15].image.sprite = VehicleSprite[15];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle16", 1);
            PlayerPrefs.SetInt("VehicleNumber", 16);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[15].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[15];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle16") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle16") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",16);
            SelectionCursor.transform.position = VehicleButton[15].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[15];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Row leader for vehicle 17: 200 coins, and buying it enables buttons 17 to 19. A balance of
    /// exactly 200 is enough and drops to 0.
    /// </summary>
    public void ChooseVehicle5_1()
    {
        if (PlayerPrefs.GetInt("Vehicle17") == 0 && PlayerPrefs.GetInt("Coins") >= 200)
        {
            VehicleButton[16].image.sprite = VehicleSprite[16];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle17", 1);
            PlayerPrefs.SetInt("VehicleNumber", 17);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 200);
            SelectionCursor.transform.position = VehicleButton[16].transform.position;
            VehicleButton[17].interactable = true;
            VehicleButton[18].interactable = true;
            VehicleButton[19].interactable = true;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[16];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle17") == 0 && PlayerPrefs.GetInt("Coins") < 200)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle17") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",17);
            SelectionCursor.transform.position = VehicleButton[16].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[16];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 17, flag "Vehicle18", AllVehicles[17], 100 coins.
    /// </summary>
    public void ChooseVehicle5_2()
    {
        if (PlayerPrefs.GetInt("Vehicle18") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[17].image.sprite = VehicleSprite[17];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle18", 1);
            PlayerPrefs.SetInt("VehicleNumber", 18);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[17].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[17];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle18") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle18") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",18);
            SelectionCursor.transform.position = VehicleButton[17].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[17];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 18, flag "Vehicle19", AllVehicles[18], 100 coins.
    /// </summary>
    public void ChooseVehicle5_3()
    {
        if (PlayerPrefs.GetInt("Vehicle19") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[18].image.sprite = VehicleSprite[18];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle19", 1);
            PlayerPrefs.SetInt("VehicleNumber", 19);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[18].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[18];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle19") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle19") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",19);
            SelectionCursor.transform.position = VehicleButton[18].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[18];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 19, flag "Vehicle20", AllVehicles[19], 100 coins, the end of the row led by vehicle
    /// 17.
    /// </summary>
    public void ChooseVehicle5_4()
    {
        if (PlayerPrefs.GetInt("Vehicle20") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[19].image.sprite = VehicleSprite[19];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle20", 1);
            PlayerPrefs.SetInt("VehicleNumber", 20);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[19].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[19];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle20") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle20") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",20);
            SelectionCursor.transform.position = VehicleButton[19].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[19];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Row leader for vehicle 21: 200 coins, and buying it enables buttons 21 to 23, the last three
    /// in the array.
    /// </summary>
    public void ChooseVehicle6_1()
    {
        if (PlayerPrefs.GetInt("Vehicle21") == 0 && PlayerPrefs.GetInt("Coins") >= 200)
        {
            VehicleButton[20].image.sprite = VehicleSprite[20];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle21", 1);
            PlayerPrefs.SetInt("VehicleNumber", 21);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 200);
            SelectionCursor.transform.position = VehicleButton[20].transform.position;
            VehicleButton[21].interactable = true;
            VehicleButton[22].interactable = true;
            VehicleButton[23].interactable = true;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[20];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle21") == 0 && PlayerPrefs.GetInt("Coins") < 200)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle21") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",21);
            SelectionCursor.transform.position = VehicleButton[20].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[20];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 21, flag "Vehicle22", AllVehicles[21], 100 coins.
    /// </summary>
    public void ChooseVehicle6_2()
    {
        if (PlayerPrefs.GetInt("Vehicle22") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[21].image.sprite = VehicleSprite[21];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle22", 1);
            PlayerPrefs.SetInt("VehicleNumber", 22);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[21].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[21];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle22") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle22") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",22);
            SelectionCursor.transform.position = VehicleButton[21].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[21];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Button 22, flag "Vehicle23", AllVehicles[22], 100 coins.
    /// </summary>
    public void ChooseVehicle6_3()
    {
        if (PlayerPrefs.GetInt("Vehicle23") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[22].image.sprite = VehicleSprite[22];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle23", 1);
            PlayerPrefs.SetInt("VehicleNumber", 23);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[22].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[22];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle23") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle23") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",23);
            SelectionCursor.transform.position = VehicleButton[22].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[22];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    /// <summary>
    /// Last vehicle: key "Vehicle24", button 23, VehicleSprite[23] and AllVehicles[23].
    /// VehicleButton, VehicleSprite and AllVehicles therefore each need at least 24 entries.
    /// </summary>
    public void ChooseVehicle6_4()
    {
        if (PlayerPrefs.GetInt("Vehicle24") == 0 && PlayerPrefs.GetInt("Coins") >= 100)
        {
            VehicleButton[23].image.sprite = VehicleSprite[23];
            audioSource.PlayOneShot(UnlockingVehicle);
            PlayerPrefs.SetInt("Vehicle24", 1);
            PlayerPrefs.SetInt("VehicleNumber", 24);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            SelectionCursor.transform.position = VehicleButton[23].transform.position;
            BankUI.text = "Bank : " + PlayerPrefs.GetInt("Coins") + " Coins";
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[23];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
        if (PlayerPrefs.GetInt("Vehicle24") == 0 && PlayerPrefs.GetInt("Coins") < 100)
        {
            audioSource.PlayOneShot(NotEnoughCoins);
        }
        if (PlayerPrefs.GetInt("Vehicle24") == 1)
        {
            audioSource.PlayOneShot(CasualButton);
            PlayerPrefs.SetInt("VehicleNumber",24);
            SelectionCursor.transform.position = VehicleButton[23].transform.position;
            CurrentVehicle.SetActive(false);
            MenuVehicle = AllVehicles[23];
            MenuVehicle.SetActive(true);
            CurrentVehicle = MenuVehicle;
        }
    }
    #endregion

    /// <summary>
    /// Shows the exit cover, waits half a second of scaled time, stops the rotation and loads
    /// "GameScene" by name. Because no load mode is passed, the new scene replaces the menu, and
    /// the name must match a scene in the build settings for the load to work.
    /// </summary>
    IEnumerator GoGameScene()
    {
        BlackScreenOut.SetActive(true);
        yield return new WaitForSeconds(.5f);
        // Set after the wait rather than before it, so the rotation keeps going while the exit
        // cover is shown.
        pisteRotate.RotateSpeed = 0;
        SceneManager.LoadScene("GameScene");
    }
}
