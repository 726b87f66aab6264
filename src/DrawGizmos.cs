/*
 * Draws a sphere of the chosen color and size at each assigned point's position in the Scene view.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour
{
	public Transform[] points; 
	public Color gizmosColor = Color.red; 
	public float size = 0.5f;
	
	void OnDrawGizmos()
	{ 
		Gizmos.color = gizmosColor;
		for (int i = 0; i < points.Length; ++i)
		{ 
			Gizmos.DrawSphere(points[i].position, size); 
		} 
	}
}
