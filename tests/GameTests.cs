/*
 * xUnit tests that rebuild level 0 through Scene.Load before each test, drive the stub's frame
 * loop with Step, and read results back from the scene's Text labels and components. Step presses
 * at most one button for one frame, advances time by a chosen amount and returns the label texts
 * joined by '|', so whole screens are compared as one string. Input, time and the scene list are
 * static in the stub, so the tests share that state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Application.loader = Scene.Load;
        Application.LoadLevel(0);
        // This first step sends Start to every component before a test acts.
        Step();
    }

    static Transform Player => Get<PlayerController>()?.transform;

    static T Get<T>() => Application.scene.Select(o => o.GetComponent<T>()).SingleOrDefault(c => c != null);

    static string Step(string button = null, float seconds = 0.02f)
    {
        // A null button adds an entry that no button name matches; clearing after the step keeps a
        // press to one frame.
        Input.down.Add(button);
        Application.Step(seconds);
        Input.down.Clear();
        return string.Join("|", Application.scene.Select(o => o.GetComponent<Text>()?.text).OfType<string>());
    }

    [Fact]
    public void TimeAndBackground()
    {
        Assert.Equal("||Time : 1", Step(null, 0.1f));
        Assert.Equal(0.1f * Time.time, Get<Renderer>().material.mainTextureOffset.x);
    }

    [Fact]
    public void RockWaves()
    {
        // Lifting the player far above the rocks' path keeps a collision from ending the run while
        // rocks are counted.
        Player.position = new Vector3(0, 99, 0);
        Assert.Equal(-8, Get<Stone>().GetComponent<Rigidbody2D>().velocity.x);
        // Steps of 1.9, 0.2, 2.1 and 2.1 s end at 1.9, 2.1, 4.2 and 6.3 s. A rock moves 8 units
        // per second once stepped, so only rocks placed during the latest step can still be at x
        // 9.
        foreach (var (seconds, made) in new[] { (1.9f, 0), (0.2f, 1), (2.1f, 1), (2.1f, 0) })
        {
            Step(null, seconds);
            Assert.Equal(made, Application.scene.Count(o => o.transform.position is { x: 9, y: >= -3.5f and <= 3 }));
        }
    }

    [Fact]
    public void LosingAndRestart()
    {
        var (music, rock) = (Get<EuroBeat>(), Get<Stone>().transform);
        rock.position = new Vector3(0, -5, 0);
        Step("R");
        // Putting the rock on the player makes their boxes overlap in the next step, which the
        // stub reports as OnTriggerEnter2D on both.
        rock.position = Player.position;
        Assert.Equal("  ไอธรเกมส์แล่ววว|Press 'R' to Restart|Time : 0", Step(null, 0.1f));
        Assert.True(Player == null && Application.scene.Last().GetComponent<AudioSource>().isPlaying);
        Step("R");
        // The EuroBeat is compared by reference, so this holds only if the same music object
        // outlived the reload.
        Assert.Equal(("||Time : 0", music), (Step(), Get<EuroBeat>()));
    }

    [Fact]
    public void Winning()
    {
        Player.position = Get<Goal>().transform.position;
        Step();
        var pic = Get<MovePic>().transform;
        Assert.Equal("ไอสัสมึงหนีรอดการจับกุมไปได้ยังไงวะ|Press 'R' to Play Again|Time : 0", Step(null, 0.5f));
        Assert.True(Player == null && pic.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(11, pic.position.x);
    }

    [Fact]
    public void JumpAndDuck()
    {
        Step("Fire2");
        Assert.Equal(0.5f, Player.localScale.y);
        Step("Fire1");
        Step("Fire1");
        Assert.Equal((1f, 2f), (Player.GetComponent<Rigidbody2D>().velocity.y, Player.localScale.y));
    }
}
