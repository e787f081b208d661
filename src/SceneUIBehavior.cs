using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneUIBehavior : MonoBehaviour {

    /// <summary>
    /// This function loads the menu scene after a certain amount of time.
    /// </summary>
    public float timeBeforeLoadMenu;

	// Use this for initialization
	void Start () {
        // Returns to scene 0 after timeBeforeLoadMenu seconds, or earlier while Escape is held.
        Invoke("LoadMenuScene", timeBeforeLoadMenu);
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.Escape))
        {
            LoadMenuScene();
        }
	}

    private void LoadMenuScene()
    {
		// Build index 0 is used as the menu scene.
		Application.LoadLevel(0);
    }
}
