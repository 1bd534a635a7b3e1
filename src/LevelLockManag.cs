/*
 * Hides the lock image of each completed level, where index i reads key LevelComplete(i+1). Once
 * per scene load, it applies an all-levels unlock by setting every key and enabling each level
 * button.
 */
using UnityEngine;

using UnityEngine.UI;

public class LevelLockManag : MonoBehaviour {
	
	public GameObject[] LockImage;
	public UnityEngine.UI.Button[] Levels;
	bool levelUnlockFlag;
	
	// Use this for initialization
	void Start () {
		
		for (int i =0; i< LockImage.Length; i++) {
			if(PlayerPrefs.GetInt("LevelComplete"+(i+1)) == 1)
			{
				LockImage[i].SetActive(false);
			}
			else
			{
				LockImage[i].SetActive(true);
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// levelUnlockFlag stops this from rewriting keys every frame. Levels needs at least as many
	// entries as LockImage.
	if(PlayerPrefs.GetInt("AllLevelsUnlockedStatus") == 1  && levelUnlockFlag == false)
		{
		for (int i =0; i< LockImage.Length; i++) {
			{
			PlayerPrefs.SetInt("LevelComplete"+(i+1),1);
					if(PlayerPrefs.GetInt("LevelComplete"+(i+1)) == 1)
					{
						Levels[i].interactable=true;
						LockImage[i].SetActive(false);
					}
			}
			
			}
			
			InappUnlockAl_Btn.gameObject.SetActive(false);
			levelUnlockFlag =true;
		}
	
	
	}
	
	public GameObject InappUnlockAl_Btn;
}
