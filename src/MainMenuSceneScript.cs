/*
 * Sets up the main menu: looping background music, a default for the stored steering choice, click
 * handlers on buttons found by name, and a rate-us dialog when the stored "rateus" value is 2.
 * Update raycasts clicks from the main camera to open the driving-style panel, store the steering
 * or tilt choice and toggle the music volume. OnGUI draws the rate dialog. The static
 * disableButtons flag is raised while the rate dialog or driving-style panel is open and lowered
 * when either closes.
 */
using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour
{
		private RateUsDialog rateusDialog;
		public Texture2D background_mainMenu;
		public Texture2D mainMenu_logo;
		public GUISkin skin_mainmenu_music;
		public GUISkin skin_mainmenu_sound;
		public GUISkin skin_mainmenu_play;
		public GUISkin skin_mainmenu_coinshop;
		public GUISkin skin_mainmenu_help;
		public GUISkin skin_mainmenu_more;
		public GUISkin skin_mainmenu_topapps;
		public GUISkin skin_mainmenu_feedback;
		private bool trig;
		private float time;
		public AudioClip sound_touch;
		public AudioSource mainmenuSource;
		public Texture2D light1;
		public AudioClip Menubackground;
		public AudioClip soundvocal;
		private GameObject PlayButton;
		private GameObject FeedbackButton;
		private GameObject MoreButton;
		private GameObject TopappsButton;
		private GameObject leaderboard;
		public GameObject drivingstyle;
		public GameObject tilt;
		public GameObject steering;
		public GameObject settings;
		public GameObject MusicButton;
		public Sprite OffImage;
		public Sprite OnImage;
		private bool SoundPlay;
		public static bool disableButtons = false;
	    private int HeyZap;
		private RaycastHit hit;

		private void OnApplicationQuit()
		{
		}

		/// <summary>
		/// Writes the unlocked state: "levels" 20, which the level-select screen reads as the
		/// unlocked count, plus car1 to car4 set to 1 and an "unlock_all" marker, all saved at
		/// once.
		/// </summary>
		private void UnlockAll()
		{
				PlayerPrefs.SetInt("levels", 20);
				for (int car = 1; car <= 4; ++car)
				{
						PlayerPrefs.SetInt("car" + car, 1);
				}
				PlayerPrefs.SetInt("unlock_all", 1);
				PlayerPrefs.Save();
		}

		private void Start()
		{
            ConsoliGSSUtills.showBanner();

            HeyZap = PlayerPrefs.GetInt("Heyzap", 0);
			
				// A missing key reads as 0, so this write creates it as 0; the next check only
				// rewrites a stored 1.
				if (PlayerPrefs.GetInt("steering") == 0)
				{
				    PlayerPrefs.SetInt("steering", 0);
				}

				if (PlayerPrefs.GetInt("steering") == 1)
				{
						PlayerPrefs.SetInt("steering", 1);
				}

				mainmenuSource = transform.gameObject.AddComponent<AudioSource>();
				mainmenuSource.clip = Menubackground;
				mainmenuSource.loop = true;
				mainmenuSource.playOnAwake = true;
				mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
				audio.Play();

				// disableButtons is static, so it survives scene loads; it is cleared on each menu
				// start and set while the rate dialog or driving-style panel is open.
				disableButtons = false;
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				rateusDialog = new RateUsDialog();
				rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
				rateusDialog.RateUs_Button_Sure_OnClick += RateUs_Button_Sure_OnClick;

				// The dialog shows only when "rateus" holds 2. The value is reset to 0 here, and
				// Sure later stores -1.
				if (PlayerPrefs.GetInt("rateus", 0) == 2 && PlayerPrefs.GetInt("rateus", 0) != -1)
				{
						PlayerPrefs.SetInt("rateus", 0);
						time = Time.time;
						
                        rateusDialog.Show();
						disableButtons = true;
				}

				PlayerPrefs.SetInt("ads", 1);
				PlayerPrefs.Save();
				// The same object is looked up twice.
				GameObject.Find("PlayButton").GetComponent<Button>().TouchDown_Click_Event += Play_ButtonClick;
				PlayButton = GameObject.Find("PlayButton");
				FeedbackButton = GameObject.Find("FeedbackButton");
				MoreButton = GameObject.Find("MoreButton");
				TopappsButton = GameObject.Find("TopappsButton");
				leaderboard = GameObject.Find("LeaderBoard");
				FeedbackButton.GetComponent<Button>().TouchDown_Click_Event += Feedback_ButtonClick;
				MoreButton.GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick;
				TopappsButton.GetComponent<Button>().TouchDown_Click_Event += Topapps_ButtonClick;
				leaderboard.GetComponent<Button>().TouchDown_Click_Event += button_Leaderboard;
				// PlayButton fades to half alpha over 1 s and back, repeating.
				iTween.FadeTo(
						PlayButton,
						iTween.Hash(
								"alpha", 0.5f,
								"time", 1f,
								"looptype", iTween.LoopType.pingPong));
		}

		public void f1()
		{
				// Rocks PlayButton to 10 degrees about z and back, 2 s each way with a bouncing
				// ease.
				iTween.RotateTo(
						PlayButton,
						iTween.Hash(
								"rotation", new Vector3(0f, 0f, 10f),
								"time", 2f,
								"easetype", iTween.EaseType.easeInOutBounce,
								"looptype", iTween.LoopType.pingPong));
		}

		private void Play_ButtonClick()
		{
				print("check click");
				audio.PlayOneShot(sound_touch);
				Application.LoadLevel(1);
		}

		private void Feedback_ButtonClick()
		{
				audio.PlayOneShot(sound_touch);
		}

		private void button_Leaderboard()
		{
				Play_ButtonClickSound();
		}

		private void More_ButtonClick()
		{
				Play_ButtonClickSound();
				Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
		}

		private void Store_ButtonClick()
		{
				Play_ButtonClickSound();
				Application.LoadLevel(3);
		}

		private void Topapps_ButtonClick()
		{
				Play_ButtonClickSound();
		}

		private void Update()
		{
		    if ( Input.GetKeyDown( KeyCode.Escape ) )
		    {
                ConsoliGSSUtills.showExitAd();
		    }

				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				// Clicks that hit no collider are ignored, and a hit runs each branch whose object
				// matches.
				if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
				{
						if (hit.collider.gameObject == settings)
						{
								drivingstyle.SetActive(true);
								disableButtons = true;
						}

						if (hit.collider.gameObject == steering)
						{
								// These are the two driving-style choices: steering stores 0 and
								// tilt stores 1. Either one closes the panel and re-enables
								// buttons.
								PlayerPrefs.SetInt("steering", 0);
								disableButtons = false;
								drivingstyle.SetActive(false);
						}

						if (hit.collider.gameObject == tilt)
						{
								PlayerPrefs.SetInt("steering", 1);
								disableButtons = false;
								drivingstyle.SetActive(false);
						}

						if (hit.collider.gameObject == MusicButton)
						{
								// SoundPlay true means muted: the first click shows OnImage and
								// sets volume 0, and the next shows OffImage and restores 1.
								if (!SoundPlay)
								{
										MusicButton.GetComponent<SpriteRenderer>().sprite = OnImage;
										transform.GetComponent<AudioSource>().volume = 0f;
										SoundPlay = true;
								}
								else
								{
										MusicButton.GetComponent<SpriteRenderer>().sprite = OffImage;
										transform.GetComponent<AudioSource>().volume = 1f;
										SoundPlay = false;
								}
						}
				}
		}

		private void OnGUI()
		{
				// Only the rate dialog is drawn through immediate-mode GUI, and only while it is
				// shown.
				if (rateusDialog != null && rateusDialog.isShown)
				{
						GUI.enabled = false;
				}

				if (rateusDialog != null && rateusDialog.isShown)
				{
						GUI.enabled = true;
						rateusDialog.OnGUI();
				}
		}

		private void Play_ButtonClickSound()
		{
				audio.PlayOneShot(sound_touch);
		}

		private void RateUs_Button_Sure_OnClick()
		{
				// The value -1 never matches the == 2 check in Start, so the dialog stops
				// appearing unless "rateus" is set to 2 again.
				PlayerPrefs.SetInt("rateus", -1);
				PlayerPrefs.Save();
				rateusDialog.Hide();
				Play_ButtonClickSound();
				disableButtons = false;
				Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		}

		private void RateUs_Button_Later_OnClick()
		{
				// Later leaves "rateus" at the 0 that Start wrote.
				rateusDialog.Hide();
				Play_ButtonClickSound();
				disableButtons = false;
		}
}
