/*
 * Gives a menu button an action that closes the running application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public void Quit() {
        Application.Quit();
    }
}
