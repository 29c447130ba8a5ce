/*
 * Runs the main menu: it starts the ad and analytics services, shows the saved best coin score,
 * and offers buttons for the test drive, the mission list and sound. Start is a coroutine that
 * initializes video ads where supported, polls until one is ready and then shows it once. The
 * menu's own music follows the ses flag, which the sound button toggles.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class mainMenu : MonoBehaviour
{
    public bool enableTestMode;

    public string gameId = "YOUR_UNITY_ADS_GAME_ID";
	
	public GUIStyle cscore;
    public GUIStyle testdrive;
    public GUIStyle missions;
    public GUIStyle mSound;
    public bool ses = true;
    private int getCoin;

	// Use this for initialization
	IEnumerator Start () {

        //AD ADD
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
        FlurryAgent.Instance.onStartSession ("YOUR_FLURRY_API_KEY");
		// finishedScreen writes this same key, so it holds the best score reached in a level.
		getCoin = PlayerPrefs.GetInt("coinScore");
		if (ses)
        {
            audio.Play();
        }
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, enableTestMode);
        }

        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {

            // Checks twice a second; the menu stays usable meanwhile because OnGUI runs separately
            // from this coroutine.
            yield return new WaitForSeconds(0.5f);
        }

        Advertisement.Show();
	}

    void Update()
    {

           
    }

    void OnDestroy()
    {
        // Closes the analytics session opened in Start when the menu object is destroyed.
        FlurryAgent.Instance.onEndSession ();

    }
	
	void OnGUI()
	{
		
        //ekranın kapsayan matrix 
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1)); 
		//coin score
		GUI.Label(new Rect(160, 260, 200, 30), "" + getCoin , cscore);
		
        //test drive
        if (GUI.Button(new Rect(258, 170, 148, 48), "", testdrive))
        {
            Application.LoadLevel("testdrive");
            //REKLAM EKLE test ekranına geçince reklam ekle
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();

        }
        //game missions select
        if (GUI.Button(new Rect(258, 110, 148, 48), "", missions))
        {
            Application.LoadLevel("levelSelectMenu");
            //REKLAM EKLE  bölümlere geçince reklam ekle
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
        //sound
        if (GUI.Button(new Rect(380, 260, 48, 48), "",mSound))
        {

            // Muting also shows an interstitial ad and loads the next one; unmuting only restarts
            // the music.
            if (ses)
            {
                //REKLAM sesi kapatırken reklam ekle
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
                ses = false;
                audio.Stop();
            }
            else
            {
                ses = true;
                audio.Play();
            }
        }


	}
}
