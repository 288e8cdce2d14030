/*
 * Runs one round: it spawns hazards in waves, counts elapsed time as the score, and shows win or
 * loss text. Goal and Stone call GameGoal or GameOver, which stop the score, and Update then
 * offers a restart on R that reloads the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject hazzard;
    public GameObject pic;
    public int diff;

    public Text gameotxt;
    public Text resOvertxt;
    public Text scoOvertxt;

    private float timer;
    private float score;
    private bool gameOver;
    private bool restart;
    private bool gameGoal;


    void Start()
    {
        gameOver = false;
        restart = false;
        gameGoal = false;
        StartCoroutine(SpawnWave());
        timer = 0;
        score = 0;
        gameotxt.text = "";
        resOvertxt.text = "";
        scoOvertxt.text = "Time : 0";
    }

    void UpdateScore()
    {
        timer += Time.deltaTime;

        // Adds one point for each 0.1 s of accumulated time. Subtracting 0.1 keeps the leftover
        // time, so 0.13 s leaves 0.03 s toward the next point.
        if (timer > 0.1f && !gameOver && !gameGoal)
        {
            score++;
            scoOvertxt.text = "Time : " + score;
            timer -= 0.1f;
        }
    }

    public void GameGoal()
    {
        gameotxt.text = "ไอสัสมึงหนีรอดการจับกุมไปได้ยังไงวะ";
        // Spawns the picture at x 12 when the round is won.
        Instantiate(pic, new Vector3(12.0f, 0.0f, 0.0f), Quaternion.identity);
        gameGoal = true;
     }

    public void GameOver()
    {
        gameotxt.text = "  ไอธรเกมส์แล่ววว";
        gameOver = true;
    }

    void Update()
    {
        UpdateScore();

        if (gameOver)
        {
            restart = true;
            resOvertxt.text = "Press 'R' to Restart";
        }
        if (gameGoal)
        {
            restart = true;
            resOvertxt.text = "Press 'R' to Play Again";
        }
        if (restart)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }

    IEnumerator SpawnWave()
    {

        while (true)
        {
            // Each wave spawns diff hazards 2 s apart, then waits another 2 s, so with diff 3 a
            // wave lasts 8 s.
            for(int i = 0; i < diff; i++)
            {
                Vector2 spawnPosition = new Vector2(9.0f, Random.Range(-3.5f, 3.0f));
                Quaternion spawnRotation = Quaternion.identity;
                Instantiate(hazzard, spawnPosition, spawnRotation);
                yield return new WaitForSeconds(2.0f);
            }
            yield return new WaitForSeconds(2.0f);
        }
    }
}
