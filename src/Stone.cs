/*
 * Moves a hazard left at 8 units per second. On touching anything but the ground, it spawns an
 * explosion, plays its clip, destroys itself and the other object, and ends the round as a loss.
 */
using UnityEngine;

public class Stone : MonoBehaviour {

    GameController gameController;
    public GameObject explosion;

    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = -transform.right * 8;
        GameObject gameControllerobj = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerobj != null)
        {
            gameController = gameControllerobj.GetComponent<GameController>();
        }
        if (gameControllerobj == null)
        {
            Debug.Log("kuy");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Ground contacts are ignored, and any other trigger contact ends the game.
        if (other.tag != "Ground")
        {
            Instantiate(explosion, transform.position, transform.rotation);
            // Played on its own object, since the rock is destroyed on the next line.
            AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
            Destroy(gameObject);
            Destroy(other.gameObject);
            gameController.GameOver();
        }
    }
}
