/*
 * Drives the game from typed text commands and prints what each command changed on screen. Execute
 * splits a line into words and snapshots every object under the root: its own active flag, its
 * Text and a description of its Image. It runs the command through Run, takes a second snapshot,
 * and prints each difference. Run turns built-in words into Host pointer, key and frame calls or
 * direct edits. Any other first word goes to Press, which treats it as Type.Method and calls that
 * method by reflection on a live component. Both snapshots, Find and Press walk the hierarchy in
 * the same depth-first order through All.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Takes a player's input as typed commands (shared/jobs.md), runs the frames, and prints what
    /// changed on screen: +Name (turned on), -Name (turned off), Name: text (a text changed), and
    /// Name: sprite S, colour C (an image changed).
    /// </summary>
    public sealed class CommandRunner
    {
        /// <summary>
        /// The scene root from SceneBuilder; lookups, presses and snapshots all walk the hierarchy
        /// below it, inactive objects included.
        /// </summary>
        public GameObject Root { get; }
        readonly TextWriter output;

        /// <summary>
        /// Private, so a runner only comes from Start, after the engine has been reset and the
        /// scene built.
        /// </summary>
        CommandRunner(GameObject root, TextWriter output)
        {
            Root = root;
            this.output = output;
        }

        /// <summary>A fresh engine, the saved data in that folder, the scene built and loaded.</summary>
        public static CommandRunner Start(string dataFolder, int seed, TextWriter output)
        {
            // The engine is reset with the seed before any scene object is made. The data folder
            // is created if missing and becomes the persistent data path before the scene is
            // loaded, so saved data is read from and written to that folder.
            Host.Reset(seed);
            Host.Out = output;
            Directory.CreateDirectory(dataFolder);
            Host.PersistentDataPath = dataFolder;
            GameObject root = SceneBuilder.Build();
            var runner = new CommandRunner(root, output);
            Host.LoadScene(root);
            return runner;
        }

        public void Execute(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank or all-space line does nothing: no frame runs and nothing is printed.
            if (words.Length == 0)
            {
                return;
            }
            // Taken before the command runs, so its effects show as differences from the second
            // snapshot.
            List<(GameObject, bool, string, string)> before = Snapshot();
            try
            {
                Run(words, line);
            }
            catch (CommandError error)
            {
                // Errors raised by the runner itself, such as an unknown command or object, print
                // one line and skip the change report.
                output.WriteLine($"error: {error.Message}");
                return;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // A missing word (for example "tap 3") or a word that is not a number ends here,
                // and no changes are reported.
                output.WriteLine($"error: cannot read '{line}'");
                return;
            }
            catch (Exception e)
            {
                // Any other exception is printed but does not return, so whatever the command
                // changed before it threw is still reported below.
                output.WriteLine($"exception: {e.GetType().Name}: {e.Message}");
            }
            List<(GameObject, bool, string, string)> after = Snapshot();
            // Before and after are paired by position. Both come from the same depth-first walk,
            // so each object is compared with itself as long as the command adds, removes or
            // reorders nothing under the root.
            for (int i = 0; i < after.Count; i++)
            {
                (GameObject gameObject, bool active, string text, string image) = after[i];
                // Compares activeSelf, so only an object whose own flag flipped is printed as
                // +Name or -Name, not the children a parent hides or shows with it.
                if (active != before[i].Item2)
                {
                    output.WriteLine((active ? "+" : "-") + gameObject.name);
                }
                if (text != before[i].Item3)
                {
                    output.WriteLine($"{gameObject.name}: {text}");
                }
                if (image != before[i].Item4)
                {
                    output.WriteLine($"{gameObject.name}: {image}");
                }
            }
        }

        void Run(string[] words, string line)
        {
            switch (words[0])
            {
                case "tap":
                    // A tap presses and releases at one point with one frame between, and the
                    // frame at the end of Run follows the release.
                    Host.PointerDown(Number(words[1]), Number(words[2]));
                    Host.RunFrame();
                    Host.PointerUp(Number(words[1]), Number(words[2]));
                    break;
                case "draw":
                    // For "draw 0 0 2 1" this presses at (0,0), runs a frame, and moves to (0,0)
                    // and then (2,1) with a frame after each. It then releases at (2,1), the last
                    // pair of words, and Run adds one more frame.
                    Host.PointerDown(Number(words[1]), Number(words[2]));
                    Host.RunFrame();
                    for (int i = 1; i + 1 < words.Length; i += 2)
                    {
                        Host.PointerMove(Number(words[i]), Number(words[i + 1]));
                        Host.RunFrame();
                    }
                    Host.PointerUp(Number(words[^2]), Number(words[^1]));
                    break;
                case "back":
                    Host.PressKey(KeyCode.Escape);
                    break;
                case "move":
                    Transform moved = Find(words[1]).transform;
                    // Sets world x and y and keeps the object's z, so a moved camera or car stays
                    // on its own depth.
                    moved.position = new Vector3(Number(words[2]), Number(words[3]), moved.position.z);
                    break;
                case "slide":
                    GameObject sliderObject = Find(words[1]);
                    sliderObject.GetComponent<Slider>().value = Number(words[2]);
                    // The slider's handler is called directly after the value is set, so the new
                    // value takes effect in the same command.
                    sliderObject.GetComponent<Sliders>().ChangeAccordingToSliderChange();
                    break;
                case "wait":
                    // Runs the game for the given number of seconds and returns, skipping the
                    // single extra frame the other commands get.
                    Host.Run(Number(words[1]));
                    return;
                default:
                    // The rest of the line, trimmed, is the one argument; a line with only the
                    // command word calls a method taking no arguments.
                    Press(words[0], line.Substring(words[0].Length).Trim());
                    break;
            }
            // Every command except wait ends with one more frame, so the game reacts to the input
            // before the second snapshot.
            Host.RunFrame();
        }

        /// <summary>A button: a public method on the first active object that holds that component.</summary>
        void Press(string button, string argument)
        {
            // The command must hold exactly one dot, as in "GameManager.ChangeCarPlayingState 1".
            // The part before the dot is looked up as a full type name in the game scripts'
            // assembly, so "a.b.c" or a bare word is an unknown command.
            string[] parts = button.Split('.');
            Type type = parts.Length == 2 ? typeof(GameManager).Assembly.GetType(parts[0]) : null;
            if (type == null)
            {
                throw new CommandError($"unknown command '{button}'");
            }
            // Takes the component from the first object in walk order that is active in the
            // hierarchy, so a component on a hidden panel is never pressed.
            Component component = All().Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null)
                ?? throw new CommandError($"no active object holds {parts[0]}");
            // The argument decides the overload: no text means a method with no parameters, any
            // text means one parameter. The first public instance method with that name and count
            // is used.
            int count = argument.Length == 0 ? 0 : 1;
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == count)
                ?? throw new CommandError($"{parts[0]} has no button {parts[1]} taking {count} argument(s)");
            // The whole argument text is converted to the type of that one parameter.
            object[] arguments = count == 0 ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
            try
            {
                method.Invoke(component, arguments);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the pressed method is printed with its own type and
                // message; the command then continues, so the frame still runs and changes are
                // reported.
                output.WriteLine($"exception: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        /// <summary>
        /// A bool is read as a number, so "0" is false and "1" or "0.5" is true. Other types are
        /// converted with invariant culture, so "2.5" means the same whatever the machine's locale.
        /// </summary>
        static object Convert(string text, Type type) =>
            type == typeof(bool) ? Number(text) != 0 : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

        /// <summary>
        /// Invariant culture makes the decimal point always a dot; text that is not a number throws
        /// FormatException, which Execute reports as unreadable.
        /// </summary>
        static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

        /// <summary>
        /// Inactive objects are searched too; with two objects of one name, the first in the
        /// depth-first walk wins, so a parent is found before its children.
        /// </summary>
        public GameObject Find(string name) =>
            All().FirstOrDefault(o => o.name == name) ?? throw new CommandError($"no object named {name}");

        IEnumerable<GameObject> All()
        {
            // Children are pushed last to first so they pop in their own order. The walk is
            // therefore preorder: each parent, then each of its children's subtrees, top to
            // bottom.
            var stack = new Stack<Transform>(new[] { Root.transform });
            while (stack.Count > 0)
            {
                Transform current = stack.Pop();
                yield return current.gameObject;
                for (int i = current.childCount - 1; i >= 0; i--)
                {
                    stack.Push(current.GetChild(i));
                }
            }
        }

        /// <summary>
        /// One entry per object in walk order. The text is null where there is no Text component,
        /// and the image description is null where there is no Image.
        /// </summary>
        List<(GameObject, bool, string, string)> Snapshot() =>
            All().Select(o => (o, o.activeSelf, o.GetComponent<Text>()?.text, Look(o.GetComponent<Image>()))).ToList();

        /// <summary>
        /// A missing sprite prints as an empty name after "sprite"; the colour uses Color's own
        /// string form, so any change of sprite or colour changes the string.
        /// </summary>
        static string Look(Image image) => image == null ? null : $"sprite {image.sprite?.name}, colour {image.color}";

        /// <summary>
        /// Raised for commands the runner itself cannot carry out; Execute prints only its message,
        /// without an exception type.
        /// </summary>
        sealed class CommandError : Exception
        {
            public CommandError(string message) : base(message)
            {
            }
        }
    }
}
