using UnityEngine;

public class JShowDirection : MonoBehaviour {
    
    public Transform target;	
	public GameObject car;
    
    void	 Update(){
        
       	// show enni arrow
		Vector3 dir = target.transform.position - car.transform.position;
		// Height is dropped so the arrow only turns flat.
		dir.y = 0;
		// Below this distance the direction is too short to aim at, so the arrow keeps its last
		// rotation.
		if (dir.sqrMagnitude < 0.1){
			return;
		}
		// A world rotation, so the arrow points at the target whichever way the car turns.
		transform.rotation = Quaternion.LookRotation(-dir);
	}
}
