/*
 * Keeps this object 25 units ahead of the main camera on z every frame. playFireWork, skipped in
 * the Tutorial scene, activates three fireworks at 1, 1.5 and 2 s. After 10 s, fireWorkOver puts
 * them back under this object at fixed local offsets and hides them. fireworks needs at least
 * three entries.
 */
using UnityEngine;
//GS.RL.04B:雪花飘落效果(烟花)
public class SnowMove : MonoBehaviour
{
    public GameObject mainCamera; // 场景摄像机
    private Transform _transform; // 自身transform
    private Vector3 position;
    public GameObject[] fireworks;

    // Use this for initialization
    void Start()
    {
        _transform = transform;
    }

    void playFireWork()
    {
        if (PlayerSession.getInstance().gameSceneTime == GameSceneTypeEnum.Tutorial)
            return;
        Invoke("playFireWorkA", 1F);
        Invoke("playFireWorkB", 1.5F);
        Invoke("playFireWorkC", 2.0F);
        Invoke("fireWorkOver", 10.0F);
    }

    void playFireWorkA()
    {
        // Detached so that Update moving this object does not drag the firework while it plays.
        fireworks[0].transform.parent = null;
        fireworks[0].SetActive(true);
    }

    void playFireWorkB()
    {
        fireworks[1].transform.parent = null;
        fireworks[1].SetActive(true);
    }

    void playFireWorkC()
    {
        fireworks[2].transform.parent = null;
        fireworks[2].SetActive(true);
    }

    void fireWorkOver()
    {
        // Each firework gets a fixed local spot again, so the next show starts from the same
        // layout.
        fireworks[0].transform.parent = this.gameObject.transform;
        fireworks[0].transform.localPosition = new Vector3(0, -4, 50);
        fireworks[0].SetActive(false);

        fireworks[1].transform.parent = this.gameObject.transform;
        fireworks[1].transform.localPosition = new Vector3(-1.65f, -3, 50);
        fireworks[1].SetActive(false);

        fireworks[2].transform.parent = this.gameObject.transform;
        fireworks[2].transform.localPosition = new Vector3(1.65f, -2f, 50);
        fireworks[2].SetActive(false);
    }

    void Update()
    {
        position = mainCamera.transform.position;
        // Only z follows the camera; x and y keep their current values.
        _transform.position = new Vector3(_transform.position.x, _transform.position.y, position.z + 25f);
    }

}
