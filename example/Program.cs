using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's host part: builds the scenes, reads one command a line, runs frames and prints what
/// happened. The stand-in's own lines (sounds, scene loads, quit) come on standard output.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.BuildScene = Scenes.Build;
        Engine.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            try
            {
                Console.WriteLine(Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(error.GetType().Name + ": " + error.Message);
            }
        }
    }

    public static string Run(string[] words)
    {
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return string.Empty;
        }
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "hold":
                Input.SetAxis(argument, words.Length > 2 ? Number(words[2]) : 1f);
                return "holding " + argument;
            case "release":
                Input.SetAxis(argument, 0f);
                return "released " + argument;
            case "press":
                Input.SetAxis(argument, 1f);
                Engine.Step();
                Input.SetAxis(argument, 0f);
                return "pressed " + argument + " for one frame";
            case "key":
                var key = Enum.Parse<KeyCode>(argument);
                Input.SetKey(key, true);
                Engine.Step();
                Input.SetKey(key, false);
                return "key " + argument + " for one frame";
            case "step":
                Engine.Step(argument == null ? 1 : int.Parse(argument));
                return "time " + Time.time.ToString("F2", CultureInfo.InvariantCulture);
            case "call":
                return Call(Find(argument), words[2], words.Length > 3 ? words[3] : null);
            case "enter":
                Find(argument).GetComponent<InputField>().onEndEdit.Invoke(words.Length > 2 ? words[2] : string.Empty);
                return "entered '" + (words.Length > 2 ? words[2] : string.Empty) + "' in " + argument;
            case "show":
                return argument == null ? ShowScene() : Show(Find(argument));
        }
        return "commands: hold NAME [VALUE], release NAME, press NAME, key NAME, step [N], call OBJECT METHOD [ARG], enter OBJECT [TEXT], show [OBJECT], quit";
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name + " in scene " + Engine.sceneIndex);
    }

    /// <summary>
    /// Calls a script's public method as a UI event does, in a frame. An object argument names an
    /// object of the scene; a UI control argument is NAME=VALUE, the control and the value it takes.
    /// </summary>
    static string Call(GameObject target, string methodName, string argument)
    {
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(methodName);
            if (method == null)
            {
                continue;
            }
            object[] values = method.GetParameters().Select(p => Convert(p.ParameterType, argument)).ToArray();
            method.Invoke(script, values);
            Engine.Step();
            return "called " + script.GetType().Name + "." + methodName + (argument == null ? string.Empty : "(" + argument + ")");
        }
        throw new ArgumentException(target.name + " has no method " + methodName);
    }

    static object Convert(Type type, string text)
    {
        if (type == typeof(GameObject))
        {
            return Find(text);
        }
        if (type == typeof(Dropdown))
        {
            string[] parts = text.Split('=');
            Dropdown control = Find(parts[0]).GetComponent<Dropdown>();
            control.value = int.Parse(parts[1]);
            return control;
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string ShowScene()
    {
        return "scene " + Engine.sceneIndex + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture)
            + ", screen " + Screen.currentResolution + (Screen.fullScreen ? " fullscreen" : " windowed")
            + string.Concat(Engine.Objects.Select(g => "\n  " + g.name + " " + g.transform.position + (g.activeSelf ? string.Empty : " inactive")));
    }

    /// <summary>The object's transform and the public state of its scripts and engine parts.</summary>
    static string Show(GameObject target)
    {
        Transform t = target.transform;
        string text = target.name + " tag " + target.tag + " layer " + target.layer + (target.activeSelf ? string.Empty : " inactive")
            + "\n  position " + t.position + " scale " + t.localScale + " rotation " + t.rotation
            + (t.parent != null ? " parent " + t.parent.name : string.Empty) + " children " + t.childCount;
        foreach (Component part in target.GetComponents<Component>())
        {
            Type type = part.GetType();
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Select(f => f.Name + "=" + Format(f.GetValue(f.IsStatic ? null : part)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)).Select(p => p.Name + "=" + Format(p.GetValue(part))));
            text += "\n  " + type.Name + ": " + string.Join(", ", values) + (part is Animator ? " " + part : string.Empty);
        }
        return text;
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "null";
            case UnityEngine.Object o:
                return o ? o.name : "null";
            case string s:
                return "'" + s + "'";
            case float f:
                return f.ToString("0.###", CultureInfo.InvariantCulture);
            case IEnumerable list:
                return "[" + string.Join(" ", list.Cast<object>().Select(Format)) + "]";
        }
        Type type = value.GetType();
        if (type.IsValueType && !type.IsPrimitive && !type.IsEnum && type.Namespace != "UnityEngine")
        {
            return "{" + string.Join(" ", type.GetFields().Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}";
        }
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
