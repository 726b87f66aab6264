/*
 * Moves an object toward targetPoint while isMove is true. While moving, it spins heroObject and
 * turns the object to face the target. MoveType decides what happens on arrival: once hides the
 * object, loop jumps back to the start, and pingpong swaps the target between start and end.
 */
using UnityEngine;

public enum MoveType
{
    once, loop, pingpong
}


public class MoveTest : MonoBehaviour {

    public Vector3 targetPoint;

    public float conditionValue;

    public float speed;

    public bool isMove;

    public Transform OXTrigger;
    public Transform heroObject;

    public Vector3 rotationHero;

    /// <summary>
    /// Saved in Awake from the world position, together with the inspector's targetPoint as
    /// endPoint. These two points are the ends that loop and pingpong use.
    /// </summary>
    private Vector3 startPoint;

    public MoveType moveType;

    private Vector3 tempPoint;

    private Vector3 endPoint;

    /// <summary>
    /// In pingpong, true means the next arrival sends the object back to startPoint.
    /// </summary>
    private bool flag = true;

	   
	// Use this for initialization
    void Awake()
    {
        startPoint = transform.position;
        endPoint = targetPoint;
    }
	
	// Update is called once per frame
	void Update () {

        Move();
	}


    void OnEnable()
    {
        // On enable, movement stops and the spin and trigger offset are reset. Something else must
        // set isMove to start it again. The pingpong target and flag are not reset here.
        isMove = false;
     
        heroObject.localRotation =Quaternion.identity;
        if (OXTrigger != null)
        {
            OXTrigger.localPosition = Vector3.zero;
        }
    }

    public void Move()
    {
        if (isMove)
        {
            // rotationHero is in degrees per second, scaled by frame time.
            heroObject.Rotate(rotationHero * Time.deltaTime);
            var dir=targetPoint-transform.position;
            Quaternion rotation = Quaternion.LookRotation(dir);
            transform.rotation = rotation;
            // Within conditionValue of the target a once move hides and stops;
            // loop and pingpong are handled by MoveSelect.
            if (Vector3.Distance(transform.position, targetPoint) > conditionValue)
            {
                // Moves along the local forward axis, which was just turned to face the target, so
                // each step of speed times deltaTime goes toward it.
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
            {
                Debug.Log("come on baby");
                if (moveType == MoveType.once)
                {
                    isMove = false;
                    gameObject.SetActive(false);
                }
            }

            MoveSelect();
        }
       
    }

    void MoveSelect() 
    {
        switch(moveType)
        {
            case MoveType.once:
                break;
            case MoveType.loop:
                if (Vector3.Distance(transform.position, targetPoint) < conditionValue) 
                {
                    transform.position = startPoint;
                }
               
                break;
            case MoveType.pingpong:
                // Swaps the target on each arrival. Starting at A with target B, reaching B sets
                // the target to A and flag to false. Reaching A then sets the target back to B.
                if (Vector3.Distance(transform.position, targetPoint) < conditionValue)
                {
                    if (flag)
                    {
                        targetPoint = startPoint;
                        flag = false;
                    }
                    else {
                        targetPoint = endPoint;
                        flag = true;
                    }
                   
                }
                break;
            default:
                break;
        }
    }

}
