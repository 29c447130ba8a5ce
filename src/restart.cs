using UnityEngine;

/// <summary>
/// Lives on the level's main camera. Its sound button toggles ses, which finishCollision applies
/// to the car's sound, and its restart button reloads the level.
/// </summary>
public class restart : MonoBehaviour
{
    public GUIStyle sesbutton;
    public GUIStyle restartbutton;
    public bool ses = true;

    void OnGUI()
    {
        //ekranın kapsayan matrix 
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1));

        if (GUI.Button(new Rect(440, 10, 32, 32), "", sesbutton))
        {
            ses = !ses;
        }
        if (GUI.Button(new Rect(400, 10, 32, 32), "", restartbutton))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
