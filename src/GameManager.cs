using UnityEngine;

/// <summary>
/// Holds the state of the scene that GUIManager switches and follows.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum MainStates { MENU, LEVELS, GAME, PAUSE, GAMEOVER, LEVELCOMPLETE, HOWTOPLAY, QUIT }

    public MainStates mainstate;

    private static GameManager instance;

    public static GameManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }
}
