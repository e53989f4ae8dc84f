/*
 * Scrolls the main texture of one renderer every frame. The offset equals Time.time times
 * scrollSpeed, so it grows with scene time instead of adding up frame by frame.
 */
using UnityEngine;

public class OffSetScroll : MonoBehaviour {

	public static OffSetScroll myScript;
 	public Renderer rend;
 	public float scrollSpeed = 0.5f;
	
	public enum ScrollInDirection {Right, Left, Up, Down}
	public ScrollInDirection ScrollIN = ScrollInDirection.Right;
	
 	// Use this for initialization
	void Awake(){
		myScript = this;
	}
 
 	// Update is called once per frame
 	void Update () {
 		// Left and Right move the offset along y, and Up and Down move it along x. Reading
 		// rend.material gives this renderer its own material instance.
 		if(ScrollIN == ScrollInDirection.Left){
	 		float offset = Time.time * scrollSpeed;
	 		rend.material.SetTextureOffset ("_MainTex", new Vector2(0, -offset));			
		}else if(ScrollIN == ScrollInDirection.Right){
	 		float offset = Time.time * scrollSpeed;
	 		rend.material.SetTextureOffset ("_MainTex", new Vector2(0, offset));			
		}else if(ScrollIN == ScrollInDirection.Up){
	 		float offset = Time.time * scrollSpeed;
	 		rend.material.SetTextureOffset ("_MainTex", new Vector2(-offset, 0));			
		}else if(ScrollIN == ScrollInDirection.Down){
	 		float offset = Time.time * scrollSpeed;
	 		rend.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));			
		}
		
	}
}
