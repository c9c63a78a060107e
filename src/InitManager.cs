/*
 * Loads the Game scene as soon as this first scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitManager : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene("Game");
    }

}
