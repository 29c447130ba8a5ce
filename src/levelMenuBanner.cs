using UnityEngine;

public class levelMenuBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Shows the bottom banner on the level menu; the level itself removes it each frame.
        StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC,
    StartApp.StartAppWrapper.BannerPosition.BOTTOM);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
