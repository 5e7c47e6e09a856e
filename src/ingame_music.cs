using UnityEngine;

// On the object tagged ingamemusic, for waving_anim.game_end.
public class ingame_music : MonoBehaviour
{
    public AudioSource ingame_audio;
    public AudioSource victory_audio;

    public void stop_ingame_play_vic()
    {
        ingame_audio.Stop();
        victory_audio.Play();
    }
}
