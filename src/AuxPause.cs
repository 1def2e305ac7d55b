/*
 * Quits the running application when QuitGame is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AuxPause : MonoBehaviour
{
    public void QuitGame()
    {
        Application.Quit();
    }
}
