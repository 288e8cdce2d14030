/*
 * Ends the round as a win when anything other than a stone or the ground enters its trigger. It
 * looks up the tagged game controller at start.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    GameController gameController;

    void Start()
    {
        GameObject gameControllerobj = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerobj != null)
        {
            gameController = gameControllerobj.GetComponent<GameController>();
        }
        if (gameControllerobj == null)
        {
            Debug.Log("hee");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Stone" && other.tag != "Ground")
        {
            // Both objects are removed before the win is reported.
            Destroy(gameObject);
            Destroy(other.gameObject);
            gameController.GameGoal();
        }

    }
}
