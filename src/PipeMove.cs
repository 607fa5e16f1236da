/*
 * Gives a pipe a constant horizontal velocity at start, destroys it once it reaches x -3, and
 * GameOver stops it in place.
 */
using UnityEngine;

public class PipeMove : MonoBehaviour
{

    public float moveSpeed;
    // Use this for initialization
    void Start()
    {
        Rigidbody2D rb2d = transform.GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(moveSpeed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // This is reached only if moveSpeed is negative.
        if (transform.position.x <=-3)
        {
            Destroy(gameObject);
        }
    }

    public void GameOver()
    {
        Rigidbody2D rb2d = transform.GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(0,0);
    }
}
