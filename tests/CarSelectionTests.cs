// Runs the scripts through the example's scene. The engine stand-in's state is static, so the tests
// stay in one class, whose tests xunit runs one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarSelectionTests
{
    /// <summary>
    /// Catches console output from Start on; Frame clears it, so each value Frame returns holds one
    /// frame's lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    CarSelectionGUI gui;

    // A new start of the game, with these prefs saved (null keeps the file as it is), through its first frame.
    void Start(string savedPrefs)
    {
        // Reset below drops the cached prefs, so the first GetInt reads this file again.
        if (savedPrefs != null) File.WriteAllText(PlayerPrefs.Path, savedPrefs);
        Engine.Reset();
        Console.SetOut(output);
        gui = Scene.Build();
        Engine.RunFrame();
    }

    string Frame((float x, float y)? click = null, KeyCode? key = null)
    {
        output.GetStringBuilder().Clear();
        Engine.RunFrame(click, key);
        return output.ToString();
    }

    static string Saved => File.ReadAllText(PlayerPrefs.Path);

    /// <summary>
    /// First case: selectedCar=2 shows car 2; car0=1 is chocolate, car1=8 yellow, car3=4 magenta,
    /// and the missing car2 reads 0, blue; musicStatus 1 mutes music, soundStatus 2 leaves sound
    /// on.
    /// </summary>
    [Theory]
    [InlineData("selectedCar=2\ncar0=1\ncar1=8\ncar3=4\nmusicStatus=1\nsoundStatus=2\n",
        "shown: car 2; bodies: chocolate, yellow, blue, magenta; music muted: True; sound muted: False")]
    [InlineData("soundStatus=1\n", "shown: car 0; bodies: blue, blue, blue, blue; music muted: False; sound muted: True")]
    public void OpeningRestoresWhatWasSaved(string saved, string expected)
    {
        Start(saved);
        Assert.Equal(expected, Scene.Status(gui));
        Assert.Single(gui.cars, c => c.active);
    }

    [Fact]
    public void ASwatchPaintsTheShownCarAndSavesTheColour()
    {
        Start("selectedCar=1\n");
        // The click lands on the red swatch, paints[7]. The shown car's body turns red, the button
        // sound plays and selectTexture is drawn.
        var frame = Frame(click: (900, 150));
        Assert.Equal("shown: car 1; bodies: blue, red, blue, blue; music muted: False; sound muted: False", Scene.Status(gui));
        Assert.Contains("play buttonSound", frame);
        Assert.Contains("draw selectTexture at (864, 129.6,", frame);
        // Contains, because the file also keeps selectedCar=1.
        Assert.Contains("car1=7", Saved);
        Assert.Contains("selectedColor=7", Saved);
    }

    [Fact]
    public void AClickThatHitsNoControlChangesNothing()
    {
        Start("car0=3\n");
        // Neither point lies inside a control, so no sound plays and the saved file stays exactly
        // as written.
        var frames = Frame(click: (640, 400)) + Frame(click: (323, 150));
        Assert.Equal("shown: car 0; bodies: green, blue, blue, blue; music muted: False; sound muted: False", Scene.Status(gui));
        Assert.DoesNotContain("play", frames);
        Assert.Equal("car0=3\n", Saved);
    }

    [Fact]
    public void LeftAndRightStepThroughTheCarsWrappingAndSaveTheChoice()
    {
        Start("selectedCar=3\n");
        (float, float) left = (100, 650), right = (1150, 650);
        // From car 3, left goes to 0, wrapping past the last, then to 1; right goes to 0, then 3,
        // wrapping below the first, then 2. Each step draws the new car's parameters texture.
        foreach (var (click, car) in new[] { (left, 0), (left, 1), (right, 0), (right, 3), (right, 2) })
        {
            Assert.Contains("draw carParameters" + car, Frame(click: click));
            Assert.Equal(car, Array.FindIndex(gui.cars, c => c.active));
            Assert.Single(gui.cars, c => c.active);
        }
        // A new start that keeps the file restores car 2, the last choice saved.
        Start(null);
        Assert.Equal(2, Array.FindIndex(gui.cars, c => c.active));
    }

    [Fact]
    public void BackAndEscapeLeaveForLevelTwoAndContinueForLevelFour()
    {
        // An empty file gives no prefs, so every GetInt reads 0.
        Start("");
        // (100, 150) is Back and (1200, 150) is Continue; Escape does what Back does.
        var back = Frame(click: (100, 150));
        Assert.Contains("play buttonSound", back);
        Assert.Contains("load level 2", back);
        Assert.Contains("load level 4", Frame(click: (1200, 150)));
        Assert.Contains("load level 2", Frame(key: KeyCode.Escape));
    }

    [Fact]
    public void TheInterstitialIsAskedForOnceAndShownOnce()
    {
        Start("");
        // Split on line breaks so each console line is matched whole. Over the opening frame and
        // three more, the request and the display each appear once.
        var lines = (output + Frame() + Frame() + Frame()).Split('\n');
        Assert.Single(lines, l => l == "ad: interstitial asked for, unit " + AdmobInterstitial.InterUnit_Id);
        Assert.Single(lines, l => l == "ad: interstitial shown, unit " + AdmobInterstitial.InterUnit_Id);
    }
}
