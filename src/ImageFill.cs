using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Holds no behaviour; attaching it has no effect.
/// </summary>
public class ImageFill : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
