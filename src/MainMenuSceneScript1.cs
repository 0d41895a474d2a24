/*
 * Sets up a main menu with looping music, a default steering choice, click handlers on buttons
 * found by name, and a rate-us dialog shown when the stored "rateus" value is 2. Button blocking
 * goes through the static MainMenuSceneScript.disableButtons, so this script and that class share
 * one value. That value is cleared on start and raised while the rate dialog or driving-style
 * panel is open. Update turns raycast clicks into settings, steering, tilt and music actions, and
 * OnGUI draws the rate dialog. Start also reads a PlayerPrefs key to decide whether to show an
 * interstitial.
 */
using UnityEngine;

public class MainMenuSceneScript1 : MonoBehaviour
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
		private RaycastHit hit;

		private void OnApplicationQuit()
		{
		}

		/// <summary>
		/// Stores "levels" 20 as the unlocked count, sets car1 to car4 to 1, marks "unlock_all" and
		/// saves.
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
				// GetInt gives 0 for a missing key, so this creates "steering" as 0; a stored 1 is
				// only rewritten.
				if (PlayerPrefs.GetInt("steering") == 0)
				{
				    PlayerPrefs.SetInt("steering", 0);
				}

				if (PlayerPrefs.GetInt("steering") == 1)
				{
						PlayerPrefs.SetInt("steering", 1);
				}

				// The added source loops Menubackground. The music toggle mutes through
				// GetComponent<AudioSource>() rather than through this field.
				mainmenuSource = transform.gameObject.AddComponent<AudioSource>();
				mainmenuSource.clip = Menubackground;
				mainmenuSource.loop = true;
				mainmenuSource.playOnAwake = true;
				mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
				audio.Play();

				// The flag is static, so its value carries across scene loads; it is cleared here
				// on each start.
				MainMenuSceneScript.disableButtons = false;
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				rateusDialog = new RateUsDialog();
				rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
				rateusDialog.RateUs_Button_Sure_OnClick += RateUs_Button_Sure_OnClick;

				// The dialog shows only when "rateus" is 2. The key drops to 0 here, and Sure
				// later stores -1.
				if (PlayerPrefs.GetInt("rateus", 0) == 2 && PlayerPrefs.GetInt("rateus", 0) != -1)
				{
						PlayerPrefs.SetInt("rateus", 0);
						time = Time.time;
						rateusDialog.Show();
						MainMenuSceneScript.disableButtons = true;
				}

				PlayerPrefs.SetInt("ads", 1);
				PlayerPrefs.Save();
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
				PlayerPrefs.SetInt("MainMenuChartboost", 0);
				if (PlayerPrefs.GetInt("MainMenuChartboost") == 0)
				{
						Debug.Log("No CB");
				}
				else if (PlayerPrefs.GetInt("MainMenuChartboost") == 1)
				{
                        // The interstitial is shown only when the key reads 1, and the key is
                        // written back to 0 after showing.
                        ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
						PlayerPrefs.SetInt("MainMenuChartboost", 0);
				}
		}

		public void f1()
		{
				// Rocks PlayButton to 10 degrees about z and back, 2 s each way with a bouncing
				// ease, looping.
				iTween.RotateTo(
						PlayButton,
						iTween.Hash(
								"rotation", new Vector3(0f, 0f, 10f),
								"time", 2f,
								"easetype", iTween.EaseType.easeInOutBounce,
								"looptype", iTween.LoopType.pingPong));
		}

		/// <summary>
		/// As in the other menu, this Play handler goes to scene 1, the level select.
		/// </summary>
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
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				// The raycast is tested before the button state, so clicks on empty space are
				// ignored; every branch whose object matches runs.
				if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
				{
						if (hit.collider.gameObject == settings)
						{
								drivingstyle.SetActive(true);
								MainMenuSceneScript.disableButtons = true;
						}

						if (hit.collider.gameObject == steering)
						{
								// Steering stores 0 and tilt stores 1. Each also closes the panel
								// and lifts the shared button block.
								PlayerPrefs.SetInt("steering", 0);
								MainMenuSceneScript.disableButtons = false;
								drivingstyle.SetActive(false);
						}

						if (hit.collider.gameObject == tilt)
						{
								PlayerPrefs.SetInt("steering", 1);
								MainMenuSceneScript.disableButtons = false;
								drivingstyle.SetActive(false);
						}

						if (hit.collider.gameObject == MusicButton)
						{
								// SoundPlay true means muted: OnImage is shown with volume 0, and
								// the next click shows OffImage and restores volume 1.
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
				// Nothing is drawn unless the rate dialog is shown.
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
				// The value -1 no longer matches the == 2 check in Start, so the dialog stays
				// hidden on later starts unless 2 is stored again.
				PlayerPrefs.SetInt("rateus", -1);
				PlayerPrefs.Save();
				rateusDialog.Hide();
				Play_ButtonClickSound();
				MainMenuSceneScript.disableButtons = false;
				Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		}

		private void RateUs_Button_Later_OnClick()
		{
				// Later leaves "rateus" at the 0 that Start wrote, so the dialog returns only once
				// the value is 2 again.
				rateusDialog.Hide();
				Play_ButtonClickSound();
				MainMenuSceneScript.disableButtons = false;
		}
}
