// Does the engine's part for the car selection scene: builds the scene's objects, runs the first
// frame, then one frame a line read: "click X Y" (GUI pixels from the top left) or "key Escape".
using System;
using System.Linq;
using UnityEngine;

// AddComponent runs each script's Awake at once, so Awake sees none of the fields Build fills
// after it; Start waits for the first frame.
var gui = Scene.Build();
// The opening frame runs Start once per script, then Update and OnGUI, with no input, so the
// status printed next already shows what the saved prefs restored.
Engine.RunFrame();
Console.WriteLine(Scene.Status(gui));
string line;
while ((line = Console.ReadLine()) != null)
{
    // RemoveEmptyEntries lets repeated spaces through, so "click  900  150" still gives three
    // words.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A non-numeric X or Y makes float.Parse throw, which ends the program.
    if (words.Length == 3 && words[0] == "click")
        Engine.RunFrame(click: (float.Parse(words[1]), float.Parse(words[2])));
    else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
        Engine.RunFrame(key: key);
    else
    {
        // A line of any other shape, or a key name that matches no KeyCode member, runs no frame,
        // and continue skips the status line too.
        Console.WriteLine("expected: click X Y, or key Escape");
        continue;
    }
    Console.WriteLine(Scene.Status(gui));
}

public static class Scene
{
    /// <summary>
    /// A stored colour is an index into this array, so order matters: 7 is red. Status finds a name
    /// by colour value, so the colours must differ.
    /// </summary>
    static readonly Material[] paints =
    {
        new Material { name = "blue", color = new Color(0f, 0f, 1f) },
        new Material { name = "chocolate", color = new Color(0.82f, 0.41f, 0.12f) },
        new Material { name = "cyan", color = new Color(0f, 1f, 1f) },
        new Material { name = "green", color = new Color(0f, 1f, 0f) },
        new Material { name = "magenta", color = new Color(1f, 0f, 1f) },
        new Material { name = "orange", color = new Color(1f, 0.5f, 0f) },
        new Material { name = "pink", color = new Color(1f, 0.75f, 0.8f) },
        new Material { name = "red", color = new Color(1f, 0f, 0f) },
        new Material { name = "yellow", color = new Color(1f, 0.92f, 0.02f) },
    };

    // The scene's objects, with CarSelectionGUI's fields filled as the scene fills them.
    public static CarSelectionGUI Build()
    {
        // Added before the GUI, so in every frame this script's Start, Update and OnGUI run ahead
        // of the GUI's.
        new GameObject("Admob").AddComponent<AdmobInterstitial>();
        var gui = new GameObject("CarSelection").AddComponent<CarSelectionGUI>();
        foreach (var field in typeof(CarSelectionGUI).GetFields().Where(f => f.FieldType == typeof(Texture)))
            field.SetValue(gui, new Texture { name = field.Name });
        gui.carParameters = Enumerable.Range(0, 4).Select(i => new Texture { name = "carParameters" + i }).ToArray();
        gui.cars = Enumerable.Range(0, 4).Select(i => new GameObject("car" + i) { active = false }).ToArray();
        // A body's material starts black, which matches no paint, so a body left unpainted shows
        // as an empty name in Status.
        gui.body = Enumerable.Range(0, 4).Select(i => new GameObject("body" + i)).ToArray();
        gui.colors = paints;
        gui.ramp = new GameObject("ramp");
        gui.buttonSound = new AudioClip { name = "buttonSound" };
        gui.musicSource = new AudioSource { name = "music" };
        gui.soundSource = new AudioSource { name = "sound" };
        return gui;
    }

    public static string Status(CarSelectionGUI gui) =>
        $"shown: car {Array.FindIndex(gui.cars, c => c.active)}; bodies: " +
        string.Join(", ", gui.body.Select(b => gui.colors.FirstOrDefault(m => m.color == b.renderer.material.color)?.name)) +
        $"; music muted: {gui.musicSource.mute}; sound muted: {gui.soundSource.mute}";
}
