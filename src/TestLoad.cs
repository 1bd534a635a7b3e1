using UnityEngine;
using UnityEngine.SceneManagement;

public class TestLoad : MonoBehaviour
{
	void Start()
	{
		// Moves to the "loading" scene after 10 seconds.
		Invoke("NextScene", 10);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void NextScene(){
		SceneManager.LoadScene("loading");
	}
}
