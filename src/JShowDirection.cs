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
		// Taking out the car's rotation keeps the arrow's world heading pointed at the target even
		// though it turns with the car.
		transform.rotation = Quaternion.LookRotation(-dir)*Quaternion.Inverse(car.transform.rotation);
	}
}
