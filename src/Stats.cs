/*
 * Shows the high score and games-played count from PlayerPrefs, each defaulting to 0 when unset;
 * Back returns to the main menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stats : MonoBehaviour
{
    public TextMeshProUGUI highScoreText;
    public TextMeshProUGUI numberOfGamesText;

    public void Back()
    {
        SceneManager.LoadScene("MainMenu");
    }

    void Start()
    {
        highScoreText.text = PlayerPrefs.GetFloat("HighScore", 0).ToString("0");
        numberOfGamesText.text = PlayerPrefs.GetInt("Games", 0).ToString();
    }
}
