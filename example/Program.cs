// The host's part: starts the game, then reads one command a line from standard input and does what
// a player's tap, the device or a platform message would (the commands are listed in the README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Core.Utils;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the scene before reading anything, so the bootstrap's Awake, Start and first frame have
/// run before the first command. The loop stops at the end of input or when Run returns false, and
/// PlayerPrefs.Save then writes the saved values out.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
        PlayerPrefs.Save();
    }
}

public static class Commands
{
    /// <summary>
    /// FlattenHierarchy lets a derived type reach inherited public static members, so "press
    /// XPManager.Instance" finds the Instance property declared on MonoSingleton&lt;XPManager&gt;.
    /// </summary>
    const BindingFlags MEMBERS = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

    /// <summary>
    /// Runs one command, then a frame; false once the game ends.
    /// </summary>
    public static bool Run(string line)
    {
        // Splits into at most two parts, the command word and the rest. For example, "press
        // XPManager.GetLevel" gives ["press", "XPManager.GetLevel"]. A blank line gives no parts
        // and returns true without running a frame.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            // Only the commands that break out of this switch get the frame at the end. "quit" and
            // unknown words return at once, while "back" and "wait" return after their own engine
            // calls.
            switch (words[0])
            {
                case "quit":
                    return false;
                case "back":
                    EngineHost.PressKey(KeyCode.Escape);
                    return !Application.isQuitRequested;
                case "wait":
                    EngineHost.RunFor(double.Parse(argument, CultureInfo.InvariantCulture));
                    return !Application.isQuitRequested;
                case "pause":
                    EngineHost.Pause(true);
                    break;
                case "resume":
                    EngineHost.Pause(false);
                    break;
                case "show":
                    Show(FindType(argument));
                    break;
                case "press":
                    Press(argument.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                    break;
                case "type":
                    TypeText(argument.Split(' ', 2));
                    break;
                case "look":
                    Look(FindType(argument));
                    break;
                default:
                    Console.WriteLine("Unknown command: " + words[0] + " (show, press, type, look, pause, resume, back, wait, quit)");
                    return true;
            }
        }
        catch (Exception e)
        {
            // Reflection's Invoke wraps an exception thrown inside the called method, so the inner
            // one is printed instead. An error never ends the loop, and the frame below still
            // runs.
            Exception cause = e is TargetInvocationException ? e.InnerException : e;
            Console.WriteLine("Error: " + cause.GetType().Name + ": " + cause.Message);
        }
        EngineHost.Frame();
        return !Application.isQuitRequested;
    }

    /// <summary>
    /// Opens the popup from its PREFAB_NAME, as the screens do.
    /// </summary>
    static void Show(Type popupType)
    {
        if (!typeof(PopupBase).IsAssignableFrom(popupType))
        {
            throw new ArgumentException(popupType.Name + " is not a popup");
        }
        string prefabName = (string)popupType.GetField("PREFAB_NAME").GetValue(null);
        // ShowPopup is generic, so it is closed over the runtime type before the call. The null is
        // its callback argument.
        typeof(PopupBase).GetMethod(nameof(PopupBase.ShowPopup)).MakeGenericMethod(popupType).Invoke(null, new object[] { prefabName, null });
    }

    /// <summary>
    /// Calls Class.Method with the arguments converted to its parameters, on the live object of the
    /// class or, when static, on the class; a property or field is read. Prints what it returns.
    /// </summary>
    static void Press(string[] words)
    {
        // "XPManager.GetLevel" gives dot 9, class "XPManager" and member "GetLevel". With no dot,
        // dot is -1, the class name becomes empty and FindType throws.
        int dot = words[0].LastIndexOf('.');
        Type type = FindType(words[0].Substring(0, Math.Max(dot, 0)));
        string member = words[0].Substring(dot + 1);
        string[] args = words.Skip(1).ToArray();
        // Overloads are tried in reflection order, and the first whose parameters accept the
        // arguments is called. IsSpecialName drops property and event accessors, so properties are
        // handled by the read below. An exception from the invoked method is not caught here.
        foreach (MethodInfo method in type.GetMethods(MEMBERS).Where(m => m.Name == member && !m.IsSpecialName))
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = Convert(args, parameters);
            if (values != null)
            {
                object result = method.Invoke(method.IsStatic ? null : Live(type), values);
                if (method.ReturnType != typeof(void))
                {
                    Console.WriteLine(Format(result));
                }
                return;
            }
        }
        // A property or field is only read, and only when no arguments were given.
        PropertyInfo property = type.GetProperty(member, MEMBERS);
        FieldInfo field = type.GetField(member, MEMBERS);
        if (args.Length == 0 && property != null)
        {
            Console.WriteLine(Format(property.GetValue(property.GetGetMethod().IsStatic ? null : Live(type))));
        }
        else if (args.Length == 0 && field != null)
        {
            Console.WriteLine(Format(field.GetValue(field.IsStatic ? null : Live(type))));
        }
        else
        {
            throw new ArgumentException("no " + type.Name + "." + member + " taking (" + string.Join(", ", args) + ")");
        }
    }

    /// <summary>
    /// Returns null when the argument count does not fit or any argument fails to convert, which
    /// makes Press try the next overload. For (int a, float b = 1) with ["3"], the count 1 lies
    /// between 1 required and 2 total, so the result is [3, 1f].
    /// </summary>
    static object[] Convert(string[] args, ParameterInfo[] parameters)
    {
        if (args.Length > parameters.Length || args.Length < parameters.Count(p => !p.IsOptional))
        {
            return null;
        }
        try
        {
            return parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
        {
            return null;
        }
    }

    /// <summary>
    /// Enum names match without regard to case, so "audio_sfx_confirm" parses. Other types go
    /// through ChangeType with the invariant culture, so "0.5" reads as a half. A type that cannot
    /// convert from text throws, and that overload is skipped.
    /// </summary>
    static object Convert(string text, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, text, true);
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Types the text into the InputField held by Class.field.
    /// </summary>
    static void TypeText(string[] words)
    {
        // The text after "Class.field" keeps its spaces because the argument was split into two
        // parts only. A field that does not hold an InputField fails the cast, and Run prints the
        // error.
        int dot = words[0].LastIndexOf('.');
        Type type = FindType(words[0].Substring(0, Math.Max(dot, 0)));
        FieldInfo field = EngineHost.SerializedFields(type).FirstOrDefault(f => f.Name == words[0].Substring(dot + 1))
            ?? throw new ArgumentException("no field " + words[0]);
        ((InputField)field.GetValue(Live(type))).text = words.Length > 1 ? words[1] : "";
    }

    /// <summary>
    /// Prints each serialized field of every live object of the class.
    /// </summary>
    static void Look(Type type)
    {
        // With no live objects, the message is printed and the loop below has nothing to run over.
        Object[] live = Object.FindObjectsOfType(type);
        if (live.Length == 0)
        {
            Console.WriteLine("No live " + type.Name);
        }
        foreach (Object obj in live)
        {
            Console.WriteLine(obj.ToString());
            foreach (FieldInfo field in EngineHost.SerializedFields(type))
            {
                Console.WriteLine("  " + field.Name + " = " + Format(field.GetValue(obj)));
            }
        }
    }

    /// <summary>
    /// Uses the first object FindObjectsOfType returns, so when several exist the others are never
    /// reached.
    /// </summary>
    static Object Live(Type type)
    {
        return Object.FindObjectsOfType(type).FirstOrDefault() ?? throw new ArgumentException("no live " + type.Name);
    }

    static Type FindType(string name)
    {
        // Searches only the assembly that holds DrawItBootStrap, by simple name, skipping nested
        // types. If two namespaces share a class name, the first match wins.
        return typeof(DrawItBootStrap).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsNested)
            ?? throw new ArgumentException("no class " + name);
    }

    /// <summary>
    /// Collections print recursively in brackets, so an int[] of 1 and 2 prints "[1, 2]". Strings
    /// are excluded because they are enumerable too. Objects that keep object's ToString are
    /// printed as JSON, and null prints "null".
    /// </summary>
    static string Format(object value)
    {
        if (value is IEnumerable items && !(value is string))
        {
            return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
        }
        if (value != null && value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(object))
        {
            return JsonConvert.SerializeObject(value);
        }
        return value == null ? "null" : value.ToString();
    }
}
