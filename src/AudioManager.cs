/*
 * Plays background music from a playlist and randomized, distance-gated sound effects for the
 * object this component sits on. The two volume sliders write static values that every instance
 * reads. Music reads its value on each PlayMusic call, and effects read theirs on each played
 * shot. PlayMusic advances only when it is called again: it records when the current song started,
 * moves songnumber on once the song's listed length has passed, and wraps to the first song on the
 * following call. PlaySoundEffect keeps one cooldown timestamp per instance, so all effects routed
 * through one AudioManager share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Static, so every AudioManager draws its pitch and volume jitter from one shared generator.
    /// </summary>
    static System.Random randomer = new System.Random();
    bool musicIsPlaying;
    bool songtimerIsMet;

    //Sliderin arvot 
    public static float MusicVolume = .5f;
    public static float SoundVolume = .5f;


    PlaylistManager playlistmanager;
    public int songnumber = 0;
    public float songTimer = 0.0f;
    float songStartTime = 0.0f;

    float soundStartTime = 0f;
    float soundTimer = 0f;
    float soundtime = 0f;

    float stoptimer = 0f;

    float audioTimer;
    float audioTimer2;
    float audioTimer3;

    float volumechanger = 1;

    //Liukusäädin musiiikkin siirtoon
    public void MusicVolumeChanger(float slider)
    {
        MusicVolume = slider;
    }

    //Liukusäädin sound effecteille äänenvoimakkuyden mukaan
    public void SoundVolumeChanger(float slider)
    {
        SoundVolume = slider;
    }

    public void PlayMusic(AudioSource MusicPlayer, List<AudioClip> musicList, List<float> SongLengthList)
    {

        MusicPlayer.volume = MusicVolume;
        if (!MusicPlayer.isPlaying)
        {
            MusicPlayer.Play();
        }
        //Sammuttaa listan pursuamisen 
        if (songnumber >= musicList.Count)
        {
            // After the last song, songnumber equals musicList.Count and is reset here on the next
            // call, so the playlist loops; SongLengthList needs one entry per clip at the same
            // index.
            songnumber = 0;
        }
        //Tutkii onko jo soundi soimassa 
        if (!musicIsPlaying || songtimerIsMet == true)
        {
            musicIsPlaying = true;
            MusicPlayer.clip = musicList[songnumber];
            MusicPlayer.Play();
            songStartTime = Time.time;
            songtimerIsMet = false;
        }
        //vaihtaa jatkuvaa timerin arvoa ajan mukaan
        songTimer = Time.time;
        //IF skripti joka vaihtaa soundin aina vaihtuvalla piisellä. --->

        if (songTimer - songStartTime > SongLengthList[songnumber])
        {
            // The flag makes the next call load the new clip; with three songs, finishing index 2
            // moves to 3, which the next call wraps to 0 before playing.
            songtimerIsMet = true;
            if (songnumber < musicList.Count)
            {
                songnumber++;
            }
        }

    }
    public void PlaySoundEffect(AudioSource MusicPlayer, AudioClip clip, float volume, float timergoal)
    {
        //Hakee distancen objektin ja kameran välillä. 
        float distance = Vector3.Distance(transform.position, Camera.main.transform.position);
        //Sammuttaa soudin jos ei olla lähellä kyseistä objektii
        if (distance <= 30)
        {
            //vaihtaa jatkuvaa timerin arvoa ajan mukaan
            soundTimer = Time.time;
            // A shot plays only if more than timergoal seconds have passed since the last shot
            // from this instance; calls in between are dropped, not queued.
            if (soundTimer - soundtime > timergoal)
            {
                // Soundille oma randomer jokasta effectii kohden. 
                MusicPlayer.pitch = randomer.Next(95, 105) / 100f;
                // Next(95, 105) excludes 105, so the pitch above ranges from 0.95 to 1.04, and the
                // volume here is SoundVolume minus 0 to 0.19, e.g. 0.31 to 0.5 at the default 0.5.
                MusicPlayer.volume = SoundVolume - randomer.Next(0, 20) / 100f;
                soundtime = soundTimer;
                MusicPlayer.PlayOneShot(clip);
            }
        }
    }
    /// <summary>
    /// Each call applies volumechanger and then raises it by 0.1; volumechanger is shared with
    /// LowerAudioVolume and starts at 1, so each ramp continues from where the other left it.
    /// </summary>
    void IncreaseAudioVolume(AudioSource MusicPlayer, float timeInSecondsToIncrease)
    {
        float timeToTick = 0f;
        if (timeToTick < timeInSecondsToIncrease)
        {

            MusicPlayer.volume = volumechanger;
            volumechanger += 0.1f;
            timeToTick += 0.01f;
        }

    }

    void LowerAudioVolume(AudioSource MusicPlayer, float timeInSecondsToLower)
    {
        float timeToTick = 0f;
        if (timeToTick < timeInSecondsToLower)
        {

            MusicPlayer.volume = volumechanger;
            volumechanger -= 0.1f;
            timeToTick += 0.01f;
        }

    }

}
