// The start: does the engine's host part. It builds each scene as its scene file would, then plays
// one frame for each line of standard input and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Every LoadScene call, this first one included, clears the objects and then runs Build with the
// scene name, so Intro starts with just the menu.
PlayerLoop.load = Build;
SceneManager.LoadScene("Intro");
// Reading stops at the end of input or once a script calls Application.Quit, which sets quit.
for (string line; !PlayerLoop.quit && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', 2);
    var frames = 1;
    // A key name alone, or followed by a count, presses that key on that many frames, each one
    // printed; "LeftArrow 90" plays 90. A count that is not a number makes this condition false,
    // and the line falls through to the other commands and ends as unknown.
    if (Enum.GetNames<KeyCode>().Contains(words[0]) && (words.Length == 1 || int.TryParse(words[1], out frames)))
    {
        for (var i = 0; i < frames; i++)
        {
            Input.Press(Enum.Parse<KeyCode>(words[0]));
            Frame();
        }
        // Skips the shared Frame below, since every pressed frame has already been played and
        // printed; a count of 0 prints nothing.
        continue;
    }
    if (words[0] == "pocket" && words.Length > 1)
    {
        // The first object with that tag, as in "pocket Purple", is handed to the pocket's
        // OnTriggerEnter as if it had rolled in.
        var ball = PlayerLoop.objects.FirstOrDefault(o => o.tag == words[1]);
        if (ball == null)
            Console.WriteLine("no " + words[1] + " on the table");
        else
            PlayerLoop.Trigger(((Ink)Object.FindObjectOfType(typeof(Ink))).gameObject, ball.GetComponent<Collider>());
    }
    else if (line == "rest")
    {
        // Stops every body on the table; in Game only the cue ball has one.
        foreach (var body in PlayerLoop.objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            body.velocity = new Vector3(0, 0, 0);
    }
    else if (line.Split('.') is [var type, var name])
    {
        // A button click: a public method of the scene's script of that type.
        var script = PlayerLoop.objects.Select(o => o.GetComponent<MonoBehaviour>()).FirstOrDefault(s => s?.GetType().Name == type);
        // Only public instance methods with no parameters that are declared on that exact type
        // match, so "Pause.resume" works but inherited members do not.
        var method = script?.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        if (method == null)
            Console.WriteLine("no button " + line);
        else
            method.Invoke(script, null);
    }
    else if (line != "")
        Console.WriteLine("unknown command: " + line);
    // Every other line, an empty or unknown one included, plays one frame so that its effect is
    // printed.
    Frame();
}

static void Frame()
{
    // The frame runs first, so the printed state includes this frame's Updates.
    PlayerLoop.Frame();
    var screen = PlayerLoop.scene;
    // Labels follow the scene name in creation order, each as its object's name, "=" and its text.
    foreach (var label in PlayerLoop.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
        screen += " | " + label.gameObject.name + "=" + label.text;
    if (Object.FindObjectOfType(typeof(Pause)) is Pause pause)
        screen += " | panel " + (pause.Panel.activeSelf ? "shown" : "hidden");
    if (Object.FindObjectOfType(typeof(cueBall)) is cueBall cue)
        screen += " | cue ball at " + Show(cue.ball.transform.position) + " moving " + Show(cue.ball.velocity);
    Console.WriteLine(screen);
}

// Up to two decimals with trailing zeros dropped: 40.0 prints as 40 and 1.5 as 1.5.
static string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";

static Text Label(string name) => new GameObject(name).AddComponent<Text>();

// Every scene holds the menu; Game holds the table as well.
static void Build(string scene)
{
    new GameObject("menu").AddComponent<LoadScenes>();
    if (scene != "Game")
        return;
    var players = new GameObject("players").AddComponent<PlayerManagment>();
    players.turntext = Label("turn");
    var cue = new GameObject("cue").AddComponent<cueBall>();
    // Only the cue ball gets a Rigidbody, so it is the one body that can move and the one that
    // "rest" stops.
    cue.ball = Ball("cue ball").AddComponent<Rigidbody>();
    cue.cue = cue.gameObject;
    cue.minV = 0.1f;
    cue.forceText = Label("force");
    // Seven balls of each colour plus the black make fifteen object balls besides the cue ball.
    for (var i = 0; i < 7; i++)
    {
        Ball("Purple");
        Ball("Blue");
    }
    Ball("black");
    // The pocket's Ink script is what "pocket" triggers; it shares the players object with the
    // turn label.
    var pocket = new GameObject("pocket").AddComponent<Ink>();
    pocket.purpleText = Label("purple");
    pocket.blueText = Label("blue");
    pocket.playerManagment = players;
    var board = new GameObject("score").AddComponent<score>();
    board.blueText = Label("blue remaining");
    board.purpleText = Label("purple remaining");
    board.game = pocket;
    var pause = new GameObject("pause").AddComponent<Pause>();
    pause.Panel = new GameObject("panel");
    // The panel starts hidden, so the first printed frame of Game reports "panel hidden".
    pause.Panel.SetActive(false);
}

static GameObject Ball(string tag)
{
    // The name is the tag too, so a ball is printed and found under the same word.
    var ball = new GameObject(tag) { tag = tag };
    ball.AddComponent<Collider>();
    return ball;
}
