/*
 * Places the object tagged Player at a start point when this component wakes, then spawns enemies
 * at random spawn points, one per frame, while can_gen is set and the spawn count stays positive.
 */
using UnityEngine;
using UnityEngine.Assertions.Comparers;

public class array_start_pos : MonoBehaviour
{
    public Transform player_start_pos;
    public Transform[] enemy_start_pos;
    public GameObject enemy;
    [HideInInspector]
    public bool can_gen= false;
    /// <summary>
    /// The default of -1 fails the positive check in Update, so nothing spawns until this count is
    /// set above zero.
    /// </summary>
    public int enemy_to_spawn = -1;

    int temp_random= 0;
   
 
    void Awake()
    {
        
        GameObject G= GameObject.FindGameObjectWithTag("Player");
        
            G.transform.position =player_start_pos.position;
        
    }
     
    // Update is called once per frame
    void Update()
    {
        if (can_gen )
        {
          if(enemy_to_spawn >0)
            {
                int randon  = Random.Range(0, enemy_start_pos.Length);
                // Rerolls only once, so a repeat of the last point is less likely but still
                // possible; with three points and a last index of 1, both rolls can land on 1.
                if (randon == temp_random)
                {
                    randon  = Random.Range(0, enemy_start_pos.Length);
                }
                temp_random = randon ;
                Instantiate(enemy , enemy_start_pos[randon].position , Quaternion.identity);
                enemy_to_spawn--;
            }
        }
    }
}
