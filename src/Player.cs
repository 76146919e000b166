/*
 * Reads horizontal input each frame and orbits the origin at up to 400 degrees per second in
 * FixedUpdate; touching an Obstacle-tagged collider ends the game.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private const float Speed = 400f;
    GameManager _gameManager;
    float _movement;
    public Camera cam;

    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        _movement = Input.GetAxisRaw("Horizontal");
    }

    void FixedUpdate()
    {
        // The minus sign turns positive (rightward) input into clockwise rotation.
        transform.RotateAround(Vector3.zero, Vector3.forward, -Speed * _movement * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Obstacle"))
        {
            _gameManager.GameOver();
        }
    }
}
