/*
 * Holds only two panel references, which the mode-selection code switches.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	public GameObject MainMenuPanal;
	public GameObject ModeSelection;
}
