/*
 * Play and Stats load their scenes, while Update cycles the camera background hue over a fixed
 * 40-second period.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public Camera cam;

    private const float CycleSeconds = 40;

    public void Play()
    {
        SceneManager.LoadScene("Game");
    }

    public void Stats()
    {
        SceneManager.LoadScene("Stats");
    }

    void ChangeBackground()
    {
        // Mathf.Repeat wraps Time.time / 40 into 0..1, so at 50 s the hue is 0.25.
        cam.backgroundColor = Color.HSVToRGB(Mathf.Repeat(Time.time / CycleSeconds, 1), .55f, .55f, true);
    }

    void Update()
    {
        ChangeBackground();
    }
}
