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
        Camera sceneCamera = Camera.main;
        if (sceneCamera == null) return;
        float x = sceneCamera.transform.position.x;
        float z = sceneCamera.transform.position.z;
        transform.position = new Vector3(x, transform.position.y, z);
    }

}
