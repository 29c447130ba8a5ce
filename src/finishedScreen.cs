/*
 * Shows the end-of-level panel and keeps the saved best score current. Start reads the car's
 * finishCollision and the saved best, and Update turns collected coins into a score and saves it
 * when it beats that best. The panel is drawn only once finishCollision sets goster at the finish.
 */
using UnityEngine;

public class finishedScreen : MonoBehaviour {
	
	public GUIStyle bgbox;
    public GUIStyle nextbutton;
    public GUIStyle menubutton;
    public GUIStyle fbbutton;
    public GUIStyle score;
    public int tScore;
	public GameObject carrr;
	finishCollision coin;
    public int pScore;
    public bool goster;
    
	
	void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start () {
		coin = carrr.GetComponent("finishCollision")as finishCollision;
        pScore = PlayerPrefs.GetInt("coinScore");
	}
	
	// Update is called once per frame
	void Update () {
		// 25 points per coin, so 4 coins give 100.
		tScore = coin.coins * 25;
		
    if (tScore > pScore)
    {
        PlayerPrefs.SetInt("coinScore", tScore);
        PlayerPrefs.Save();
    }
	}
	
	void OnGUI()
	{

        //ekranın kapsayan matrix 
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1)); 
		
		//ekranı kapat açşarsa mükemmel ekran gösterme
		
 if(goster == true)
 {
    //bg kutu     
     GUI.Box(new Rect(115, 60, 250, 200), "",bgbox);
        //next level
        if (GUI.Button(new Rect(270, 240, 32, 32), "", nextbutton))
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }

        if (GUI.Button(new Rect(180, 240, 32, 32), "", menubutton))
        {
            Application.LoadLevel("mainMenu");
        }

        if (GUI.Button(new Rect(180, 190, 128, 32), "", fbbutton))
        {
        }
       //skor kodlaro
        GUI.Label(new Rect(200, 120, 32, 32), "Score : " + tScore, score);
        // pScore is read only in Start, so this shows the best from before the run, even after a
        // higher score has been saved.
        GUI.Label(new Rect(200, 140, 32, 32),  "HighScore : " + pScore, score);


    }


	}
}
