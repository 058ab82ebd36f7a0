/*
 * Destroys this component as soon as it wakes, so none of its screenshot settings are read.
 */
using UnityEngine; 

public class TakeScreenshot : MonoBehaviour 
{ 
	public int resolution = 2; 
	
	public string filePath = "c:/tmp/";
	public string imageName = "Screenshot"; 
	
	public bool saveIndex = false;
	public bool resetIndex = false;
	
	private int index;

	void Awake() {
		Destroy(this);
    }
}
