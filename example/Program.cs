/*
 * Runs game scripts without a real engine from a list of words, given as Main's arguments or by
 * the tests. A word that names a MonoBehaviour type loads it onto a fresh object, and that object
 * and its script become the current subject; other words feed input, messages, waits or field
 * values to that subject. Main runs one 1/60 s frame after each word, except before a pure field
 * assignment, so values given right after a load are in place before the first frame calls Start.
 * Once something is loaded, each word is echoed with a one-line summary of the subject's state.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Program
{
    /// <summary>
    /// Each frame counts as 1/60 s before Time.timeScale is applied, so wait:0.5 runs 30 frames.
    /// </summary>
    const float FrameLength = 1 / 60f;
    public static GameObject subject;
    public static MonoBehaviour script;

    public static void Main(string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            if (!Step(args[i]))
            {
                Console.WriteLine("unknown word: " + args[i]);
            }
            // A next word with '=' but no ':', such as hazardCount=2, is an assignment, so no
            // frame runs yet; axis:Horizontal=-1 holds a ':' and is a command, so the frame still
            // runs before it.
            if (i + 1 == args.Length || !args[i + 1].Contains('=') || args[i + 1].Contains(':'))
            {
                SceneManager.RunFrame(FrameLength);
            }
            if (subject != null)
            {
                Console.WriteLine(args[i] + " -> " + Show());
            }
        }
    }

    static bool Step(string word)
    {
        // Splitting on both marks turns axis:Horizontal=-1 into axis, Horizontal, -1 and
        // hazardCount=2 into hazardCount, 2.
        string[] parts = word.Split(':', '=');
        Type type = typeof(Buttons).Assembly.GetType(parts[0]);
        if (type != null && type.IsSubclassOf(typeof(MonoBehaviour)))
        {
            // The object's name is the last part: Buttons:pause is named pause, and a bare
            // MoveScript is named MoveScript.
            Load(type, parts[parts.Length - 1]);
            return true;
        }
        switch (parts[0])
        {
            case "axis":
                CrossPlatformInputManager.SetAxis(parts[1], float.Parse(parts[2]));
                return true;
            case "press":
                // The stub reports the button as down only during the next frame, which Main runs
                // after this word unless an assignment follows.
                CrossPlatformInputManager.SetButtonDown(parts[1]);
                return true;
            case "touch":
                subject.SendMessage("OnTriggerEnter2D", Tagged(parts[1]).AddComponent(typeof(Collider2D)));
                return true;
            case "hit":
                subject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Tagged(parts[1]) });
                return true;
            case "tap":
                subject.SendMessage("OnMouseDown");
                subject.SendMessage("OnMouseUp");
                subject.SendMessage("OnMouseUpAsButton");
                return true;
            case "drag":
                // The mouse moves only after OnMouseDown, so the press sees the old position and
                // the drag sees the new one; any third number is ignored.
                float[] point = Numbers(parts[1]);
                subject.SendMessage("OnMouseDown");
                Input.mousePosition = new Vector3(point[0], point[1]);
                subject.SendMessage("OnMouseDrag");
                subject.SendMessage("OnMouseUp");
                return true;
            case "wait":
                // wait:0.3 gives Round(18) = 18 frames, plus the one Main runs after the word;
                // wait:0.005 rounds to no frames at all.
                for (int frame = (int)Math.Round(float.Parse(parts[1]) / FrameLength); frame > 0; frame--)
                {
                    SceneManager.RunFrame(FrameLength);
                }
                return true;
        }
        FieldInfo field = script?.GetType().GetField(parts[0]);
        if (field == null || !field.FieldType.IsValueType || parts.Length != 2)
        {
            return false;
        }
        float[] value = Numbers(parts[1]);
        // A Vector3 field takes three numbers, as in spawnValues=6,5,0. Any other value type takes
        // the first number through Convert.ChangeType, so 2 becomes int 2 and any nonzero number
        // becomes true for a bool.
        field.SetValue(script, field.FieldType == typeof(Vector3) ? new Vector3(value[0], value[1], value[2]) : Convert.ChangeType(value[0], field.FieldType));
        return true;
    }

    /// <summary>
    /// The object stays inactive while its fields are filled, so the OnEnable sent on activation
    /// sees them. The four engine components are added before the script, so the script's
    /// GetComponent finds them.
    /// </summary>
    static void Load(Type type, string name)
    {
        subject = new GameObject(name);
        subject.SetActive(false);
        foreach (Type component in new[] { typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(Text) })
        {
            subject.AddComponent(component);
        }
        script = (MonoBehaviour)subject.AddComponent(type);
        foreach (FieldInfo field in type.GetFields())
        {
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(script, new Sprite { name = field.Name });
            }
            if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Text))
            {
                // A GameObject or Text field reuses the first scene object with the field's name.
                // Scripts loaded one after another therefore share such objects, and a field can
                // even point at another loaded subject.
                GameObject shown = SceneManager.objects.FirstOrDefault(o => o.name == field.Name) ?? new GameObject(field.Name);
                Component text = shown.GetComponent<Text>() ?? shown.AddComponent(typeof(Text));
                field.SetValue(script, field.FieldType == typeof(Text) ? text : shown);
            }
        }
        subject.SetActive(true);
    }

    static GameObject Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag };
    }

    static float[] Numbers(string text)
    {
        return text.Split(',').Select(float.Parse).ToArray();
    }

    static string At(Vector3 position)
    {
        return $"({position.x:0.##}, {position.y:0.##})";
    }

    static string Show()
    {
        FieldInfo[] fields = script.GetType().GetFields();
        Rigidbody2D body = subject.GetComponent<Rigidbody2D>();
        string[] parts =
        {
            "text " + subject.GetComponent<Text>().text,
            string.Join(" ", fields.Where(f => f.FieldType == typeof(Text)).Select(f => f.Name + "=" + ((Text)f.GetValue(script)).text)),
            "shown " + string.Join(" ", fields.Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(script))
                .Where(o => o.activeSelf).Select(o => o.name + (o.transform.position.x == 0 && o.transform.position.y == 0 ? "" : At(o.transform.position)))),
            "at " + At(subject.transform.position) + " moving " + At(new Vector3(body.velocity.x, body.velocity.y)) + " turned " + subject.transform.localRotation.eulerAngles.y,
            "animator " + string.Join(" ", subject.GetComponent<Animator>().parameters.Select(p => p.Key + "=" + p.Value)),
            "sprite " + subject.GetComponent<SpriteRenderer>().sprite?.name,
            "time " + (Time.timeScale > 0 ? "runs" : "stopped"),
            "scene " + SceneManager.loadedScene,
            "url " + Application.openedURL,
            "ads " + Advertisement.shown,
            "hazards " + string.Join(" ", SceneManager.objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => At(o.transform.position))),
            $"Score={PlayerPrefs.GetInt("Score")} Coin={PlayerPrefs.GetInt("Coin")} zvuk={PlayerPrefs.GetString("zvuk")}"
        };
        // A part is dropped when it is empty, as the Text-field part is when the script has no
        // Text fields, or when it ends in a space, as "sprite " with no sprite or "url " before
        // any link.
        return string.Join(" | ", parts.Where(p => p != "" && !p.EndsWith(" ")));
    }
}
