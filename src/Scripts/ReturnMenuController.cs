/*
 * Loads the scene just before the active one in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnMenuController : MonoBehaviour
{
    public void returnMenu()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}
