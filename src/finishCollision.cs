/*
 * Runs the player car's side of a level: a countdown clock, coin pickups and the endings of a run.
 * Awake finds the sound setting on the main camera and the cop car's waypoint follower, and Start
 * picks the clock length from the loaded scene's name. Update ticks the clock down, and at zero it
 * calls OutOfTime, which enables the timeout screen. Reaching the finish collider raises the
 * finished screen, and water or a cop car collision enables the crashed screen. Each of these
 * endings clears runTimer, which freezes the displayed time.
 */
using UnityEngine;

public class finishCollision : MonoBehaviour
{
	
	public GUIStyle coin;
	public GUIStyle time;
	/// <summary>
	/// Counted up by coin pickups; finishedScreen reads it to compute the score.
	/// </summary>
	public int coins;
    public followWayPoint arabahiz;
    public restart sesler;
    /// <summary>
    /// Set in Awake, so it is ready before Start and the trigger handlers compare it against scene
    /// names.
    /// </summary>
    string levelname;
	

	bool runTimer = true;
    private bool setTimer;
    private float timer; 
    public float timerDelay;
    public float timeLeft;

    //for minutes/seconds timer
    int min; 
    int sec; 

    private bool outOfTime;

    private void Awake()
    {
        levelname = Application.loadedLevelName;
        sesler = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<restart>();
        arabahiz = GameObject.FindGameObjectWithTag("CopCar").GetComponent<followWayPoint>();
    }
	void Start()
	{
        // Scenes not matched below keep whatever timeLeft was set in the Inspector; scene1 gets 80
        // seconds, scene2 gets 155, and scene3 through scene15 all get 272.
        if (levelname == "scene1")
        {
            timeLeft = 80f;
        }
        if (levelname == "scene2")
        {
            timeLeft = 155f;
        }
        if (levelname == "scene3")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene4")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene5")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene6")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene7")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene8")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene9")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene10")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene11")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene12")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene13")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene14")
        {
            timeLeft = 272f;
        }
        if (levelname == "scene15")
        {
            timeLeft = 272f;
        }

        //ADD MOBILL
        StartApp.StartAppWrapper.loadAd();
	}
	
	void Update()
	{
        if (sesler.ses)
        {
            gameObject.GetComponent<AudioSource>().enabled=true;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }

		//for minutes/seconds timer
		min =(int)(timeLeft/60); 
		// Computed before this frame's decrement, so the label lags one frame; 155 seconds gives
		// min 2 and sec 35.
		sec = (int)(timeLeft%60); 
		
		//to run or stop the timer
		if(runTimer)
		{
			if (timeLeft > 0.0f)
			{
				timeLeft -= 1.0f * Time.deltaTime;
			}else
			{
				// Clamps any overshoot below zero; OutOfTime clears runTimer, so this branch runs
				// only once.
				timeLeft = 0.0f;
				//call a function here when time has run out
			OutOfTime();
			}
		}
		
		//if minute(s)/second(s) timer runs
		if(setTimer)
		{
			// After time runs out, timer climbs to timerDelay, wraps back to zero and repeats.
			if(timer < timerDelay)
				timer += 1*Time.deltaTime;
			else
				timer = 0.0f;
		}
        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
	}
	
	public void OutOfTime()
	{
		
		outOfTime = true;
		setTimer = true;
		runTimer = false; //stop the main timer
       Camera.mainCamera.GetComponent<timeoutScreen>().enabled=true;
//reklam time is over
        StartApp.StartAppWrapper.showAd();
	}
	
	void OnTriggerEnter(Collider collider)
	{
		//finish collider ile bitirme
		if(collider.gameObject.name == "finishCollider")
		{
            // Finishing scene1 or scene2 stores 1 under the next scene's key and saves at once;
            // other scenes store nothing here.
            if (levelname == "scene1")
            {
                PlayerPrefs.SetInt("sahne2", 1);
                PlayerPrefs.Save();

               
            }
            if (levelname == "scene2")
            {
                PlayerPrefs.SetInt("sahne3", 1);
                PlayerPrefs.Save();


            }

            runTimer = false;
            Camera.mainCamera.GetComponent<finishedScreen>().goster = true;
            //reklam bitirme finish
            StartApp.StartAppWrapper.showAd();
		}
		
		//coin toplayınca
		if(collider.gameObject.tag == "Coins")
		{
			Destroy(collider.gameObject);
			coins = coins + 1;
            audio.Play();
		}
        //sudan gidince bitirme
	    if(collider.gameObject.tag == "water")
		{
            runTimer = false;
            Camera.mainCamera.GetComponent<crashedScreen>().enabled = true;
            
		}
	}

    void OnCollisionEnter(Collision collision)
    {
        //Player polis arabasına çarpınca bitirme
        if (collision.gameObject.tag == "CopCar")
        {
            //polis arb hareketi sıfırlama
            arabahiz.hi = Vector3.zero;
            runTimer = false;
            Camera.mainCamera.GetComponent<crashedScreen>().enabled = true;
         //reklam crash
            StartApp.StartAppWrapper.showAd();        
        }

       
 
    }

	void OnGUI()
	{

        //ekranın kapsayan matrix 
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1)); 

        //ekrana zamanı skoru basma
        string niceTime = FormatTime();
        // Positions are in a 480 by 320 layout scaled by the matrix above; on a 960 by 640 screen
        // this label lands at 20,20.
        GUI.Label(new Rect(10,10,512, 64), niceTime, time);
        GUI.Label(new Rect(340,10,512, 64), "" + coins, coin);

	}
	string FormatTime()
	{
		//for format the hour, minute and second with two digit each
		string niceTime; 
		// Pads each part to two digits: min 5 and sec 7 give 05:07.
		if(min < 10) niceTime = "0" + min.ToString() + ":"; else niceTime = min.ToString() + ":";
		if(sec < 10) niceTime = niceTime + "0" + sec.ToString(); else niceTime = niceTime + sec.ToString();
		return niceTime;
	}
}
