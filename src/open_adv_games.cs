using UnityEngine;
using UnityEngine.SceneManagement;

public class open_adv_games : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Opens the store page of the game with this package id.
    /// </summary>
    public void open_link(string pkg_id)
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
    }
}
