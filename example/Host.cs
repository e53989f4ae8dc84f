// Does the engine's part for the typed commands: a button click is a call of a script's public
// method; "wait", "show", "prefs", "touch" and "drive" run frames, print the screen, print the prefs,
// send the truck a trigger message and move the truck.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each input line into one action: Do splits the line into words and sends the first word to
/// a built-in command or, when it names none, to Call, which reads it as Class.Method. Call finds a
/// MonoBehaviour type by reflection and tries the method's overloads until one accepts the
/// remaining words as arguments. It invokes that overload on the script's myScript or on the first
/// scene object that holds the script. Show prints the scene state and then sends OnGUI to every
/// active object. Main calls Start once before the first Do.
/// </summary>
public static class Host
{
    // Roots that hold the managers, the UI and the objects kept across scenes; the rest is the world.
    static readonly string[] NotWorld = { "Managers", "Canvas", "SoundsManager", "UtilityRS", "Services" };

    /// <summary>A clean world with the Menu scene loaded and its first frame run.</summary>
    public static void Start()
    {
        // Registration comes before Reset and the load, so Engine knows the Menu builder when Menu
        // is loaded.
        Scenes.Register();
        Engine.Reset();
        Application.LoadLevel("Menu");
        Engine.Frame();
    }

    public static void Do(string line)
    {
        // Spaces and tabs both separate words, and runs of them give no empty words, so "  wait 2
        // " becomes wait and 2; a blank line does nothing.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // A missing argument throws IndexOutOfRangeException at words[1] and an
                    // unreadable one throws FormatException; the catch below handles both. Words
                    // after the first argument are ignored.
                    Engine.Run(Number(words[1]));
                    break;
                case "show":
                    Show();
                    break;
                case "prefs":
                    Engine.Prefs().ForEach(Console.WriteLine);
                    break;
                case "touch":
                    Touch(words[1]);
                    break;
                case "drive":
                    Drive(Number(words[1]));
                    break;
                default:
                    Call(words);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // Only those two exception types become this message; any other exception leaves Do.
            Console.WriteLine("bad argument: " + line);
        }
    }

    static float Number(string word)
    {
        // InvariantCulture makes the dot the decimal separator on any machine, so wait 0.5 reads
        // as half.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Call(string[] words)
    {
        // GameManager.Call_LF splits into GameManager and Call_LF; a word with no dot, or with
        // more than one, finds no type and prints the unknown message.
        string[] name = words[0].Split('.');
        Type type = name.Length == 2 ? Type(name[0]) : null;
        if (type == null)
        {
            Console.WriteLine("unknown class or command: " + words[0]);
            return;
        }
        // Static, instance, public and non-public methods all count, so private handlers can be
        // called too; every overload with that name is collected.
        MethodInfo[] methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                                   .Where(m => m.Name == name[1]).ToArray();
        if (methods.Length == 0)
        {
            Console.WriteLine("unknown method: " + words[0]);
            return;
        }
        // Overloads are tried in the order reflection returns them. Only the first whose
        // parameters accept the words is invoked; if none does, the loop ends at the bad-argument
        // message below.
        foreach (MethodInfo method in methods)
        {
            object[] args = Arguments(method.GetParameters(), words.Skip(1).ToArray());
            if (args == null)
                continue;
            // The target is looked up only after an overload's arguments fit; static methods need
            // none.
            object target = method.IsStatic ? null : Target(type);
            if (!method.IsStatic && target == null)
            {
                Console.WriteLine("no " + name[0] + " in the scene");
                // A missing target ends the command rather than trying another overload.
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Exceptions thrown inside the called method arrive wrapped in
                // TargetInvocationException and go to Engine.Report instead of leaving Do.
                Engine.Report(e);
            }
            return;
        }
        Console.WriteLine("bad argument for " + words[0] + ": " + string.Join(" ", words.Skip(1)));
    }

    static Type Type(string name)
    {
        // GameManager's assembly is searched before MyAdsManager's, and the first hit deriving
        // from MonoBehaviour is taken. Assembly.GetType needs the full name and gives null when
        // there is none, so a class that is not a script reads as unknown.
        return new[] { typeof(GameManager).Assembly, typeof(MyAdsManager).Assembly }
            .Select(a => a.GetType(name)).FirstOrDefault(t => t != null && typeof(MonoBehaviour).IsAssignableFrom(t));
    }

    // The script's myScript when it has one, or else the scene object that holds one.
    static object Target(Type type)
    {
        // The is pattern rejects a C# null, and found != null uses Unity's comparison, which also
        // counts a destroyed object as null. A stale myScript therefore falls through to the scene
        // search.
        FieldInfo single = type.GetField("myScript", BindingFlags.Public | BindingFlags.Static);
        if (single != null && single.GetValue(null) is UnityEngine.Object found && found != null)
            return found;
        // The first object in Engine.Objects with the component wins, active or not; the result is
        // null when none has it.
        return Engine.Objects.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
    }

    static object[] Arguments(ParameterInfo[] parameters, string[] words)
    {
        // Example for Foo(int a, bool b = true): the words 3 give [3, true]; 3 x y gives null
        // because there are more words than parameters; no words give null because a has no
        // default.
        if (words.Length > parameters.Length)
            return null;
        object[] args = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            if (i >= words.Length)
            {
                if (!parameters[i].HasDefaultValue)
                    return null;
                args[i] = parameters[i].DefaultValue;
                continue;
            }
            args[i] = Argument(parameters[i].ParameterType, words[i]);
            // Argument returns null for a word it cannot read as the parameter's type, which
            // rejects the whole overload.
            if (args[i] == null)
                return null;
        }
        return args;
    }

    static object Argument(Type type, string word)
    {
        if (type == typeof(string))
            return word;
        // Name or tag matches, first in Engine.Objects, inactive objects included; no match gives
        // null and rejects the overload.
        if (type == typeof(GameObject))
            return Engine.Objects.FirstOrDefault(g => g.name == word || g.tag == word);
        if (type.IsEnum)
            return Enum.TryParse(type, word, false, out object value) && Enum.IsDefined(type, value) ? value : null;
        if (type == typeof(int))
            return int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : null;
        if (type == typeof(float))
            return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : null;
        // bool.TryParse takes true or false in any letter case.
        if (type == typeof(bool))
            return bool.TryParse(word, out bool b) ? b : null;
        // Other parameter types cannot be typed on a line, so overloads that use them are never
        // picked.
        return null;
    }

    static GameObject Truck()
    {
        // The truck is whatever GameManager.myScript.MyPlayer holds. It is null when there is no
        // live GameManager, as in the menu, or when no truck is set.
        GameObject truck = GameManager.myScript != null ? GameManager.myScript.MyPlayer : null;
        if (truck == null)
            Console.WriteLine("no truck in the scene");
        return truck;
    }

    /// <summary>The truck runs into the object with that tag: the engine's trigger message.</summary>
    static void Touch(string tag)
    {
        // Only active objects count and the first match is used; the collider passed on is that
        // object's own.
        GameObject hit = Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        if (hit == null)
        {
            Console.WriteLine("nothing tagged " + tag);
            return;
        }
        GameObject truck = Truck();
        if (truck != null)
            Engine.Message(truck, "OnTriggerEnter", hit.GetComponent<Collider>());
    }

    static void Drive(float x)
    {
        GameObject truck = Truck();
        if (truck != null)
        {
            Vector3 at = truck.transform.position;
            // Only x changes: drive 150 puts the truck at x 150 with its height and depth kept.
            // Its Rigidbody is not touched.
            truck.transform.position = new Vector3(x, at.y, at.z);
        }
    }

    static void Show()
    {
        // The header line gives time with two decimals and timeScale in its default format.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0}  time {1:F2}  timeScale {2}",
                                        Application.loadedLevelName, Time.time, Time.timeScale));
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string path = Path(go);
            // An object gets a position line when its root is not in NotWorld and it is either a
            // root or has a Rigidbody. Mine is listed, Canvas/PanelTime is not, and an active
            // ghost's Body child is.
            if (!NotWorld.Contains(path.Split('/')[0]) && (go.transform.parent == null || go.GetComponent<Rigidbody>() != null))
                Console.WriteLine("object " + path + " at " + go.transform.position);
            // Objects scaled to nothing, here or above, print only the position line. A button
            // that Scenes.Fill shrank appears only once it is scaled back up.
            if (!Seen(go))
                continue;
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Slider slider = go.GetComponent<Slider>();
            Animator animator = go.GetComponent<Animator>();
            AudioSource sound = go.GetComponent<AudioSource>();
            Renderer texture = go.GetComponent<Renderer>();
            // An alpha at or below 0.005 counts as invisible, so a fully faded text or image
            // prints nothing.
            if (text != null && text.enabled && text.color.a > 0.005f)
                Console.WriteLine("text " + path + " \"" + text.text + "\"");
            if (image != null && image.enabled && image.color.a > 0.005f)
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "image {0} sprite {1} alpha {2:F2} fill {3:F2} scale {4:F2}",
                                                path, image.sprite != null ? image.sprite.name : "none", image.color.a, image.fillAmount, go.transform.localScale.x));
            if (slider != null)
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "slider {0} value {1:F2} of {2:F2}", path, slider.value, slider.maxValue));
            if (animator != null)
                Console.WriteLine("animator " + path + " Anim " + animator.GetBool("Anim"));
            // Prints the offset of the _MainTex texture on the renderer's material.
            if (texture != null)
                Console.WriteLine("texture " + path + " offset " + texture.material.GetTextureOffset("_MainTex"));
            // Sounds print the bare object name, not the path, and only while they play.
            if (sound != null && sound.isPlaying)
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound {0} volume {1:F2}{2}", go.name, sound.volume, sound.loop ? " loop" : ""));
        }
        // OnGUI is sent in a second pass, so any output from it follows the whole listing.
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
            Engine.Message(go, "OnGUI");
    }

    // Not scaled away to nothing by the object or any of its parents.
    static bool Seen(GameObject go)
    {
        // Climbs from the object to its root. An x or y scale below 0.005 at any level hides it,
        // so a tile at 0.75 under a panel at 0 is not seen.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (Math.Abs(t.localScale.x) < 0.005f || Math.Abs(t.localScale.y) < 0.005f)
                return false;
        }
        return true;
    }

    static string Path(GameObject go)
    {
        // Builds the path root first, joined by slashes, e.g. Canvas/PanelTime/Text_CurrentTime.
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }
}
