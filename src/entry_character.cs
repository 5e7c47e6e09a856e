/*
 * Shows only the character chosen in game_data and marks the entry sequence as running; skip
 * passes a skip message on to that same character.
 */
using UnityEngine;

public class entry_character : MonoBehaviour
{
    public GameObject[] characters;
    public static  bool is_entry= false;
    // Start is called before the first frame update
    void Start()
    {
        is_entry = true;
        foreach (GameObject ch in characters)
        {
            ch.SetActive(false);

        }
         

        characters[game_data.Instance.get_ist_character_no()].SetActive(true);
        is_entry = true;
    }

    public void skip()
    {
        // The character is found with the same game_data index as in Start.
        characters[game_data.Instance.get_ist_character_no()].SendMessage("skip");            
    }
}
