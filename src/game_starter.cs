using UnityEngine;

// Turned on by player_entry at the end of the intro: lets the spawner generate enemies.
public class game_starter : MonoBehaviour
{
    public array_start_pos spawner;

    void Start()
    {
        spawner.can_gen = true;
    }
}
