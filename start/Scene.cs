// The start: the Unity scene built in code, and the engine's frame loop.
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Load builds the level objects in a fixed order. Objects made with GameObject() join the
    /// scene at once, so each component added to them gets Awake as it is added. Fields set
    /// afterwards, like jumpHeight, are in place before Start, which the stub sends only at the
    /// next Step.
    /// </summary>
    public static void Load(int level)
    {
        new GameObject().With<AudioSource>().With<EuroBeat>();
        new GameObject().With<Renderer>().With<BackG>();
        Solid("Ground", 0, -5, 40, 1);
        var controller = Solid("Player", -6, -3.5f, 2, 2).With<Rigidbody2D>().AddComponent<PlayerController>();
        controller.jumpHeight = new Vector2(1, 1);
        controller.jumpRate = 1;
        // On a jump's path, above the rocks.
        Solid("Untagged", 2, 5, 2, 2).AddComponent<Goal>();
        var game = new GameObject { tag = "GameController" }.AddComponent<GameController>();
        // GameObject(true) keeps these prefabs out of the scene list, so they get no Awake, Start
        // or Update and never collide; only copies made by Instantiate run.
        game.hazzard = new GameObject(true) { tag = "Stone" }.With<Rigidbody2D>().With<Collider2D>().With<AudioSource>();
        game.hazzard.AddComponent<Stone>().explosion = new GameObject(true);
        game.pic = new GameObject(true).With<Rigidbody>().With<AudioSource>().With<MovePic>();
        game.diff = 3;
        game.gameotxt = Label();
        game.resOvertxt = Label();
        game.scoOvertxt = Label();
    }

    /// <summary>
    /// Position is the centre and localScale the full size, the box the stub's Overlap test uses.
    /// The ground's top is at y -4.5, and the player's bottom at -3.5 - 1 = -4.5 only touches it,
    /// which the strict overlap test does not count.
    /// </summary>
    static GameObject Solid(string tag, float x, float y, float width, float height) =>
        new GameObject { tag = tag, transform = { position = new Vector2(x, y), localScale = new Vector2(width, height) } }.With<Collider2D>();

    static Text Label() => new GameObject().AddComponent<Text>();

    /// <summary>
    /// Returning the GameObject rather than the component lets several components be chained on one
    /// object.
    /// </summary>
    static GameObject With<T>(this GameObject target) where T : Component, new() => target.AddComponent<T>().gameObject;

    public static void Main()
    {
        // LoadLevel calls the loader, so it must be set first.
        Application.loader = Load;
        Application.LoadLevel(0);
        // Console lines are read on a background task so the loop keeps stepping every 20 ms while
        // it waits. Each finished line is held as a button name for a single step, and a null line
        // (end of input) ends the loop.
        var typed = Task.Run(Console.ReadLine);
        for (var shown = ""; !typed.IsCompleted || typed.Result != null; Task.Delay(20).Wait())
        {
            Input.down.Clear();
            if (typed.IsCompleted)
            {
                Input.down.Add(typed.Result);
                typed = Task.Run(Console.ReadLine);
            }
            Application.Step(0.02f);
            // Only a change in the joined label texts is printed, so the console is not flooded on
            // each 20 ms step.
            var texts = string.Join(" | ", Application.scene.Select(o => o.GetComponent<Text>()?.text).OfType<string>());
            if (texts != shown)
            {
                Console.WriteLine(shown = texts);
            }
        }
    }
}
