// The host plays the engine's part for the game's scripts: it registers the build's scenes, builds
// each scene's objects when the engine loads it, runs the frames and turns typed commands into input.
// It holds no game logic.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Lines are read until input ends or EngineHost.QuitRequested turns true, so lines left
        /// after a quit are never read. When input ends without a quit having been requested,
        /// Application.Quit is called once here.
        /// </summary>
        public static void Main(string[] args)
        {
            // Start has to come before the first command, because the scene list, the scene loader
            // and the running SplashScene are all set up there.
            Start();
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
                Console.Out.Write(Run(line));
            if (!EngineHost.QuitRequested)
                Application.Quit();
        }

        /// <summary>Registers the scenes and starts the game at SplashScene, as the device does.</summary>
        public static void Start()
        {
            // Register fills EngineHost.Scenes and sets EngineHost.SceneLoader, so it must run
            // before Launch names a scene to load.
            Scenes.Register();
            EngineHost.Launch("SplashScene");
            // One second of game time runs before any command is read, so the splash scene gets
            // frames of its own first.
            EngineHost.RunSeconds(1f);
        }

        /// <summary>Runs one command and returns what it prints.</summary>
        public static string Run(string line)
        {
            // Split keeps quoted text as one word, so `tap "Top Bar/Pause Button"` gives two
            // words: tap and Top Bar/Pause Button.
            List<string> words = Split(line);
            if (words.Count == 0)
                return string.Empty;
            // The words after the command are joined back with single spaces. Runs of spaces
            // outside quotes therefore collapse to one space, while text inside quotes keeps its
            // spacing.
            string command = words[0], rest = words.Count > 1 ? string.Join(" ", words.Skip(1)) : string.Empty;
            switch (command)
            {
                case "tap":
                    return Input(rest, EngineHost.Tap, 3);
                case "hold":
                    return Input(rest, EngineHost.Hold, 1);
                case "release":
                    return Input(rest, EngineHost.Release, 2);
                case "key":
                    KeyCode key;
                    // The parse ignores case, so "key escape" gives KeyCode.Escape. Enum.TryParse
                    // also accepts a numeric string, even one that is not a defined value.
                    if (!Enum.TryParse(rest, true, out key))
                        return "no key " + rest + "\n";
                    EngineHost.PressKey(key);
                    EngineHost.RunFrames(2);
                    return string.Empty;
                case "touch":
                    // touch needs exactly two names after the command. A name that holds a space
                    // has to be quoted, or the word count is not 3.
                    GameObject a = words.Count == 3 ? Find(words[1]) : null, b = words.Count == 3 ? Find(words[2]) : null;
                    if (a == null || b == null)
                        return "touch needs two objects\n";
                    EngineHost.Touch(a, b);
                    EngineHost.RunFrames(1);
                    return string.Empty;
                case "wait":
                    float seconds;
                    // Invariant culture makes "0.5" parse with a dot whatever the machine's
                    // locale.
                    if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                        return "wait needs seconds\n";
                    EngineHost.RunSeconds(seconds);
                    return string.Empty;
                case "screen":
                    // Prints one "key: value" line for each entry. An empty set of texts prints
                    // nothing.
                    return string.Concat(EngineHost.ScreenTexts().Select(t => t.Key + ": " + t.Value + "\n"));
                case "quit":
                    Application.Quit();
                    return string.Empty;
                default:
                    return "unknown command " + command + "\n";
            }
        }

        /// <summary>
        /// Finds the object, then sends the input. If send returns false, the message is returned
        /// and no frames run.
        /// </summary>
        static string Input(string name, Func<GameObject, bool> send, int frames)
        {
            GameObject go = Find(name);
            if (go == null)
                return "no object " + name + "\n";
            if (!send(go))
                return name + " takes no input\n";
            EngineHost.RunFrames(frames);
            return string.Empty;
        }

        /// <summary>An active object by name or by an "A/B/C" path.</summary>
        public static GameObject Find(string name) { return GameObject.Find(name); }

        /// <summary>
        /// Splitting on quotes puts every odd-indexed part inside a pair of quotes, and that part
        /// is kept whole. Even-indexed parts are split on spaces and tabs. `tap "A B"` gives the
        /// parts ["tap ", "A B", ""], and so the words tap and A B. An unclosed quote takes the
        /// rest of the line as one word. Empty quotes add an empty word.
        /// </summary>
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            string[] parts = line.Trim().Split('"');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i % 2 == 1)
                    words.Add(parts[i]);
                else
                    words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return words;
        }
    }
}
