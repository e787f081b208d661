/*
 * Drives the main menu by switching the enabled flag of its canvases from UI button callbacks.
 * Each Press method shows one panel and hides the others it could overlap, and the Back and Accept
 * methods return to the panel it came from. The other callbacks load scenes by build index, change
 * display settings, swap the key and controller config images, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

    public Canvas BackGroundCanvas;
    public Canvas ExitMenu;
    public Canvas StartMenu;
    public Canvas OptionsMenu;
    public Canvas KeyConfigMenu;
    public Canvas CreditsMenu;
    public GameObject keyConfigImage;
    public GameObject controllerConfigImage;


    // Use this for initialization

    private void Start()
	{
        // Each Canvas field has to be assigned in the Inspector; these calls fetch the Canvas
        // component from that same GameObject.
        BackGroundCanvas = BackGroundCanvas.GetComponent<Canvas>();
        StartMenu = StartMenu.GetComponent<Canvas>();
        ExitMenu = ExitMenu.GetComponent<Canvas>();
        OptionsMenu = OptionsMenu.GetComponent<Canvas>();
        KeyConfigMenu = KeyConfigMenu.GetComponent<Canvas>();
        CreditsMenu = CreditsMenu.GetComponent<Canvas>();
        // Only the background and start canvases stay visible at launch.
        ExitMenu.enabled = false;
        CreditsMenu.enabled = false;
        OptionsMenu.enabled = false;
        KeyConfigMenu.enabled = false;
    }
   public void KeyBindings()
   {

   }
   public void StartGame()
	{
        // Loads build index 1; Cancel in MoveCamera and the end scene script load index 0 instead.
        SceneManager.LoadScene(1);
	}
    public void ContinueGame(int level)
	{
        SceneManager.LoadScene(level);
	}
    public void OptionsPress()
    {
        OptionsMenu.enabled = true;
        ExitMenu.enabled = false;
        CreditsMenu.enabled = false;
        // Because StartMenu is hidden here, both ways out of Options re-enable it.
        StartMenu.enabled = false;
    }
    public void OptionsAcceptPress()
    {
        BackGroundCanvas.enabled = true;
        StartMenu.enabled = true;
        OptionsMenu.enabled = false;
    }
    public void OptionsBackPress()
    {
        BackGroundCanvas.enabled = true;
        StartMenu.enabled = true;
        OptionsMenu.enabled = false;
    }
	public void toggleFullscreen(bool fullscreen) {
            Debug.Log("toggle");
			Screen.fullScreen = fullscreen;
			
		}
    //Aspect Ratio
    public void SwitchAspectratio(Dropdown dropdown)
	{
		if(dropdown.value == 0)
		{
			Debug.Log("dd0" + "-16:10");
		}
		else if (dropdown.value == 1)
		{
			Debug.Log("dd1" + "-16:9");
		}
		else if (dropdown.value == 2)
		{
			Debug.Log("dd2" + "-4:3");
		}
	}
	//Resolution
    public void SwitchReso(Dropdown dropdown)
    {
		// The current fullscreen state is passed along so that changing resolution does not enter
		// or leave fullscreen.
		bool fullscreen = Screen.fullScreen;
		// Dropdown index 0 selects 1920x1200 and index 1 selects 1920x1080.
		if(dropdown.value == 0)
		{
			Debug.Log("dd0");
			Screen.SetResolution(1920, 1200, fullscreen);
		}
		else if (dropdown.value == 1)
		{
			Debug.Log("dd1");
			Screen.SetResolution(1920, 1080, fullscreen);
		}
		else if (dropdown.value == 2)
		{
			Debug.Log("dd2");
		}
    }
    public void KeyConfig()
    {

        KeyConfigMenu.enabled = true;
        OptionsMenu.enabled = false;

    }
    public void KeyConfigAcceptPress()
    {
        KeyConfigMenu.enabled = false;
        OptionsMenu.enabled = true;
    }
    public void KeyConfigBackPress()
    {
        KeyConfigMenu.enabled = false;
        OptionsMenu.enabled = true;
    }
    public void ControllerToggle(GameObject activate)
    {
        Debug.Log(activate);
        // Whichever image is passed is shown and the other hidden; any other object changes
        // nothing.
        if(activate == keyConfigImage)
        {
            Debug.Log(1);
            keyConfigImage.SetActive(true);
            controllerConfigImage.SetActive(false);
        } else if (activate == controllerConfigImage)
        {
            Debug.Log(2);
            controllerConfigImage.SetActive(true);
            keyConfigImage.SetActive(false);
        }
    }

    public void CreditsPress()
    {
        CreditsMenu.enabled = true;
        OptionsMenu.enabled = false;
        ExitMenu.enabled = false;
        StartMenu.enabled = false;
    }
    public void CreditsBackPress()
    {
        CreditsMenu.enabled = false;
        StartMenu.enabled = true;
    }
    public void ExitPress()
    {
        ExitMenu.enabled = true;
        OptionsMenu.enabled = false;
        StartMenu.enabled = false;
        CreditsMenu.enabled = false;
    }
    public void ExitNoPress()
    {
        ExitMenu.enabled = false;
        StartMenu.enabled = true;
    }
    public void ExitGame()
	{
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
	}
}
