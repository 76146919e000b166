/*
 * Each obstacle starts at a random rotation and scale 10, shrinks by 3 per second, and destroys
 * itself about 3.3 seconds later, at scale 0.05.
 */
using UnityEngine;

public class Hexagon : MonoBehaviour
{
    public Rigidbody2D rb;

    const float ShrinkSpeed = 3f;

    void Start()
    {
        rb.rotation = Random.Range(0f, 360f);
        transform.localScale = Vector3.one * 10;
    }

    void Update()
    {
        transform.localScale -= (Vector3.one * ShrinkSpeed) * Time.deltaTime;

        if (transform.localScale.x <= 0.05f)
            Destroy(gameObject);
    }
}
