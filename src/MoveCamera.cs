/*
 * Camera controller that follows one of two players and switches the area music as the camera
 * crosses a cave entrance marker. Awake wires up the required AudioManager and PlaylistManager and
 * builds the song lists. Each LateUpdate then picks the area, places the camera on the followed
 * player and polls ToggleCamera and Cancel. The area string remembers which playlist is active, so
 * the music only restarts on a crossing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(PlaylistManager))]
[RequireComponent(typeof(AudioManager))]
public class MoveCamera : MonoBehaviour {

	public GameObject playerMindy;
	public GameObject playerToby;
	//tämänhetkisten pelaajien hahmojen offkset carameraan 
	//ASETUKSET--------
	public Vector3 offset;
	public GameObject caveEntranceAudioChanger;
    public AudioSource StartAreaAudio;
    public AudioSource CaveAreaAudio;
    public float offsetMinusLimit;
    public float offsetPlusLimit;
    public float offsetcounter;
    //-----------
    private AudioManager audiomanager;
    private Transform audiochangerCave;
	private PlaylistManager playlistmanager;
    public string area = string.Empty;
	public static bool PlayerExists;

	// enum state alustetaan etukäteen
    private enum CameraState
    {
        FollowMindy,
        FollowToby
    };

    private CameraState camerastate = CameraState.FollowMindy;

	// Use this for initialization
	void Awake () {
        // caveEntranceAudioChanger must be assigned, because its x position divides the Start area
        // from the Cave area.
        audiochangerCave = caveEntranceAudioChanger.transform;
        audiomanager = GetComponent<AudioManager>();
       	playlistmanager = GetComponent<PlaylistManager>();
        playlistmanager.playlistinfo.IsPlayListCave = false;
        playlistmanager.playlistinfo.IsPlayListOriginal = false;
        // The song lists must exist before the first LateUpdate, where AreaSwitcher assigns them
        // to the active playlist.
        playlistmanager.PlayListInit();
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so the camera uses the players' final positions for the
	/// frame.
	/// </summary>
	void LateUpdate () {
		AreaSwitcher();

        switch(camerastate)
        {
            case (CameraState.FollowMindy):
                CameraMove(playerMindy, playerToby);
                Quit();
                break;

            case (CameraState.FollowToby):
                CameraMove(playerToby, playerMindy);
                Quit();
                break;
        }
	}

    private void AreaSwitcher() {
        // area starts empty, so the first frame always selects a playlist; after that, the area
        // check stops PlayMusic from restarting every frame. When the camera is at exactly the
        // marker's x, neither branch runs.
        if (transform.position.x < audiochangerCave.transform.position.x && area != "Start") {
            area = "Start";
			// Writing through playlistinfo works only because it is a field; PlaylistInfo is a
			// struct, so these assignments would not compile if it were reached through a
			// property.
			playlistmanager.playlistinfo.musiclist = playlistmanager.playlistinfo.musiclistOriginal;
			playlistmanager.playlistinfo.musiclengthlist = playlistmanager.playlistinfo.songlengthlistOriginal;
            playlistmanager.playlistinfo.IsPlayListOriginal = true;
            playlistmanager.playlistinfo.IsPlayListCave = false;
            CaveAreaAudio.Stop();
			audiomanager.PlayMusic(StartAreaAudio, playlistmanager.playlistinfo.musiclist, playlistmanager.playlistinfo.musiclengthlist);
        }
        else if (transform.position.x > audiochangerCave.transform.position.x && area != "Cave") {
            area = "Cave";
            playlistmanager.playlistinfo.musiclist = playlistmanager.playlistinfo.musiclistCave;
            playlistmanager.playlistinfo.musiclengthlist = playlistmanager.playlistinfo.songlengthlistCave;
            playlistmanager.playlistinfo.IsPlayListCave = true;
            playlistmanager.playlistinfo.IsPlayListOriginal = false;
            StartAreaAudio.Stop();
			audiomanager.PlayMusic(CaveAreaAudio, playlistmanager.playlistinfo.musiclist, playlistmanager.playlistinfo.musiclengthlist);
        }


        // Volume is refreshed every frame from the static AudioManager.MusicVolume, so a volume
        // change applies to the playing track at once.
        if (area == "Cave") {
            CaveAreaAudio.volume = AudioManager.MusicVolume;
        }

        if(area == "Start") {
            StartAreaAudio.volume = AudioManager.MusicVolume;
        }
    }

    private void Quit() {
        if (Input.GetButtonDown("Cancel")) {
            Application.LoadLevel(0);
            Debug.Log("EXITTI");
        }
    }

	/// <summary>
	/// Places the camera at the followed player's x, with offset added to y and z; offset.x is
	/// ignored. Both branches do the same thing, so when the two players share an x the camera
	/// stays put and ToggleCamera is ignored that frame.
	/// </summary>
	private void CameraMove(GameObject player, GameObject playerToOffset) {
        if (player.transform.position.x > playerToOffset.transform.position.x)
        {
            transform.position = new Vector3(player.transform.position.x ,
            player.transform.position.y + offset.y, player.transform.position.z + offset.z);
            if (Input.GetButtonDown("ToggleCamera") && camerastate == CameraState.FollowMindy)
            {
                camerastate = CameraState.FollowToby;
            }
            else if (Input.GetButtonDown("ToggleCamera") && camerastate == CameraState.FollowToby)
            {
                camerastate = CameraState.FollowMindy;
            }
        }
        else if (player.transform.position.x < playerToOffset.transform.position.x)
        {
			transform.position = new Vector3(player.transform.position.x ,
            player.transform.position.y + offset.y, player.transform.position.z + offset.z);
            if (Input.GetButtonDown("ToggleCamera") && camerastate == CameraState.FollowMindy)
            {
                camerastate = CameraState.FollowToby;
            }
            else if (Input.GetButtonDown("ToggleCamera") && camerastate == CameraState.FollowToby)
            {
                camerastate = CameraState.FollowMindy;
            }
        }
    }
}
