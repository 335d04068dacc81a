/*
 * Main picks the edition from the first argument and boots. Command then turns each input line
 * into engine calls. Tap and swipe go through Swipe as a press and a release on separate frames,
 * click runs a visible button's listeners and steps once, and show prints the texts of active
 * objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part for the game. It boots the first scene, then reads commands from
/// standard input, one a line, until the input ends or the game quits (see README.md).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The default edition when no argument is given. Enum.TryParse here is case-sensitive and
        // also accepts a numeric string.
        PlatformManager.PLATFORM_MANAGER _eEdition = PlatformManager.PLATFORM_MANAGER.ANDROID_RealCombat;
        // On an unknown name it prints every valid name to standard error and returns without
        // booting.
        if (args.Length > 0 && !Enum.TryParse(args[0], out _eEdition)) {
            Console.Error.WriteLine("Unknown edition " + args[0] + "; one of: " + string.Join(", ", Enum.GetNames(typeof(PlatformManager.PLATFORM_MANAGER))));
            return;
        }
        Scenes.Boot(_eEdition);
        string _strLine;
        while (!Engine.Quitting && (_strLine = Console.ReadLine()) != null) Command(_strLine);
    }

    /// <summary>
    /// The line is split on spaces with empty words dropped, so repeated spaces are harmless; the
    /// first word picks the command.
    /// </summary>
    public static void Command(string pLine)
    {
        string[] _arrWord = pLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (_arrWord.Length == 0) return;
        // Numbers use the invariant culture, so 1.5 parses the same on every machine; a word that
        // is not a number becomes NaN rather than failing here.
        float[] _arrNumber = _arrWord.Skip(1).Select(w => float.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        switch (_arrWord[0]) {
            case "wait":
                // Advances the engine by the given seconds, as in wait 2.
                Engine.Run(_arrNumber[0]);
                break;
            case "tap":
                // A tap is a swipe whose end equals its start.
                Swipe(_arrNumber[0], _arrNumber[1], _arrNumber[0], _arrNumber[1]);
                break;
            case "swipe":
                Swipe(_arrNumber[0], _arrNumber[1], _arrNumber[2], _arrNumber[3]);
                break;
            case "click":
                // Takes the first active object with exactly that name that has a Button. Buttons
                // in hidden popups are skipped until the popup shows.
                Button _bu = Engine.AllObjects.Where(o => o.activeInHierarchy && o.name == _arrWord[1]).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
                if (_bu == null) {
                    Console.WriteLine("No active button named " + _arrWord[1]);
                    break;
                }
                // Invokes the listeners directly, then steps one frame.
                _bu.onClick.Invoke();
                Engine.Step();
                break;
            case "show":
                Console.WriteLine("Scene: " + Engine.SceneName);
                // Prints each active object's Text and TextMesh; an object with both prints two
                // lines.
                foreach (GameObject obj in Engine.AllObjects.Where(o => o.activeInHierarchy)) {
                    Text _txt = obj.GetComponent<Text>();
                    TextMesh _mesh = obj.GetComponent<TextMesh>();
                    if (_txt != null) Console.WriteLine("  " + obj.name + ": " + _txt.text);
                    if (_mesh != null) Console.WriteLine("  " + obj.name + ": " + _mesh.text);
                }
                break;
            default:
                // Any other first word, including help, prints this list.
                Console.WriteLine("Commands: wait S, tap X Y, swipe X1 Y1 X2 Y2, click NAME, show");
                break;
        }
    }

    // Presses at one world point for a frame and releases at the other the next.
    static void Swipe(float pX1, float pY1, float pX2, float pY2)
    {
        // WorldToScreen turns world units into a screen point, so tap -5 0.5 presses the first
        // build spot in SPOTS.
        Engine.Press(Engine.WorldToScreen(new Vector2(pX1, pY1)));
        Engine.Step();
        Engine.Release(Engine.WorldToScreen(new Vector2(pX2, pY2)));
        Engine.Step();
    }
}
