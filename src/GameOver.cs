/*
 * Shows the score saved by GameManager.GameOver. If it beats the stored high score, it becomes the
 * new HighScore and highScoreImage is revealed. Home and Restart load other scenes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    public Image highScoreImage;
    float _score;
    float _highScore;

    void Start()
    {
        _score = PlayerPrefs.GetFloat("Score", 0);
        _highScore = PlayerPrefs.GetFloat("HighScore", 0);

        // The test is strictly greater, so a score equal to the record is not saved and shows no
        // badge.
        if (_score > _highScore)
        {
            PlayerPrefs.SetFloat("HighScore", _score);
            highScoreImage.gameObject.SetActive(true);
        }

        scoreText.text = _score.ToString("0");
    }

    public void Home()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void Restart()
    {
        SceneManager.LoadScene("Game");
    }
}
