// The start: does what the Unity player does when a scene holding the named behaviour is loaded, and no more.
//   dotnet run --project play -- <BehaviourName> ["action" ...]    (an action "@FILE" reads one action a line)
// Actions: make PATH [Component ...] | prefab PATH [Component ...] | frames N | click NAME | drag NAME DX,DY [FRAMES] |
//          mouse X,Y | key K | call NAME.Method [args] | scene NAME | set NAME.field value (a word, None, JSON, or object
//          names); a word in double quotes may hold spaces, and "" is an empty word
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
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
                Console.WriteLine("usage: play <BehaviourName> [\"make PATH [Component ...]\" | \"prefab PATH [Component ...]\" | \"frames N\" | \"click NAME\" | \"drag NAME DX,DY [FRAMES]\" | \"mouse X,Y\" | \"key K\" | \"call NAME.Method [args]\" | \"scene NAME\" | \"set NAME.field value\" | @FILE ...]");
                return 2;
            }
            try
            {
                Host.Run(args[0], args.Skip(1));
            }
            catch (Exception e)
            {
                // a bad action or value: one line, as the host's own fault is told
                Console.WriteLine("play: " + (e is TargetInvocationException t ? t.InnerException : e).Message);
                return 1;
            }
            Host.PrintWorld(Console.Out);
            PlayerPrefs.Save();
            return 0;
        }
    }

    public class HostException : Exception { public HostException(string message) : base(message) { } }

    /// <summary>The host's part: builds the scene, wakes the behaviour, takes the actions, prints the world.</summary>
    public static class Host
    {
        static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        static IEnumerable<Type> projectTypes;
        static Assembly game;

        static IEnumerable<Type> ProjectTypes
        {
            get
            {
                if (projectTypes == null)
                {
                    game = Assembly.Load("Talmenix");
                    projectTypes = game.GetTypes().Concat(typeof(MonoBehaviour).Assembly.GetTypes()).ToArray();
                }
                return projectTypes;
            }
        }

        /// <summary>The project's own classes: the ones the host fills and links.</summary>
        static bool Own(Type t) { return ProjectTypes != null && t.Assembly == game; }

        /// <summary>A component type (or an animator's state behaviour) by class name, short or full (the end of the full
        /// name will do).</summary>
        public static Type FindType(string name) { return FindType(name, t => !t.IsAbstract && (typeof(Component).IsAssignableFrom(t) || typeof(StateMachineBehaviour).IsAssignableFrom(t)), "component"); }

        static Type FindType(string name, Func<Type, bool> kind, string what)
        {
            var hits = ProjectTypes.Where(t => kind(t) && !t.IsGenericTypeDefinition &&
                (t.FullName == name || t.Name == name || t.FullName.EndsWith("." + name))).ToList();
            if (hits.Count == 0) throw new HostException("no " + what + " class named " + name);
            if (hits.Count > 1)
            {
                var exact = hits.Where(t => t.FullName == name).ToList();
                if (exact.Count == 1) return exact[0];
                throw new HostException(name + " names several classes: " + string.Join(", ", hits.Select(t => t.FullName)) + "; give the full name");
            }
            return hits[0];
        }

        static string Verb(string action) { return action.Split(' ')[0]; }

        /// <summary>What play does with its actions (@FILE: one a line): the scene (make, prefab) is built and its inspector
        /// values (set) put in before it wakes; the rest are taken in order, 90 frames where there are none.</summary>
        public static MonoBehaviour Run(string behaviourName, IEnumerable<string> arguments)
        {
            var actions = new List<string>();
            foreach (string a in arguments)
            {
                if (a.StartsWith("@")) actions.AddRange(File.ReadAllLines(a.Substring(1)).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")));
                else actions.Add(a.Trim());
            }
            var scene = new[] { "make", "prefab" };
            MonoBehaviour behaviour = Start(behaviourName, actions.Where(a => scene.Contains(Verb(a))), null, actions.Where(a => Verb(a) == "set"));
            var rest = actions.Where(a => !scene.Contains(Verb(a)) && Verb(a) != "set").ToList();
            if (rest.Count == 0) rest.Add("frames 90");
            foreach (string a in rest) Act(a);
            return behaviour;
        }

        /// <summary>The scene wakes, as the engine wakes a loaded scene, once its references are in place (beforeWake may
        /// place more). A make whose path starts with the behaviour's name builds on the behaviour's own object, and a made
        /// object that holds the behaviour is its object. The sets go in before the fill, but those that name what only the
        /// fill makes, after it.</summary>
        public static MonoBehaviour Start(string behaviourName, IEnumerable<string> makes, Action<MonoBehaviour> beforeWake = null, IEnumerable<string> sets = null)
        {
            Player.Reset();
            made.Clear();
            var asleep = new List<GameObject>();
            sleeping = asleep;
            Type type = FindType(behaviourName);
            if (!typeof(MonoBehaviour).IsAssignableFrom(type)) throw new HostException(behaviourName + " is no behaviour that a scene holds");
            own = null;
            ownName = type.Name;
            foreach (string m in makes) Make(Words(m), asleep);
            // the behaviour that a made object holds is the one started; else it comes on its own object
            var behaviour = own ? null : made.Values.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null) as MonoBehaviour;
            var root = behaviour ? null : own ?? new GameObject(type.Name);
            if (root)
            {
                root.SetActive(false);
                behaviour = (MonoBehaviour)(root.GetComponent(type) ?? root.AddComponent(type));
                asleep.Add(root);
            }
            given.Clear();
            var later = (sets ?? new string[0]).Where(a => !TrySet(a)).ToList();
            Fill(behaviour);
            FillScene(behaviour);
            try
            {
                foreach (string a in later) Set(a);
                beforeWake?.Invoke(behaviour);
            }
            finally
            {
                sleeping = null;
            }
            Player.WakeScene(asleep);
            return behaviour;
        }

        // the roots asleep until the scene wakes: placeholder objects made while it is filled sleep with it
        static List<GameObject> sleeping;
        // the fields that a set gave a value, which the fill leaves as they are
        static readonly HashSet<(object, string)> given = new HashSet<(object, string)>();
        // the started behaviour's own object, where a make's path begins with its name
        static GameObject own;
        static string ownName;

        // the tops of the host's prefab trees
        static IEnumerable<GameObject> PrefabRoots() { return UnityEngine.StandIn.Placeholder.Prefabs.Values.Distinct().Where(p => p.transform.parent == null); }

        /// <summary>Every other behaviour of the scene is filled the same way, once its references to a kind of behaviour
        /// that the scene already holds point at that one, as the scene would have them.</summary>
        static void FillScene(MonoBehaviour behaviour)
        {
            var filled = new HashSet<MonoBehaviour> { behaviour };
            while (true)
            {
                var next = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)).Where(b => Own(b.GetType()) && filled.Add(b)).ToList();
                if (next.Count == 0) break;
                foreach (var b in next)
                {
                    Link(b);
                    Fill(b);
                }
            }
            // the prefabs' behaviours are filled within their prefab, as the missing prefabs would hold them
            foreach (var b in PrefabRoots().SelectMany(p => p.GetComponentsInChildren<MonoBehaviour>(true)).Where(b => Own(b.GetType())).ToList())
                Fill(b);
        }

        // a null reference to a kind of the project's behaviour points at the scene's first one, unless a made object
        // carries the field's name
        static void Link(MonoBehaviour b)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) || !Own(f.FieldType) || (f.GetValue(b) as UnityEngine.Object)) continue;
                    if (!Cloner.Serialized(f) || made.ContainsKey(f.Name)) continue;
                    var existing = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren(f.FieldType, true)).FirstOrDefault();
                    if (existing != null) f.SetValue(b, existing);
                }
        }

        // make a/b/c Comp1 Comp2: the objects along the path, the components on the last one (a state behaviour goes to
        // its Animator); prefab a/b/c ...: the same, as an asset outside the scene
        static void Make(List<string> w, List<GameObject> asleep)
        {
            if (w.Count < 2) throw new HostException(w[0] + " needs a path");
            bool prefab = w[0] == "prefab";
            var objects = prefab ? UnityEngine.StandIn.Placeholder.Prefabs : made;
            Transform parent = null;
            GameObject go = null;
            string path = "";
            foreach (string n in w[1].Split('/'))
            {
                path = path.Length == 0 ? n : path + "/" + n;
                if (!objects.TryGetValue(path, out go) || !go)
                {
                    if (parent == null && prefab) go = UnityEngine.StandIn.Placeholder.Prefab(n);
                    else if (parent == null && path == ownName) go = own = new GameObject(n);
                    else go = new GameObject(n);
                    go.transform.SetParent(parent, false);
                    objects[path] = go;
                    if (parent == null && !prefab)
                    {
                        go.SetActive(false);
                        if (go != own) asleep.Add(go);
                    }
                }
                if (!prefab && (!made.TryGetValue(n, out GameObject first) || !first)) made[n] = go;
                parent = go.transform;
            }
            foreach (string c in w.Skip(2))
            {
                Type t = FindType(c);
                if (typeof(StateMachineBehaviour).IsAssignableFrom(t))
                {
                    Animator animator = go.GetComponent<Animator>() ?? throw new HostException(c + " is a state behaviour: " + w[1] + " needs an Animator before it");
                    animator.AddBehaviour((StateMachineBehaviour)ScriptableObject.CreateInstance(t));
                }
                else if (go.GetComponent(t) == null) go.AddComponent(t);
            }
        }

        /// <summary>The words of an action: a word in double quotes may hold spaces ("" is an empty word), as may quotes
        /// inside a word, which are kept; with max, the last word is the rest of the line as it stands.</summary>
        public static List<string> Words(string action, int max = int.MaxValue)
        {
            var words = new List<string>();
            int i = 0;
            while (true)
            {
                while (i < action.Length && action[i] == ' ') i++;
                if (i >= action.Length) return words;
                if (words.Count == max - 1)
                {
                    words.Add(action.Substring(i).TrimEnd());
                    return words;
                }
                var w = new StringBuilder();
                // quotes that open a word are dropped; those inside one (a JSON argument's) are kept
                bool quoted = false, kept = action[i] != '"';
                for (; i < action.Length && (quoted || action[i] != ' '); i++)
                {
                    if (action[i] == '"') quoted = !quoted;
                    if (action[i] != '"' || kept) w.Append(action[i]);
                }
                words.Add(w.ToString());
            }
        }

        /// <summary>Fills each null serialized reference as the missing scene would have: the made object (or prefab) of the
        /// field's name, else a blank placeholder of the field's type named after the field; null lists and arrays become
        /// empty ones, and a serializable class is made, as Unity makes it. A prefab's behaviour finds and makes its references
        /// among its own object's children.</summary>
        public static void Fill(MonoBehaviour behaviour)
        {
            bool inPrefab = PrefabRoots().Contains(behaviour.transform.root.gameObject);
            for (Type t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Cloner.Serialized(f)) continue;
                    object v = f.GetValue(behaviour);
                    if ((v is UnityEngine.Object uo ? (bool)uo : v != null) || given.Contains((behaviour, f.Name))) continue;
                    // a hidden reference is no inspector value: the scene leaves it empty
                    if (f.IsDefined(typeof(HideInInspector), false) && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
                    object filled = Placeholder(f.FieldType, f.Name, inPrefab ? behaviour.transform : null);
                    if (filled != null) f.SetValue(behaviour, filled);
                }
        }

        static object Placeholder(Type type, string name, Transform inPrefab)
        {
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
                return type.IsClass && !type.IsAbstract && !type.IsGenericType && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
            GameObject go = inPrefab ? inPrefab.GetComponentsInChildren<Transform>(true).Select(c => c.gameObject).FirstOrDefault(g => g.name == name) : Find(name);
            bool part = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (!go && inPrefab && part)
            {
                // a prefab's own parts are made in it; its links to the project's behaviours are made at run time
                if (type.IsAbstract || Own(type)) return null;
                go = new GameObject(name);
                go.transform.SetParent(inPrefab, false);
            }
            if (go && !part) go = null;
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

        // a made object, else a prefab by its path
        static GameObject Find(string name)
        {
            if (made.TryGetValue(name, out GameObject m) && m) return m;
            return UnityEngine.StandIn.Placeholder.Held(name, typeof(GameObject), false) as GameObject;
        }

        // a made object, else the scene's object of that name; null where there is none
        static GameObject Seek(string name)
        {
            if (made.TryGetValue(name, out GameObject m) && m) return m;
            return GameObject.Find(name) ?? Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
        }

        static GameObject Named(string name)
        {
            return Seek(name) ?? throw new HostException("no object named " + name);
        }

        static float[] Numbers(string s) { return s.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray(); }
        static Vector2 Pair(string s) { float[] n = Numbers(s); return new Vector2(n[0], n[1]); }
        static Vector3 Triple(string s) { float[] n = Numbers(s); return new Vector3(n[0], n[1], n[2]); }

        public static void Act(string action)
        {
            List<string> w = Words(action);
            Console.WriteLine("> " + action);
            switch (w[0])
            {
                case "frames": Player.Frames(int.Parse(w[1])); break;
                case "click":
                    // where no object has the name, the immediate-mode button of that label is pressed in the next OnGUI
                    string name = string.Join(" ", w.Skip(1));
                    GameObject target = Seek(name);
                    if (target) UnityEngine.StandIn.Pointer.Click(target);
                    else Player.ButtonPresses.Add(name);
                    break;
                case "drag":
                    // the finger moves in ten steps, a frame each, and stays there for the rest of the frames before it lifts
                    int frames = w.Count > 3 ? int.Parse(w[3]) : 10, steps = Math.Min(10, frames);
                    UnityEngine.StandIn.Pointer.Drag(Named(w[1]), Pair(w[2]), steps, i => Player.Frames(i == steps - 1 ? frames - steps + 1 : 1));
                    break;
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

        /// <summary>set NAME.field value: an inspector value of the scene or of a prefab (NAME is an object's name or path,
        /// or a component's class name), put in before the scene wakes. An object's own values are active, layer, tag and its
        /// transform's (localPosition x,y,z ...).</summary>
        public static void Set(string action)
        {
            if (!TrySet(action)) throw new HostException("no field " + Words(action, 3)[1]);
        }

        // false where no object or component of the scene or the prefabs has the name and the field
        static bool TrySet(string action)
        {
            List<string> w = Words(action, 3);
            int dot = w.Count == 3 ? w[1].LastIndexOf('.') : -1;
            if (dot < 0) throw new HostException("set needs NAME.field value");
            string name = w[1].Substring(0, dot), field = w[1].Substring(dot + 1), value = w[2];
            if (value.Length > 1 && value[0] == '"' && value.IndexOf('"', 1) == value.Length - 1) value = value.Substring(1, value.Length - 2);
            var roots = Player.RootObjects().Concat(PrefabRoots());
            GameObject exact = name.Contains("/") ? Find(name) : null;
            foreach (Component c in roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)))
            {
                if (exact ? c.gameObject != exact : c.gameObject.name != name && c.GetType().Name != name && c.GetType().FullName != name) continue;
                if (field == "active" && c is Transform)
                {
                    // a root that starts inactive does not wake with the scene
                    bool on = (bool)Convert(value, typeof(bool));
                    if (c.transform.parent == null && sleeping != null && sleeping.Remove(c.gameObject) && on) sleeping.Add(c.gameObject);
                    else c.gameObject.SetActive(on);
                    return true;
                }
                object target = c is Transform && (field == "layer" || field == "tag") ? c.gameObject : (object)c;
                MemberInfo m = Member(target.GetType(), field);
                if (m == null) continue;
                try
                {
                    if (m is FieldInfo f) f.SetValue(target, Convert(value, f.FieldType));
                    else ((PropertyInfo)m).SetValue(target, Convert(value, ((PropertyInfo)m).PropertyType));
                }
                catch (Exception e) when (!(e is HostException))
                {
                    throw new HostException("set " + w[1] + ": " + (e is TargetInvocationException t ? t.InnerException : e).Message);
                }
                given.Add((target, m.Name));
                return true;
            }
            return false;
        }

        // a field, or a property that can be set, of the type or a type it comes from
        static MemberInfo Member(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, flags);
                MemberInfo m = (MemberInfo)t.GetField(name, flags) ?? (p != null && p.CanWrite ? p : null);
                if (m != null) return m;
            }
            return null;
        }

        // call NAME.Method args: NAME is an object's name, or a component's class name, or a class of the project whose
        // static method it is; what the method returns is printed
        static void Call(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            if (dot < 0) throw new HostException("call needs NAME.Method");
            string name = target.Substring(0, dot), method = target.Substring(dot + 1);
            IEnumerable<object> candidates;
            Type type = null;
            GameObject go = Seek(name);
            if (go != null) candidates = go.GetComponents<Component>();
            else
            {
                type = FindType(name, t => true, "object or");
                // a component class's static method is reached where no instance is active
                candidates = typeof(Component).IsAssignableFrom(type) ? UnityEngine.Object.FindObjectsOfType(type).Append(null) : new object[] { null };
            }
            foreach (object c in candidates)
            {
                // the arguments given, and the defaults of the optional ones left out
                MethodInfo m = (c?.GetType() ?? type).GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                    .Where(x => x.Name == method && (c != null || x.IsStatic) && x.GetParameters().Length >= args.Length && x.GetParameters().Count(p => !p.IsOptional) <= args.Length)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m == null) continue;
                object[] values = m.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                try
                {
                    object r = m.Invoke(m.IsStatic ? null : c, values);
                    if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                    else if (m.ReturnType != typeof(void)) Console.WriteLine("= " + Show(r));
                }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return;
            }
            throw new HostException("no method " + method + " with " + args.Length + " argument(s) on " + name);
        }

        // a value as a reader would take it: a list's items, an object's name, a plain class's fields
        static string Show(object v)
        {
            if (v == null) return "null";
            if (v is string s) return s;
            if (v is UnityEngine.Object o) return o.name;
            if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object)) return v.ToString();
            return "{" + string.Join(", ", t.GetFields().Where(x => !x.IsStatic).Select(x => x.Name + ": " + Show(x.GetValue(v)))) + "}";
        }

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter(), new NamedObjects() } };

        /// <summary>Inside JSON, a string where the field is an engine object (not a config asset) names a scene object
        /// or a prefab, as a bare name does; a JSON object makes the asset (a controller's clips, a mesh) with its values.</summary>
        class NamedObjects : JsonConverterFactory
        {
            public override bool CanConvert(Type t) { return typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t); }
            public override JsonConverter CreateConverter(Type t, JsonSerializerOptions options) { return (JsonConverter)Activator.CreateInstance(typeof(Named<>).MakeGenericType(t)); }
            class Named<T> : JsonConverter<T> where T : UnityEngine.Object
            {
                public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions options)
                {
                    if (reader.TokenType != JsonTokenType.StartObject) return reader.TokenType == JsonTokenType.Null ? null : (T)Reference(reader.GetString(), t);
                    var asset = (T)UnityEngine.StandIn.Placeholder.Make(t, t.Name);
                    while (reader.Read() && reader.TokenType == JsonTokenType.PropertyName)
                    {
                        string name = reader.GetString();
                        MemberInfo m = Member(t, name) ?? throw new JsonException("no field " + name + " in " + t.Name);
                        reader.Read();
                        if (m is FieldInfo f) f.SetValue(asset, JsonSerializer.Deserialize(ref reader, f.FieldType, options));
                        else ((PropertyInfo)m).SetValue(asset, JsonSerializer.Deserialize(ref reader, ((PropertyInfo)m).PropertyType, options));
                    }
                    return asset;
                }
                public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) { writer.WriteStringValue(value.name); }
            }
        }

        // an inspector value: a word, a number, None (no object), JSON for data (a config asset, a list of poses), or names of the scene's
        // objects (a list of them comma-separated); a name the scene does not hold is a blank asset of that name (a prefab)
        static object Convert(string s, Type type)
        {
            if (type == typeof(string)) return s;
            if (s == "None" && !type.IsValueType) return null;
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (type == typeof(Vector2)) return Pair(s);
            if (type == typeof(Vector3)) return Triple(s);
            if (type == typeof(Color)) { float[] n = Numbers(s); return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f); }
            if (type == typeof(TextAsset)) return new TextAsset(s) { name = "TextAsset" };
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

        // a name of the scene's objects or prefabs; an asset (a sprite, a clip) of that name is a blank one
        static object Reference(string name, Type type)
        {
            GameObject go = Find(name);
            if (!go || !(type == typeof(GameObject) || type == typeof(UnityEngine.Object) || typeof(Component).IsAssignableFrom(type)))
                return UnityEngine.StandIn.Placeholder.Make(type == typeof(UnityEngine.Object) ? typeof(GameObject) : type, name);
            if (!typeof(Component).IsAssignableFrom(type)) return go;
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        /// <summary>The active scene and the object tree: name, active flag, position and what can be seen or heard.</summary>
        public static void PrintWorld(TextWriter o)
        {
            o.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "  time: " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "s");
            foreach (GameObject r in Player.RootObjects()) Print(o, r.transform, 0);
            foreach (string label in Player.Labels.Where(l => !string.IsNullOrEmpty(l))) o.WriteLine("on screen: " + label.TrimEnd('\n').Replace("\n", " / "));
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
            if (c is Camera cam && !cam.orthographic) yield return "fov " + cam.fieldOfView.ToString("0.#", CultureInfo.InvariantCulture);
            int order = c is Canvas cv ? cv.sortingOrder : c is Renderer re ? re.sortingOrder : 0;
            if (order != 0) yield return "order " + order;
            if (c is Behaviour b && !(c is Transform) && !b.enabled) yield return "(" + c.GetType().Name + " disabled)";
        }
    }
}
