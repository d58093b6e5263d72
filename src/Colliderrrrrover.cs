using UnityEngine;

public class Colliderrrrrover : MonoBehaviour
{
    private static Colliderrrrrover instance;

    public static Colliderrrrrover Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Puts the player's car back at GUIManager.carpo when the player continues after game over.
    /// </summary>
    public void congame()
    {
        GameObject.FindGameObjectWithTag("Player").transform.position = GUIManager.carpo;
    }
}
