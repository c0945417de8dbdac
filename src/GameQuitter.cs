/*
 * Quit calls Application.Quit, which has no effect in the editor.
 */
using UnityEngine;

public class GameQuitter : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
