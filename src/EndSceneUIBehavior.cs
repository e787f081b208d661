using UnityEngine;
using UnityEngine.SceneManagement;

public class EndSceneUIBehavior : MonoBehaviour {

    /// <summary>
    /// This function loads the menu scene after a certain amount of time.
    /// </summary>
    public float timeBeforeLoadMenuScene;

	// Use this for initialization
	void Start () {
        // Returns to scene 0 after timeBeforeLoadMenuScene seconds or on Cancel, whichever comes
        // first.
        Invoke("LoadMenuScene", timeBeforeLoadMenuScene);
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetButtonDown("Cancel"))
        {
            LoadMenuScene();
        }
    }

    private void LoadMenuScene()
    {
        SceneManager.LoadScene(0);
    }
}
