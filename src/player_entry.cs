/*
 * Plays a character's entry: after cam_reached, a Player-tagged character starts its go animation,
 * while other characters move toward the target and spin. Update moves the object each frame but
 * checks distance only every fifth frame. Near the target it spawns the effect once, and on
 * arrival it hides itself and the listed objects, enables the game starter, spawner and camera,
 * and clears entry_character.is_entry; skip does the same handover at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player_entry : MonoBehaviour
{
    public GameObject effect;
    public GameObject[] obj_to_dis;
    public GameObject enemy_spawner;
    public GameObject game_starter;
    public GameObject game_cam;
    public GameObject entry_panel;
    public Transform target;

    public float speed = 10f;
    /// <summary>
    /// Counts frames so that the distance check runs on every fifth frame only.
    /// </summary>
    int counter = 0 ;
    int current_pt = 0;
     
    bool is_moving;
    Animator animator;
    Transform current_target;
    /// <summary>
    /// Makes sure the arrival effect is spawned only once, even though the distance stays within
    /// 1.5 across later checks.
    /// </summary>
    bool once;

     string this_game_obj_tag ;
    void Start()
    {
        once = false;
        this_game_obj_tag = this.gameObject.tag;
        current_target = target;
        animator = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(is_moving)
        {
            this.transform.position= Vector3.MoveTowards(this.transform.position , current_target.transform.position , speed * Time.deltaTime);
            counter++;
            if(counter >=5)
            {
                counter= 0;
                float distance = Vector3.Distance(this.transform.position, current_target.transform.position);

                if(distance <= 1.5)
                {
                    if(!once)
                    {
                        once = true;
                        Instantiate(effect, this.transform.position , Quaternion.identity);
                    }
                }

                // This threshold is smaller than the 1.5 effect threshold, so the effect appears
                // shortly before the handover.
                if (distance <= 0.8f)
                {
                    is_moving = false;
                    dis();
                    game_starter.SetActive(true);
                    enemy_spawner.SetActive(true);
                    game_cam.SetActive(true);
                    entry_panel.SetActive(false);
                    entry_character.is_entry = false;
                }

            }
            
        }
    }

    public void get_points()
    {
    }

    public void next_pt()
    {
        
    }
    /// <summary>
    /// Disabling this object also fires OnDisable, which stops any wait coroutine still pending.
    /// </summary>
    public void dis()
    {
        foreach(GameObject G in obj_to_dis)
        {
            G.SetActive(false);
        }
        this.gameObject.SetActive(false);
    }

    public void make_true()
    {
    }


    public void skip()
    {
        dis();
        game_starter.SetActive(true);
        enemy_spawner.SetActive(true);
        game_cam.SetActive(true);
        entry_panel.SetActive(false);
        entry_character.is_entry = false;
    }


    public void cam_reached()
    {
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1.5f);
        
        // The tag is read once in Start, so it must be set before Start runs.
        if (this_game_obj_tag == "Player")
        {
            animator.SetBool("go", true);
 
        }
        yield return null;


        if (this_game_obj_tag != "Player")
        {
             is_moving= true;
        }

        if (this_game_obj_tag != "Player")
        {
            // Requires a rotate component on this object, or GetComponent returns null and the
            // assignment throws.
            GetComponent<rotate>().enabled = true;
        }
    }


    private void OnDisable()
    {
        StopAllCoroutines();
    }
    private void OnDestroy()
    {
        StopAllCoroutines();
    }

    public void disable_charac()
    {
        this.gameObject.SetActive(false);
    }
}
