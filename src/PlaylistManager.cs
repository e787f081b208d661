/*
 * Holds two fixed three-song playlists, one for the starting area and one for the cave, together
 * with each clip's length. They sit in a struct that MoveCamera reads and swaps into the active
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaylistManager : MonoBehaviour {
//3x normaalit biisit
    public AudioClip sound0;
    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound0cave;
    public AudioClip sound1cave;
    public AudioClip sound2cave;
    
	public GameObject caveEntranceAudioChanger;
	//struture
	public PlaylistInfo playlistinfo;
	/// <summary>
	/// musiclist and musiclengthlist are the active pair; the Original and Cave lists are the
	/// sources they get pointed at.
	/// </summary>
	public struct PlaylistInfo{
	public List<AudioClip> musiclist;
	public List<AudioClip> musiclistOriginal;
	public List<AudioClip> musiclistCave;
	public List<float> musiclengthlist;
	public List<float> songlengthlistOriginal;
	public List<float> songlengthlistCave;
	public bool IsPlayListOriginal;
	public bool IsPlayListCave;

	}
	[HideInInspector]
	public List<float> MusicInit(List<AudioClip> musicList)
    {
      // Each call fills a new musiclengthlist and returns it, so every song list gets its own.
      playlistinfo.musiclengthlist = new List<float>();
      for(int i = 0; i < musicList.Count; i++)
        {
            // AudioClip.length is in seconds, so the list holds one duration per clip, in the same
            // order as the clips.
            playlistinfo.musiclengthlist.Add(musicList[i].length);
        }
      return playlistinfo.musiclengthlist;
    }
	
	//alustetaan laulu Listit
	public void PlayListInit(){
        playlistinfo.musiclist = new List<AudioClip>();
        playlistinfo.musiclistOriginal = new List<AudioClip>();
        playlistinfo.musiclistCave = new List<AudioClip>();
        playlistinfo.musiclengthlist = new List<float>();
        playlistinfo.musiclistOriginal.Add(sound0);
        playlistinfo.musiclistOriginal.Add(sound1);
        playlistinfo.musiclistOriginal.Add(sound2);
        playlistinfo.musiclistCave.Add(sound0cave);
        playlistinfo.musiclistCave.Add(sound1cave);
        playlistinfo.musiclistCave.Add(sound2cave);
        playlistinfo.songlengthlistOriginal = MusicInit(playlistinfo.musiclistOriginal);
        // After this second call, musiclengthlist and songlengthlistCave are the same list object,
        // while songlengthlistOriginal keeps the list built by the first call.
        playlistinfo.songlengthlistCave = MusicInit(playlistinfo.musiclistCave);
     
    }
		
}
