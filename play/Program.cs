// The start: does what the Unity player does when a scene holding the named behaviour is loaded, and no more.
//   dotnet run --project play -- <BehaviourName> ["action" ...]    (an action "@FILE" reads one action a line)
// Actions: make PATH [Component ...] | frames N | click NAME | drag NAME DX,DY | mouse X,Y | key K |
//          call NAME.Method [args] | scene NAME | set NAME.field value (a word, None, JSON, or object names)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using UnityEngine.StandIn;

namespace Play
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: play <BehaviourName> [\"make PATH [Component ...]\" | \"frames N\" | \"click NAME\" | \"drag NAME DX,DY\" | \"mouse X,Y\" | \"key K\" | \"call NAME.Method [args]\" | \"scene NAME\" | \"set NAME.field value\" | @FILE ...]");
                return 2;
            }
            var actions = new List<string>();
            foreach (string a in args.Skip(1))
            {
                if (a.StartsWith("@")) actions.AddRange(File.ReadAllLines(a.Substring(1)).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")));
                else actions.Add(a.Trim());
            }
            try
            {
                Host.Start(args[0], actions.Where(a => Verb(a) == "make"), b =>
                {
                    foreach (string a in actions.Where(a => Verb(a) == "set")) Host.Set(a);
                });
                var rest = actions.Where(a => Verb(a) != "make" && Verb(a) != "set").ToList();
                if (rest.Count == 0) rest.Add("frames 90");
                foreach (string a in rest) Host.Act(a);
            }
            catch (HostException e)
            {
                Console.WriteLine("play: " + e.Message);
                return 1;
            }
            Host.PrintWorld(Console.Out);
            PlayerPrefs.Save();
            return 0;
        }

        static string Verb(string action) { return action.Split(' ')[0]; }
    }

    public class HostException : Exception { public HostException(string message) : base(message) { } }

    /// <summary>The host's part: builds the scene, wakes the behaviour, takes the actions, prints the world.</summary>
    public static class Host
    {
        static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        static IEnumerable<Type> projectTypes;

        static IEnumerable<Type> ProjectTypes
        {
            get
            {
                if (projectTypes == null)
                {
                    var game = Assembly.Load("Talmenix");
                    projectTypes = game.GetTypes().Concat(typeof(MonoBehaviour).Assembly.GetTypes()).ToArray();
                }
                return projectTypes;
            }
        }

        /// <summary>A component type by class name, short or full (the end of the full name will do).</summary>
        public static Type FindType(string name)
        {
            var hits = ProjectTypes.Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition &&
                (t.FullName == name || t.Name == name || t.FullName.EndsWith("." + name))).ToList();
            if (hits.Count == 0) throw new HostException("no component class named " + name);
            if (hits.Count > 1)
            {
                var exact = hits.Where(t => t.FullName == name).ToList();
                if (exact.Count == 1) return exact[0];
                throw new HostException(name + " names several classes: " + string.Join(", ", hits.Select(t => t.FullName)) + "; give the full name");
            }
            return hits[0];
        }

        /// <summary>The scene wakes, as the engine wakes a loaded scene, once its references are in place (beforeWake may
        /// place more).</summary>
        public static MonoBehaviour Start(string behaviourName, IEnumerable<string> makes, Action<MonoBehaviour> beforeWake = null)
        {
            Player.Reset();
            made.Clear();
            var asleep = new List<GameObject>();
            foreach (string m in makes) Make(m.Substring(4).Trim(), asleep);
            Type type = FindType(behaviourName);
            var root = new GameObject(type.Name);
            root.SetActive(false);
            var behaviour = (MonoBehaviour)root.AddComponent(type);
            sleeping = asleep;
            Fill(behaviour);
            FillScene(behaviour);
            sleeping = null;
            beforeWake?.Invoke(behaviour);
            Player.WakeScene(asleep.Concat(new[] { root }));
            return behaviour;
        }

        // placeholder objects made while the scene is filled sleep with it
        static List<GameObject> sleeping;

        /// <summary>Every other behaviour of the scene is filled the same way, once its references to a kind of behaviour
        /// that the scene already holds point at that one, as the scene would have them.</summary>
        static void FillScene(MonoBehaviour behaviour)
        {
            var filled = new HashSet<MonoBehaviour> { behaviour };
            while (true)
            {
                var next = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)).Where(b => filled.Add(b)).ToList();
                if (next.Count == 0) return;
                foreach (var b in next)
                {
                    Link(b);
                    Fill(b);
                }
            }
        }

        static void Link(MonoBehaviour b)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) || (f.GetValue(b) as UnityEngine.Object)) continue;
                    if (!Serialized(f)) continue;
                    var existing = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren(f.FieldType, true)).FirstOrDefault();
                    if (existing != null) f.SetValue(b, existing);
                }
        }

        // make a/b/c Comp1 Comp2: the objects along the path, the components on the last one
        static void Make(string spec, List<GameObject> asleep)
        {
            string[] parts = spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) throw new HostException("make needs a path");
            Transform parent = null;
            GameObject go = null;
            string path = "";
            foreach (string n in parts[0].Split('/'))
            {
                path = path.Length == 0 ? n : path + "/" + n;
                if (!made.TryGetValue(path, out go) || !go)
                {
                    go = new GameObject(n);
                    go.transform.SetParent(parent, false);
                    made[path] = go;
                    if (parent == null)
                    {
                        go.SetActive(false);
                        asleep.Add(go);
                    }
                }
                if (!made.TryGetValue(n, out GameObject first) || !first) made[n] = go;
                parent = go.transform;
            }
            foreach (string c in parts.Skip(1))
            {
                Type t = FindType(c);
                if (go.GetComponent(t) == null) go.AddComponent(t);
            }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        /// <summary>Fills each null serialized reference as the missing scene would have: the made object of the field's name,
        /// else a blank placeholder of the field's type named after the field; null lists and arrays become empty ones.</summary>
        public static void Fill(MonoBehaviour behaviour)
        {
            for (Type t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f)) continue;
                    object v = f.GetValue(behaviour);
                    if (v is UnityEngine.Object uo ? (bool)uo : v != null) continue;
                    object filled = Placeholder(f.FieldType, f.Name);
                    if (filled != null) f.SetValue(behaviour, filled);
                }
        }

        static object Placeholder(Type type, string name)
        {
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return null;
            made.TryGetValue(name, out GameObject go);
            if (type == typeof(GameObject)) return go ? go : new GameObject(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract)
                {
                    Component existing = go ? go.GetComponent(type) : null;
                    return existing;
                }
                if (!go)
                {
                    go = new GameObject(name);
                    if (sleeping != null)
                    {
                        go.SetActive(false);
                        sleeping.Add(go);
                    }
                }
                return go.GetComponent(type) ?? go.AddComponent(type);
            }
            if (type.IsAbstract) return null;
            return UnityEngine.StandIn.Placeholder.Make(type, name);
        }

        static GameObject Named(string name)
        {
            if (made.TryGetValue(name, out GameObject m) && m) return m;
            GameObject found = GameObject.Find(name) ?? Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
            if (found == null) throw new HostException("no object named " + name);
            return found;
        }

        static Vector2 Pair(string s)
        {
            string[] xy = s.Split(',');
            return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
        }

        public static void Act(string action)
        {
            string[] w = action.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Console.WriteLine("> " + action);
            switch (w[0])
            {
                case "frames": Player.Frames(int.Parse(w[1])); break;
                case "click": UnityEngine.StandIn.Pointer.Click(Named(string.Join(" ", w.Skip(1)))); break;
                case "drag": UnityEngine.StandIn.Pointer.Drag(Named(w[1]), Pair(w[2]), 10, Player.Frame); break;
                case "mouse": Input.SetMouse(Pair(w[1])); break;
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                    Player.Frame();
                    break;
                case "call": Call(w[1], w.Skip(2).ToArray()); break;
                case "scene": UnityEngine.SceneManagement.SceneManager.LoadScene(w[1]); break;
                default: throw new HostException("unknown action: " + action);
            }
        }

        /// <summary>set NAME.field value: an inspector value of the scene (NAME is an object's name or a component's class
        /// name), put in before the scene wakes.</summary>
        public static void Set(string action)
        {
            string[] w = action.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            int dot = w.Length == 3 ? w[1].LastIndexOf('.') : -1;
            if (dot < 0) throw new HostException("set needs NAME.field value");
            string name = w[1].Substring(0, dot), field = w[1].Substring(dot + 1);
            foreach (Component c in Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<Component>(true)))
            {
                if (c.gameObject.name != name && c.GetType().Name != name && c.GetType().FullName != name) continue;
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null) continue;
                f.SetValue(c, Convert(w[2], f.FieldType));
                return;
            }
            throw new HostException("no field " + w[1]);
        }

        // call NAME.Method args: NAME is an object's name, or a component's class name
        static void Call(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            if (dot < 0) throw new HostException("call needs NAME.Method");
            string name = target.Substring(0, dot), method = target.Substring(dot + 1);
            IEnumerable<Component> candidates;
            GameObject go = null;
            try { go = Named(name); } catch (HostException) { }
            if (go != null) candidates = go.GetComponents<Component>();
            else
            {
                Type t = FindType(name);
                candidates = UnityEngine.Object.FindObjectsOfType(t).Cast<Component>();
            }
            foreach (Component c in candidates)
            {
                MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                try
                {
                    object r = m.Invoke(m.IsStatic ? null : c, values);
                    if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return;
            }
            throw new HostException("no method " + method + " with " + args.Length + " argument(s) on " + name);
        }

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        // an inspector value: a word, a number, None (no object), JSON for data (a config asset, a list of poses), or names of the scene's
        // objects (a list of them comma-separated); a name the scene does not hold is a blank asset of that name (a prefab)
        static object Convert(string s, Type type)
        {
            if (type == typeof(string)) return s;
            if (s == "None" && !type.IsValueType) return null;
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (type == typeof(Vector2)) return Pair(s);
            if (s.StartsWith("{") || s.StartsWith("[")) return JsonSerializer.Deserialize(s, type, Json);
            if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return Reference(s, type);
            Type item = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (item != null && typeof(UnityEngine.Object).IsAssignableFrom(item))
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (string n in s.Split(',')) list.Add(Reference(n.Trim(), item));
                if (!type.IsArray) return list;
                Array array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }

        static object Reference(string name, Type type)
        {
            if (!made.TryGetValue(name, out GameObject go) || !go) return UnityEngine.StandIn.Placeholder.Make(type, name);
            if (type == typeof(GameObject)) return go;
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        /// <summary>The active scene and the object tree: name, active flag, position and what can be seen or heard.</summary>
        public static void PrintWorld(TextWriter o)
        {
            o.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "  time: " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "s");
            foreach (GameObject r in Player.RootObjects()) Print(o, r.transform, 0);
        }

        static void Print(TextWriter o, Transform t, int depth)
        {
            GameObject g = t.gameObject;
            var parts = new List<string> { new string(' ', depth * 2) + g.name, g.activeSelf ? "" : "(inactive)", "pos " + t.position,
                t.localScale == Vector3.one ? "" : "scale " + t.localScale, t.localRotation == Quaternion.identity ? "" : "rot " + t.localEulerAngles };
            foreach (Component c in g.GetComponents<Component>()) parts.AddRange(Seen(c));
            o.WriteLine(string.Join(" ", parts.Where(p => p.Length > 0)));
            foreach (Transform c in t) Print(o, c, depth + 1);
        }

        static IEnumerable<string> Seen(Component c)
        {
            if (c is UnityEngine.UI.Text tx) yield return "text \"" + tx.text + "\"";
            if (c is TextMesh tm) yield return "text \"" + tm.text + "\"";
            if (c is UnityEngine.UI.Image im)
            {
                if (im.sprite != null) yield return "sprite " + im.sprite.name;
                if (im.color != Color.white) yield return "colour " + im.color;
                if (im.fillAmount < 1f) yield return "fill " + im.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
            }
            if (c is SpriteRenderer sr && sr.sprite != null) yield return "sprite " + sr.sprite.name;
            if (c is AudioSource a && a.isPlaying) yield return "playing " + a.clip.name;
            if (c is Animator an && an.CurrentState != "Entry") yield return "animator " + an.CurrentState;
            if (c is Behaviour b && !(c is Transform) && !b.enabled) yield return "(" + c.GetType().Name + " disabled)";
        }
    }
}
