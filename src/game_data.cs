// The number of the character chosen for the match, which the character select screen sets.
public class game_data
{
    public static game_data Instance = new game_data();
    public int ist_character_no = 0;

    public int get_ist_character_no()
    {
        return ist_character_no;
    }
}
