/*
 * Runs the level-select screen: it reads the unlocked level count from PlayerPrefs, shows lock
 * overlays on the rest and handles clicks by raycasting from the main camera. An unlocked picture
 * stores the chosen level and loads scene 2. A locked one hides the Back button and opens a dialog
 * whose first child closes it again. The Back button and the Escape key both show an ad and load
 * scene 0.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour
{
    public AudioClip sound_touch;
    private int totalLevels = 20;
    
    private RaycastHit hit;
    public GameObject[] LevelPictures;
    public GameObject levelLockedDialogue;
    public GameObject[] Locks;
    public GameObject Backbutton;
    public GameObject loading;
    private int unlockedLevels;
    private int selectedLevel;
    
    public GameObject VideoButton;
    void Start()
    {
        ConsoliGSSUtills.showBanner();
    
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        // GetInt returns 0 for a missing key, so on first run the count becomes 1 and lock
        // overlays start at index 1.
        if (PlayerPrefs.GetInt("levels") == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        unlockedLevels = PlayerPrefs.GetInt("levels");
        LevelLockDisplay(unlockedLevels);
        ConsoliAds.Instance.LogScreen("LevelSelection");
        
        VideoButton.GetComponent<DialogButton>().TouchDown_Click_Event += VideoButtonClickListener;
    }

    public void VideoButtonClickListener(GameObject Sender)
    {
        ConsoliGSSUtills.showAd(4);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape)) // if back button is pressed
        {
            ConsoliGSSUtills.showAd(1);
            Application.LoadLevel(0);
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                // One ray per click is checked against every picture; the later checks cast it
                // again for the dialog and the Back button.
                for (int i = 0; i < LevelPictures.Length; i++)
                {
                    if (hit.collider.gameObject == LevelPictures[i])
                    {
                        CheckLevelLocked(i);
                    }
                }
            }

            if (Physics.Raycast(ray, out hit) &&
                hit.collider.gameObject == levelLockedDialogue.transform.GetChild(0).gameObject)
            {
                Debug.Log("dissappear");
                audio.PlayOneShot(sound_touch);
                levelLockedDialogue.SetActive(false);
                Backbutton.SetActive(true);
            }

            if (Physics.Raycast(ray, out hit) && (hit.collider.gameObject == Backbutton))
            {
                ConsoliGSSUtills.showAd(1);
                audio.PlayOneShot(sound_touch);
                Application.LoadLevel(0);
            }
        }
    }

    public void sound_click()
    {
        audio.PlayOneShot(sound_touch);
    }

    /// <summary>
    /// level is the index into LevelPictures; index 0 is unlocked when "levels" is 1.
    /// </summary>
    public void CheckLevelLocked(int level)
    {
        audio.PlayOneShot(sound_touch);
        // With levels = 3, indices 0 to 2 load a level and index 3 opens the locked dialog.
        if (level < unlockedLevels)
        {
            ConsoliAds.Instance.LogScreen("selectedLevel" + level);
            // The stored level is the picture index plus 4: index 0 stores 4 and index 2 stores 6.
            PlayerPrefs.SetInt("level", level + 4);
            PlayerPrefs.Save();

            loading.SetActive(true);

            Application.LoadLevel(2);
        }
        else
        {
            // Back stays hidden while the dialog is up and comes back only through the dialog's
            // first child in Update.
            Backbutton.SetActive(false);
            levelLockedDialogue.SetActive(true);
        }
    }

    /// <summary>
    /// Locks from index firstLocked onward are switched on; any lock below it keeps its state from
    /// the scene.
    /// </summary>
    public void LevelLockDisplay(int firstLocked)
    {
        for (int i = firstLocked; i < Locks.Length; i++)
        {
            Locks[i].SetActive(true);
        }
    }

    public void incentivizeUsers()
    {
    }
}
