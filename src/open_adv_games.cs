using UnityEngine;
using UnityEngine.SceneManagement;

public class open_adv_games : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Accepts a package id, but the body is empty, so calling it has no effect.
    /// </summary>
    public void open_link(string pkg_id)
    {
    }
}
