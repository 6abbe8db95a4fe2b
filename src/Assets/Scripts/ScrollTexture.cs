/*
 * Scrolls the renderer's main texture offset by uSpeed and vSpeed per second while the game is
 * unpaused.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour
{
	public float uSpeed;
	public float vSpeed;
	
	private Material material;
	private Vector2 offset;
	private Vector2 speed;
	
	// Use this for initialization
	void Start () {
		material = renderer.material;
		offset = new Vector2();
		speed = new Vector2(uSpeed, vSpeed);
	}
	
	void FixedUpdate () {
		if (Game.isPaused) return;
		// The % 1 wraps each axis, so 0.95 plus 0.1 gives 0.05.
		offset = new Vector2((offset.x + (speed.x * Time.deltaTime)) % 1, (offset.y + (speed.y * Time.deltaTime)) % 1);
		
		material.SetTextureOffset("_MainTex", offset);
	}
}
