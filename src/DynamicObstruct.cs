/*
 * Base for obstacles: each physics step runs the overridable ActiveMethod, but only while isActive
 * is true.
 */
using UnityEngine;

public class DynamicObstruct : MonoBehaviour
{
	public bool isActive;
	public void setDynamicStatus(bool active)
	{
		isActive = active;
	}
	
    void FixedUpdate()
    {
    	if(!isActive) return;
    	ActiveMethod();
    }
    
    public virtual void ActiveMethod()
    {
    }
    
    public virtual void CollisionActive()
    {
    }
}
