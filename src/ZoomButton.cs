using UnityEngine;

public class ZoomButton : MonoBehaviour {
	
	/// <summary>
	/// Static so other scripts can read the zoom state without a reference. It keeps its value
	/// across scene loads.
	/// </summary>
	public static bool IsZoom=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Pressed()
	{
		if (!IsZoom) {
			IsZoom=true;
		}else{
			IsZoom=false;
		}
	}
}
