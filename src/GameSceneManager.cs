/*
 * Loads a scene by build index through Unity's SceneManager, replacing the current scene.
 */
using VALBETIX.Utilities.General;
using UnityEngine.SceneManagement;

public class GameSceneManager : ManagerComponentBase<GameSceneManager>
{
    public void ChangeScene(int index)
    {
        SceneManager.LoadScene(index);
    }
}
