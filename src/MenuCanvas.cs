/*
 * Runs the main menu. Three private flags choose which of the main, level-select and quit panels
 * is shown, and Update copies them onto the panels every frame, so button handlers only need to
 * flip flags. Sound on or off is stored as the string "True" or "False" under Sound Status and
 * mirrored each frame onto two buttons and the music object. Levels 2 to 8 open only when their
 * UnlockedLevel preference is 1, and each handler loads the scene with the matching build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuCanvas : MonoBehaviour
{
    /// <summary>
    /// Update turns these flags into SetActive calls, so changing one shows its panel on the next
    /// frame.
    /// </summary>
    bool isMainMenu;
    bool isLevelSelection;
    bool isQuit;

    public GameObject MainMenu;
    public GameObject LevelSelection;
    public GameObject QuitSelection;

    public GameObject SondOffBtn;
    public GameObject SondONBtn;

    /// <summary>
    /// Lock overlays for levels 2 to 8. Update only ever hides them, so a level unlocked during
    /// this scene stays shown as unlocked.
    /// </summary>
    public GameObject Level2LockBtn;
    public GameObject Level3LockBtn;
    public GameObject Level4LockBtn;
    public GameObject Level5LockBtn;
    public GameObject Level6LockBtn;
    public GameObject Level7LockBtn;
    public GameObject Level8LockBtn;


    public GameObject BackgroundMusic;

	// Use this for initialization
	void Start ()
    {
        // AudioListener.pause is global, so it is cleared here to let the menu's audio play.
        AudioListener.pause = false;
        // A NextLevel of 1 opens the menu straight on level selection and is then cleared, so the
        // next visit starts on the main menu again.
        if (PlayerPrefs.GetInt("NextLevel") == 1)
        {
            isMainMenu = false;
            isQuit = false;
            isLevelSelection = true;

            PlayerPrefs.SetInt("NextLevel", 0);
        }
        else
        {
           isMainMenu = true;
           isLevelSelection = false;
           isQuit = false;
        }

        // Any stored value other than "False", an unset key included, is rewritten as "True", so
        // sound defaults to on.
        if (PlayerPrefs.GetString("Sound Status") == "False")
        {
            PlayerPrefs.SetString("Sound Status", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("Sound Status", "True");
            PlayerPrefs.Save();
        }

       

    }
	
	// Update is called once per frame
	void Update ()
    {
        if(isMainMenu)
        {
            MainMenu.SetActive(true);

        }
        else
        {
            MainMenu.SetActive(false);
        }

        if (isLevelSelection)
        {
            LevelSelection.SetActive(true);
        }
        else
        {
            LevelSelection.SetActive(false);
        }

        if (isQuit)
        {
            QuitSelection.SetActive(true);
        }
        else
        {
            QuitSelection.SetActive(false);
        }
        // The off button is shown while sound is off and the on button while it is on.
        if (PlayerPrefs.GetString("Sound Status") == "False")
        {
            SondOffBtn.SetActive(true);
            SondONBtn.SetActive(false);
            BackgroundMusic.SetActive(false);


        }
        else
        {
            SondOffBtn.SetActive(false);
            SondONBtn.SetActive(true);
            BackgroundMusic.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel2") == 1)
        {
            Level2LockBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel3") == 1)
        {
            Level3LockBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel4") == 1)
        {
            Level4LockBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel5") == 1)
        {
            Level5LockBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel6") == 1)
        {
            Level6LockBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel7") == 1)
        {
            Level7LockBtn.SetActive (false);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel8") == 1)
        {
            Level8LockBtn.SetActive (false);
        }

        // GetKey is true on every frame the key is held, so the quit panel opens and stays
        // selected while Escape is down.
        if (Input.GetKey (KeyCode.Escape))
        {
            isQuit = true;
            isMainMenu = false;
            isLevelSelection = false;
        }


    }

    public void PlayClick()
    {
        isLevelSelection = true;
        isMainMenu = false;
      
    }
    public void BackClick()
    {
        isMainMenu = true;
        isLevelSelection = false;
    }
  
    /// <summary>
    /// This button is shown while sound is off, so tapping it turns sound back on by storing
    /// "True".
    /// </summary>
    public void SoundOffClick()
    {
        PlayerPrefs.SetString("Sound Status", "True");
        PlayerPrefs.Save();

        BackgroundMusic.SetActive(true);

    }
    /// <summary>
    /// The reverse case: this button is shown while sound is on, and tapping it stores "False" and
    /// stops the music.
    /// </summary>
    public void SoundONClick()
    {
        PlayerPrefs.SetString("Sound Status", "False");
        PlayerPrefs.Save();
        BackgroundMusic.SetActive(false);
       
    }
    public void YesBtn()
    {
        Application.Quit();
    }
    /// <summary>
    /// Only isQuit and isMainMenu change here, because Escape has already cleared isLevelSelection.
    /// </summary>
    public void NoBtn()
    {
        isQuit = false;
        isMainMenu = true;
        
    }
    public void RateBtnClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.velnerel.farming.simulator.tractor.driving");
    }
    public void ShareBtnClick()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.velnerel.farming.simulator.tractor.driving");
    }

    /// <summary>
    /// Level 1 has no unlock check and can always be loaded.
    /// </summary>
    public void Level1Grasss()
    {
        StartCoroutine(Load());
        Application.LoadLevel(1);
    }
    public void Level2Milk()
    {
        
        // While the level is locked this call does nothing and leaves the menu as it is.
        if (PlayerPrefs.GetInt("UnlockedLevel2") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(2);

        }

    }
    public void Level3Chicken()
    {

        if (PlayerPrefs.GetInt("UnlockedLevel3") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(3);

        }

    }
    public void Level4Cow()
    {

        if (PlayerPrefs.GetInt("UnlockedLevel4") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(4);

        }

    }
    public void Level5Tractor()
    {

        if (PlayerPrefs.GetInt("UnlockedLevel5") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(5);

        }

    }
    public void Level6Sheep()
    {

        if (PlayerPrefs.GetInt("UnlockedLevel6") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(6);

        }
    }
    public void Level7Patrol()
    {

        if (PlayerPrefs.GetInt("UnlockedLevel7") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(7);

        }
    }
    public void Level8Vegetables()
    {

        if (PlayerPrefs.GetInt("UnlockedLevel8") == 1)
        {
            StartCoroutine(Load());
            Application.LoadLevel(8);

        }
    }


    /// <summary>
    /// Shows the device's large inverted activity indicator while the chosen scene loads; the
    /// coroutine then ends after a zero-second wait.
    /// </summary>
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        
        yield return new WaitForSeconds(0f);

    }
}
