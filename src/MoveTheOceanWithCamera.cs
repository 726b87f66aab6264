using UnityEngine;

public class MoveTheOceanWithCamera : MonoBehaviour {


	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        MoveWithCamera();
	}

    void MoveWithCamera()
    {
        // Follows the camera in x and z while keeping its own height.
        float x = camera.transform.localPosition.x;
        float z = camera.transform.localPosition.z;
        transform.position = new Vector3(x, transform.localPosition.y, z);
    }

}
