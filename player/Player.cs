/*
 * Runs the game as a console program. Constructing a Player reads the library and hands
 * Scenes.Build to StandIn before loading scene 0. Main then feeds each input line to Execute until
 * input ends or the application quits. Execute turns a command into frames or pointer events, then
 * prints the canvas tree and the live cameras. The last hovered button is kept between commands so
 * it can be left before the next one is entered.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GamePlayer
{
    /// <summary>
    /// The start: loads the library, builds scene 0, then runs one typed command a line and
    /// prints the screen after it.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// The path is relative to the executable's folder, not the working directory. As a field
        /// initializer it runs before the constructor body, so Scenes receives a filled library.
        /// </summary>
        public readonly LibraryFile library = new LibraryFile(Path.Combine(AppContext.BaseDirectory, "Data", "Library.txt"));
        public bool quit;

        private readonly Scenes scenes;
        /// <summary>
        /// Remembered so the next hover can send this button OnPointerExit before entering another.
        /// </summary>
        private Button hovered;

        public Player()
        {
            scenes = new Scenes(library);
            // Assigned before StandIn.Load(0) so the builder is in place for the first load.
            StandIn.BuildScene = scenes.Build;
            // A game button that calls Application.Quit stops both Main's loop and any running
            // wait.
            Application.quitting += () => quit = true;
            StandIn.Load(0);
            PrintScreen();
        }

        public static void Main()
        {
            Player player = new Player();
            string line;

            // ReadLine gives null at the end of input, which ends the program just as quitting
            // does.
            while (!player.quit && (line = Console.ReadLine()) != null)
            {
                player.Execute(line);
            }
        }

        /// <summary>
        /// wait SECONDS, click LABEL or hover LABEL; a click or hover runs one frame.
        /// </summary>
        public void Execute(string line)
        {
            // Splitting into at most two parts keeps spaces inside labels: "click HOW TO PLAY"
            // gives "click" and "HOW TO PLAY".
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";

            switch (words[0].ToLowerInvariant())
            {
                // The span is rounded to the nearest whole number of frames, so zero, a negative
                // value or a span under half a frame runs no frame but still prints. "wait abc"
                // fails the guard and falls through to the unknown command message.
                case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                    for (int frames = (int)Math.Round(seconds / StandIn.FrameTime); frames > 0 && !quit; frames--)
                    {
                        StandIn.Step();
                    }
                    break;
                case "click" when Find(argument) is Button button:
                    // The click reaches the button directly, without a hover. The frame that
                    // follows lets its effects show in the printed screen.
                    button.OnPointerClick(new PointerEventData());
                    StandIn.Step();
                    break;
                case "hover" when Find(argument) is Button button:
                    // Hovering the same button twice sends it an exit and then an enter.
                    if (hovered != null)
                    {
                        hovered.GetComponent<IPointerExitHandler>()?.OnPointerExit(new PointerEventData());
                    }

                    hovered = button;
                    button.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(new PointerEventData());
                    StandIn.Step();
                    break;
                // Reached when Find returns null. No frame runs and the screen is not printed.
                case "click":
                case "hover":
                    Console.WriteLine($"no button \"{argument}\" on screen");
                    return;
                // An empty line also lands here, as "unknown command: ".
                default:
                    Console.WriteLine("unknown command: " + line.Trim());
                    return;
            }

            PrintScreen();
        }

        /// <summary>
        /// The first active button whose name or one of whose texts is label, case aside.
        /// </summary>
        private static Button Find(string label)
        {
            // The name is checked before any TMP_Text under the button, such as its Label child.
            // When two buttons match, the one FindObjectsOfType lists first wins.
            return UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => Same(b.gameObject.name, label) || b.GetComponentsInChildren<TMP_Text>().Any(t => Same(t.text, label)));
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        #region Screen

        /// <summary>
        /// The live camera, then each active button with its size and each active text, indented
        /// under its button; colours other than white as #RRGGBB.
        /// </summary>
        private void PrintScreen()
        {
            // For example "== 1.50 s", formatted the same under every locale.
            Console.WriteLine($"== {Time.time.ToString("0.00", CultureInfo.InvariantCulture)} s");
            // For example "Crowd Camera / Stage Camera / Vcam 1". The home scene adds no cameras,
            // so there the line is left out.
            string live = string.Join(" / ", scenes.cameras.Where(c => c.activeInHierarchy).Select(c => c.name));

            if (live != "")
            {
                Console.WriteLine("camera: " + live);
            }

            // Only the canvas subtree is printed. Roots such as Managers, the cameras and the
            // prefabs never appear.
            Print(scenes.canvas.transform, "");
        }

        private static void Print(Transform node, string indent)
        {
            // Returning here skips the whole subtree, prefabs included.
            if (!node.gameObject.activeInHierarchy)
            {
                return;
            }

            Button button = node.GetComponent<Button>();
            TMP_Text text = node.GetComponent<TMP_Text>();

            if (button != null)
            {
                // A button's transform must be a RectTransform for this cast. The shown size is
                // sizeDelta times scale, rounded: 160x80 at scale 0.5 prints "80x40".
                Vector2 size = ((RectTransform)node).sizeDelta;
                Console.WriteLine($"{indent}[{node.gameObject.name}] {size.x * node.localScale.x:0}x{size.y * node.localScale.y:0}{Colour(button.image.color)}");
                // The button's own text and its children print two spaces further in, under the
                // button.
                indent += "  ";
            }

            if (text != null && text.text != "")
            {
                // The lazy pattern strips each rich-text tag separately: "<b>Hi</b> <i>there</i>"
                // prints "Hi there".
                Console.WriteLine(indent + Regex.Replace(text.text, "<.*?>", "") + Colour(text.color));
            }

            foreach (Transform child in node)
            {
                Print(child, indent);
            }
        }

        private static string Colour(Color c)
        {
            // Alpha is ignored and channels are truncated: (1, 0, 0.5) prints " #FF007F".
            return c.r == 1 && c.g == 1 && c.b == 1 ? "" : $" #{(int)(c.r * 255):X2}{(int)(c.g * 255):X2}{(int)(c.b * 255):X2}";
        }

        #endregion
    }
}
