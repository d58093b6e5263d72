using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the player's money (totalscore, saved under "totalscore"), the best score and the texts
/// that show them.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public int totalscore;
    public int score;

    public Text totalslevel;
    public Text Bestscore1;
    public Text Bestscore;

    private static ScoreManager instance;

    public static ScoreManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        totalscore = PlayerPrefs.GetInt("totalscore", 0);
    }

    /// <summary>
    /// Minutes and seconds as mm:ss; 250 gives 04:10.
    /// </summary>
    public string GetTimeString(int seconds)
    {
        return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
}
