/*
 * Runs one round of play. Update first ticks a countdown shown in countdownText. When it runs out,
 * that text is hidden, scoreText is shown and _scoreFlag is set, after which obstacles spawn and
 * the score grows each frame. The camera background hue cycles throughout. GameOver stores the
 * score and a games-played count in PlayerPrefs, then loads the GameOver scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Camera cam;
    public TextMeshProUGUI countdownText;
    public TextMeshProUGUI scoreText;
    /// <summary>
    /// Seconds left in the pre-round countdown.
    /// </summary>
    float _timeLeft = 3;
    bool _scoreFlag;
    float _score;

    private float _cycleSeconds = 40;
    const float SpawnRate = 1f;

    public GameObject hexagonPrefab;
    float _nextSpawnTime;

    void Start()
    {
        _score = 1;
        _scoreFlag = false;
        _nextSpawnTime = 0;
    }

    void Update()
    {
        Countdown();
        ChangeBackground();

        if (_scoreFlag)
        {
            SpawnObstacle();
            UpdateScore();
        }
    }

    void ChangeBackground()
    {
        // The cycle shortens by 0.001 s per frame until it reaches 5 s, so colours change faster
        // as play goes on.
        if (_cycleSeconds > 5)
            _cycleSeconds -= 0.001f;
        
        cam.backgroundColor = Color.HSVToRGB(Mathf.Repeat(Time.time / _cycleSeconds, 1), .55f, .55f, true);
    }

    void UpdateTimer(float currentTime)
    {
        // Adding 1 makes the display read 3, 2, 1 instead of 2, 1, 0; with 2.4 s left it shows 3.
        currentTime += 1;
        var seconds = Mathf.FloorToInt(currentTime % 60);
        countdownText.text = $"{seconds:0}";
    }

    void Countdown()
    {
        if (!countdownText.gameObject.activeSelf)
            return;

        _timeLeft -= Time.deltaTime;
        if (_timeLeft > 0)
        {
            UpdateTimer(_timeLeft);
        }
        else
        {
            countdownText.gameObject.SetActive(false);
            scoreText.gameObject.SetActive(true);
            _scoreFlag = true;
        }
    }

    void SpawnObstacle()
    {
        if (Time.time >= _nextSpawnTime)
        {
            Instantiate(hexagonPrefab, Vector3.zero, Quaternion.identity);
            _nextSpawnTime = Time.time + SpawnRate;
        }
    }

    void UpdateScore()
    {
        // Per-frame growth scales with time since load and a random factor between 1 and 10, so
        // scoring speeds up over the round.
        _score += (Time.timeSinceLevelLoad * Random.Range(1f, 10f) * Time.deltaTime) * 0.1f;
        scoreText.text = _score.ToString("0");
    }

    public void GameOver()
    {
        _cycleSeconds = 40;
        PlayerPrefs.SetFloat("Score", _score);
        var games = PlayerPrefs.GetInt("Games", 0);
        PlayerPrefs.SetInt("Games", games + 1);
        SceneManager.LoadScene("GameOver");
    }
}
