using UnityEngine;
using UnityEngine.UI;
public class ImageLoadingS : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		// At 0.26 per second, an empty fill reaches full in about 3.85 s, which is roughly the 3 s
		// wait plus 1 s before the gameplay scene loads.
		gameObject.GetComponent<Image> ().fillAmount += .26f * Time.deltaTime;
		
		
	
	}
}
