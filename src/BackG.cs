using UnityEngine;

public class BackG : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {

        // Offset grows with time, scrolling the texture 0.1 units per second.
        Vector2 offset = new Vector2(Time.time * 0.1f, 0);
        // Find the material on this game object
        // Set the offset of the material's main texture to our calculated vector
        GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
}
