/*
 * Each frame moves x to the main camera's left or right visible edge around x = 0, inset by
 * distFromEdge.
 */
using UnityEngine;

public class AlignToEdge : MonoBehaviour {

	public float distFromEdge; 

	public enum Edge { Left = -1, Right = 1 }
	public Edge edge = Edge.Left;

	public void Update () {
		transform.position = new Vector3 (
			Camera.main.orthographicSize * Camera.main.aspect * (int)edge - distFromEdge * (int)edge,
			transform.position.y,
			transform.position.z
		);
	}
}
