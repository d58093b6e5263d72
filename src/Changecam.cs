using UnityEngine;

/// <summary>
/// Shows the gameplay camera at camIndex and hides the others; an index with no camera shows none.
/// </summary>
public class Changecam : MonoBehaviour
{
    public int camIndex;
    public GameObject[] cameras;

    private static Changecam instance;

    public static Changecam Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].SetActive(i == camIndex);
        }
    }
}
