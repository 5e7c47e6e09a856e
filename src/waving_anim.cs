/*
 * Ends play with a victory: game_end stops the in-game music, turns off movement, combat and
 * health, starts the win animation and faces the child toward the MC_gb object. Update then zooms
 * the main camera in.
 */
using UnityEngine;

public class waving_anim : MonoBehaviour
{
    bool win;
    public GameObject chil_obj;
    // Start is called before the first frame update
    void Start()
    {
        win= false;
    }

    // Update is called once per frame
    void Update()
    {
        if (win)
        {
            // Lerp covers part of the remaining gap each frame; from 60 with deltaTime 0.02 it
            // gives 58.98. It only approaches 9, so the stop check uses 10.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 9, 1 * Time.deltaTime);
            if (Camera.main.fieldOfView <= 10)
            {
                win = false;
            }
        }
    }

    public void game_end()
    {
        GameObject.FindGameObjectWithTag("ingamemusic").SendMessage("stop_ingame_play_vic");

        this.GetComponent<PlayerMovement>().enabled = false;
        this.GetComponent<PlayerCombat>().enabled = false;
        this.GetComponent<HealthSystem>().enabled = false;
        GetComponentInChildren<Animator>().SetBool("win", true);
        win = true;
        chil_obj.transform.LookAt(GameObject.FindGameObjectWithTag("MC_gb").transform.position);
        GetComponent<Rigidbody>().isKinematic = true;
    }
}
