/*
 * Draws a 1280x800 main menu with Unity's immediate-mode GUI, scaled to the screen, and stores the
 * sound and music choices as "ON"/"OFF" strings in PlayerPrefs. Start loads those choices into the
 * icon textures and mutes the BgSound object when music is off. OnGUI then redraws each frame,
 * showing either a quit dialog (opened by Escape in Update) or the mode buttons with sound, music
 * and help toggles, plus a help popup on top. A mode button shows the loader object, loads the
 * "Game Play" scene and records the mode in Constants.CURRENT_MODE. GetSDKLevel reads the Android
 * OS version once, at start, through JNI.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Design resolution: every Rect in OnGUI is in these units, and the GUI matrix stretches them
    /// to the real screen.
    /// </summary>
    float native_width;
    float native_height;
    public Texture mainBg;
    public Texture title;
    private bool isSettingsOpened;
    public GameObject objLoader;
    public GUIStyle btnTimeAttack;
    public GUIStyle btnTargetMode;
    public GUIStyle btnRandomMode;
    public GUIStyle tryme;

    public Texture quit_main_bg;
    public Texture quit_bg;
    public GUIStyle btnYes;
    public GUIStyle btnNo;
    public GUIStyle emptyStyle;
    public Texture btnHelp;
    public Texture help;

    /// <summary>
    /// Scroll offset of the help image, kept across frames so GUI.BeginScrollView can carry the
    /// user's drag from one frame to the next.
    /// </summary>
    public Vector2 scrollPosition = new Vector2(0, 0);

    public Texture musicOn;
    public Texture musicOff;
    private Texture musicOnOff;


    public Texture soundOn;
    public Texture soundOff;
    private Texture soundOnOff;
    public Texture helpTex;


    private float targetHeight;
    private float groupHeight;
    private bool isHelpShown;
    private bool isquit;
    public GUIStyle contentLabel;
    public AudioClip buttonClick;

    /// <summary>
    /// Lets the block at the top of OnGUI run only on its first frame; OnGUI clears it there.
    /// </summary>
    public bool showInterstitialOnce = true;

    public virtual void Start()
    {
        native_width = 1280;
        native_height = 800;

        soundOnOff = soundOn;
        musicOnOff = musicOn;
        Constants.SHOULD_SKIP = false;

        // If either key is missing, GetString returns an empty string and both are reset to "ON",
        // so a first launch starts with sound and music enabled.
        if(PlayerPrefs.GetString(Constants.SOUND).Equals(string.Empty) || PlayerPrefs.GetString(Constants.MUSIC).Equals(string.Empty))
        {
            PlayerPrefs.SetString(Constants.SOUND,"ON");
            PlayerPrefs.SetString(Constants.MUSIC,"ON");
        }

        if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
        {
            soundOnOff = soundOn;
        }
        else
        {
            soundOnOff = soundOff;
        }

        if(PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
        {
            musicOnOff = musicOn;
        }
        else
        {
            musicOnOff = musicOff;
        }

        isHelpShown = false;

        // Music plays on a separate "BgSound" object, and muting it here makes a stored "OFF" take
        // effect as soon as the menu opens.
        if(!PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
        {
            GameObject objBgSound =  GameObject.Find("BgSound");
            objBgSound.audio.mute = true;
        }
		// Cached in a field because GetSDKLevel makes JNI calls, while OnGUI can run several times
		// per frame.
		sdkLevel = GetSDKLevel();
    }
	
	public virtual void Update ()
	{
        // Escape, which is the Android back button, only opens the quit dialog; OnGUI shows that
        // dialog while isquit is true.
        if(Input.GetKeyDown (KeyCode.Escape))
        {
            isquit = true;

            if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
            {
                audio.PlayOneShot(buttonClick);
            }

            return;
        }
	}

    /// <summary>
    /// Stays 0 until Start assigns it.
    /// </summary>
    private int sdkLevel = 0;

	public virtual void OnGUI ()
	{
		// Scale factors from design space to the screen. For example, a 1920x1200 screen gives rx
		// = ry = 1.5, so a 516-wide button is drawn 774 pixels wide.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 

        if(showInterstitialOnce)
        {
            // On SDK levels above 19, stores a "pause" int of 1 in PlayerPrefs; this runs once per
            // menu instance.
            if(sdkLevel > 19)
            {
                PlayerPrefs.SetInt("pause",1);
            }

            showInterstitialOnce = false;
        }

        GUI.DrawTexture(new Rect(0,0,native_width,native_height),mainBg);
        GUI.DrawTexture(new Rect(native_width - 635,120,610,237),title);

        if(GUI.Button(new Rect(0,0,256,256),string.Empty,tryme))
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }

        // The quit dialog replaces the whole menu, so no mode button can be pressed behind it.
        if(isquit)
        {
            GUI.Box(new Rect(0,0,native_width,native_height),string.Empty);
            GUI.DrawTexture(new Rect(0,0,native_width,native_height),quit_main_bg);
            GUI.DrawTexture(new Rect(235,230,810,355),quit_bg);
            
            if(GUI.Button(new Rect(435,450,140,98),string.Empty,btnYes))
            {
                Application.Quit ();
            }

            if(GUI.Button(new Rect(705,450,140,98),string.Empty,btnNo))
            {
                isquit = false;

                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }
            }
        }
        else
        {
            // While help is open, the buttons below are drawn disabled, so only the help popup
            // reacts to clicks.
            if(isHelpShown)
            {
                GUI.enabled = false;
            }

            if(GUI.Button(new Rect(70,330,516,140),string.Empty,btnTimeAttack))
            {
                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }

                // Shows the loader before the scene load. The mode string is still set in this
                // same call, and because it is static it persists into the next scene.
                objLoader.SetActive(true);
                Application.LoadLevel("Game Play");

                Constants.CURRENT_MODE = "TimeAttackMode";
            }

            if(GUI.Button(new Rect(70,485,516,140),string.Empty,btnTargetMode))
            {
                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }

                objLoader.SetActive(true);
                Application.LoadLevel("Game Play");

                Constants.CURRENT_MODE = "TargetMode";
            }

            if(GUI.Button(new Rect(70,640,516,140),string.Empty,btnRandomMode))
            {
                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }

                objLoader.SetActive(true);
                Application.LoadLevel("Game Play");

                Constants.CURRENT_MODE = "RandomMode";
            }

            if(GUI.Button(new Rect(770,645,130,136),soundOnOff,emptyStyle))
            {
                // The click plays only when sound is off before the toggle, that is, when sound is
                // being turned on.
                if(!PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }

                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    soundOnOff = soundOff;
                    PlayerPrefs.SetString(Constants.SOUND,"OFF");
                }
                else
                {
                    soundOnOff = soundOn;
                    PlayerPrefs.SetString(Constants.SOUND,"ON");
                }

            }

            if(GUI.Button(new Rect(920,645,130,136),musicOnOff,emptyStyle))
            {
                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }

                if(PlayerPrefs.GetString(Constants.MUSIC).Equals("ON"))
                {
                    musicOnOff = musicOff;
                    PlayerPrefs.SetString(Constants.MUSIC,"OFF");
                    GameObject objBgSound =  GameObject.Find("BgSound");
                    objBgSound.audio.mute = true;
                }
                else
                {
                    musicOnOff = musicOn;
                    PlayerPrefs.SetString(Constants.MUSIC,"ON");
                    GameObject objBgSound =  GameObject.Find("BgSound");
                    objBgSound.audio.mute = false;
                }

            }

            if(GUI.Button(new Rect(1070,645,130,136),btnHelp,emptyStyle))
            {
                if(PlayerPrefs.GetString(Constants.SOUND).Equals("ON"))
                {
                    audio.PlayOneShot(buttonClick);
                }

                isHelpShown = true;
            }

            // Re-enabled before the help group is drawn so that its close button stays clickable.
            GUI.enabled = true;
            if(isHelpShown)
            {
                // Centres the popup in design space; for example, a 1030x640 helpTex would sit at
                // x = 125, y = 80.
                Rect windowRect = new Rect((native_width -helpTex.width)/2,(native_height -helpTex.height)/2,helpTex.width,helpTex.height);
                GUI.BeginGroup (windowRect);

                int groupPosY = 0;
                GUI.DrawTexture(new Rect(0,groupPosY,windowRect.width,windowRect.height),helpTex);

                // An invisible button over the popup's top-right corner closes the help.
                if(GUI.Button(new Rect(windowRect.width - 100,groupPosY,90,80),string.Empty,emptyStyle))
                {
                    isHelpShown = false;
                }


                // Shows a 1010x440 window onto the help image; the image's full size sets the
                // scrollable area.
                scrollPosition = GUI.BeginScrollView (new Rect (10, 100, 1010, 440), scrollPosition, new Rect(0, 0, help.width, help.height));
                GUI.DrawTexture(new Rect(0, 0, help.width, help.height),help);
                GUI.EndScrollView ();

                GUI.EndGroup ();
            }
        }

	}

	/// <summary>
	/// Reads android.os.Build.VERSION.SDK_INT through JNI in three steps: find the class, look up
	/// the static int field, then read its value. This needs an Android runtime.
	/// </summary>
	public virtual int GetSDKLevel() {
		System.IntPtr clsVersion = AndroidJNI.FindClass ("android.os.Build$VERSION");
		System.IntPtr idFld = AndroidJNI.GetStaticFieldID(clsVersion, "SDK_INT", "I");
		return AndroidJNI.GetStaticIntField(clsVersion, idFld);
	}
	
}
