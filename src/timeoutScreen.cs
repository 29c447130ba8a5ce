using UnityEngine;

public class timeoutScreen : MonoBehaviour {
	
	public GUIStyle bgbox;
    public GUIStyle resbutton;
	public GUIStyle exitbutton;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Drawn only while this component is enabled; OutOfTime enables it.
	/// </summary>
	void OnGUI()
	{
        //ekranın kapsayan matrix 
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1)); 
		
		//içerik
		GUI.Box(new Rect(120,100,256,128), "",bgbox);
		//istekleri tekrar et
		if (GUI.Button(new Rect(180,155,32,32),"",resbutton))
        {
		    // Restart reloads the current scene, resetting timer and coins.
		    Application.LoadLevel(Application.loadedLevel);
	   }
	   //ana menu gönder
		if (GUI.Button(new Rect(275,155,32,32),"",exitbutton))
        {
		    Application.LoadLevel ("mainMenu");
	    }

	}
}
