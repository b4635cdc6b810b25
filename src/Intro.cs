/*
 * Loads the Town scene once Escape is released or GoNextScene is set to true; it checks every
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    public bool GoNextScene;
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GoNextScene = true;
        }
        if (GoNextScene)
        {
            SceneManager.LoadScene("Town");
        }
    }
}
