/*
 * Shows at most one panel from Modes at a time, switching the ModeSelection and MainMenuPanal
 * objects owned by a MainMenuController on the same object.
 */
using UnityEngine;

public class ModeController : MonoBehaviour {
	
	public GameObject[] Modes;
	/// <summary>
	/// -1 means no mode is selected.
	/// </summary>
	public int mode=-1;
	// Use this for initialization
	void Start () {
	
	foreach (GameObject i in Modes) {
	i.SetActive(false);
	}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void BackToModeSelection()
	{
		mode=-1;
		GetComponent<MainMenuController>().MainMenuPanal.SetActive(false);
		GetComponent<MainMenuController>().ModeSelection.SetActive(true);
		
		foreach (GameObject i in Modes) {
	i.SetActive(false);
	}
		
	}
	
	public void SelectModeNo (int mod)
	{
		
		GetComponent<MainMenuController>().ModeSelection.SetActive(false);
		Debug.Log("Mode No   "+mode);
		mode=mod;
		
		foreach (GameObject i in Modes) {
	i.SetActive(false);
	}
	// mod must be a valid index into Modes.
	Modes[mode].SetActive(true);
	}
}
