// Does the engine's part on the stand-in in stubs/: builds the scenes, plays a frame for each line of
// standard input and prints what a player would see change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

// Scene 0 is built, awakened and started before any input is read, so the first line of input
// already plays a frame on the level; each line after that, until standard input ends, is one
// frame.
Host.Load(0);
for (string line; (line = Console.ReadLine()) != null;)
    Host.Frame(line);

public static class Host
{
    /// <summary>
    /// Pairs that entered contact and have not parted, kept in the order the input named them; each
    /// frame, both sides of every pair still live get OnTriggerStay.
    /// </summary>
    static readonly List<(GameObject a, GameObject b)> touching = new List<(GameObject, GameObject)>();
    // what each object showed when last printed
    static readonly Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

    // Scene 0 is the level; any name is the ending scene. All but the kept objects go first.
    public static void Load(object scene)
    {
        // The list is copied first because removing from live while the query still enumerates it
        // would throw; dropping each from shown keeps Print from reporting unloaded objects as
        // gone.
        foreach (var go in GameObject.live.Where(go => !go.keptOnLoad).ToList())
        {
            GameObject.live.Remove(go);
            shown.Remove(go);
        }
        // New objects are appended to live by the GameObject constructor, so after building,
        // Skip(kept) yields exactly the objects this load made.
        int kept = GameObject.live.Count;
        // Only a boxed int 0 matches; any other value, a scene name or another index, builds the
        // ending.
        if (scene is 0)
            Level();
        else
            Ending();
        var built = GameObject.live.Skip(kept).ToList();
        // The description is taken before Awake, so the Print at the end of the load shows only
        // what Awake and Start changed.
        built.ForEach(go => shown[go] = Describe(go));
        // Every built object gets Awake before any gets Start.
        built.ForEach(go => go.SendMessage("Awake"));
        built.ForEach(go => go.SendMessage("Start"));
        Console.WriteLine($"scene {scene} loaded");
        Print();
    }

    // One line of input: keys, axes, contacts and the frame's length.
    public static void Frame(string line)
    {
        // Keys, axes and pictures last one frame only; a frame is 0.1 s unless a wait= word sets
        // it.
        Input.keys.Clear();
        Input.axes.Clear();
        GUI.drawn.Clear();
        Time.deltaTime = 0.1f;
        var contacts = new List<string>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var pair = word.Split('=');
            // A word naming a KeyCode is a key, a word without '=' is a contact, and any other is
            // an axis; for example "Horizontal=1 wait=2 Space Player_2D>Item1" holds an axis at 1,
            // makes the frame 2 s long, types Space and starts one contact.
            if (Enum.TryParse(word, out KeyCode key))
                Input.keys.Add(key);
            else if (pair.Length == 1)
                contacts.Add(word);
            else if (pair[0] == "wait")
                Time.deltaTime = float.Parse(pair[1], CultureInfo.InvariantCulture);
            else
                Input.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
        }
        // Time moves on before any message, so Invoke due times are checked against the end of
        // this frame.
        Time.time += Time.deltaTime;

        // Pairs with a destroyed or unloaded side are dropped before Stay is sent to them.
        touching.RemoveAll(p => !GameObject.live.Contains(p.a) || !GameObject.live.Contains(p.b));
        foreach (var (a, b) in touching.ToList())
            Touch(a, b, "OnTriggerStay");
        // Contacts come after Stay, so a pair that enters in this frame gets OnTriggerEnter and no
        // Stay until the next frame.
        contacts.ForEach(Contact);
        GameObject.live.ToList().ForEach(go => go.SendMessage("Update"));
        // Agents step after Update, so a destination set in Update is walked toward in the same
        // frame.
        foreach (var agent in Components<NavMeshAgent>())
            agent.Walk();
        foreach (var script in Components<MonoBehaviour>())
        {
            foreach (var method in script.invokes.Where(i => i.Value <= Time.time).Select(i => i.Key).ToList())
            {
                // The entry is removed before the message is sent, so a method that calls Invoke
                // on itself again is rescheduled, not erased.
                script.invokes.Remove(method);
                script.gameObject.SendMessage(method);
            }
        }
        GameObject.live.ToList().ForEach(go => go.SendMessage("OnGUI"));

        GUI.drawn.ForEach(picture => Console.WriteLine($"picture {picture.name}"));
        Print();
        // The scene change waits until the frame has printed, and the next scene loads before the
        // next line is read.
        if (SceneManager.requested is object scene)
        {
            SceneManager.requested = null;
            Load(scene);
        }
    }

    // A>B: A starts touching B, or a particle system A hits B; A<B: they part.
    static void Contact(string word)
    {
        // Splitting on both signs gives the two names, so "A>B" and "A<B" both yield A first and B
        // last; a name with no live object makes the word do nothing.
        var names = word.Split('>', '<');
        GameObject a = GameObject.Find(names[0]), b = GameObject.Find(names[^1]);
        if (a == null || b == null)
            return;
        if (word.Contains('<'))
        {
            // Both orders are removed because the pair may have entered as B>A.
            touching.RemoveAll(p => p == (a, b) || p == (b, a));
            Touch(a, b, "OnTriggerExit");
        }
        else if (a.GetComponent<ParticleSystem>() != null)
            a.SendMessage("OnParticleCollision", b);
        else
        {
            touching.Add((a, b));
            Touch(a, b, "OnTriggerEnter");
        }
    }

    static void Touch(GameObject a, GameObject b, string message)
    {
        // Each side gets the other's first Collider.
        a.SendMessage(message, b.GetComponent<Collider>());
        b.SendMessage(message, a.GetComponent<Collider>());
    }

    /// <summary>
    /// Results run in object order, then in the order each object's components were added.
    /// </summary>
    static List<T> Components<T>() => GameObject.live.SelectMany(go => go.GetComponents<T>()).ToList();

    static void Print()
    {
        // Only objects removed during a frame reach this loop; a load has already dropped its
        // objects from shown.
        foreach (var go in shown.Keys.Except(GameObject.live).ToList())
        {
            Console.WriteLine($"{go.name}: gone");
            shown.Remove(go);
        }
        foreach (var go in GameObject.live)
        {
            var now = Describe(go);
            // GetValueOrDefault gives null for an object never described, so an object made during
            // a frame prints its whole description once; the assignment inside the string records
            // what was printed.
            if (shown.GetValueOrDefault(go) != now)
                Console.WriteLine($"{go.name}: {shown[go] = now}");
        }
    }

    /// <summary>
    /// Parts are joined in the order they were added, Transform first, and the first matching case
    /// wins. For example, the Bush gets "(5, 5, 0) hidden": its trigger collider gives "", and its
    /// renderer, disabled with no material, gives "hidden " trimmed.
    /// </summary>
    static string Describe(GameObject go) => string.Join(" ", go.GetComponents<Component>().Select(part => part switch
    {
        Transform t => t.position.ToString(),
        Renderer r => ((r.enabled ? "shown " : "hidden ") + r.material?.name).Trim(),
        Light l => (l.enabled ? "light on " : "light off ") + l.intensity.ToString(CultureInfo.InvariantCulture),
        AudioSource a => a.isPlaying ? "sound playing" : "silent",
        Animator a => string.Join(" ", a.values.Select(v => $"{v.Key}={v.Value}")),
        ParticleSystem p => $"particles {p.startColor} played {p.plays}",
        NavMeshAgent n => $"to {n.destination} at {n.speed.ToString(CultureInfo.InvariantCulture)}",
        Collider c => c.isTrigger ? "" : "solid",
        ItemManager => $"count={ItemManager.count}",
        _ => ""
    }).Where(s => s != ""));

    // Places an object with a trigger collider, as most of the scenes' objects have.
    static GameObject At(string name, float x, float y, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    // The dog with its zones and bark particles, and the camera: in both scenes.
    static GameObject Dog()
    {
        // The kill zone, presence zone and bark all start at the origin with the dog.
        var dog = At("Player_2D", 0, 0);
        dog.tag = "Player";
        dog.AddComponent<Animator>();
        dog.AddComponent<AudioSource>();
        At("killZone", 0, 0);
        At("presenceZone", 0, 0);
        var bark = At("Bark", 0, 0);
        bark.AddComponent<AppearOnCollide>();
        dog.AddComponent<PlayerManager>().particleSys = bark.AddComponent<ParticleSystem>();
        // The camera is built here, so the checkpoints in Level can find it by name.
        var camera = At("Main Camera", 0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        return dog;
    }

    static GameObject Guard(string name, float x, float y)
    {
        var guard = At(name, x, y);
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<AudioSource>();
        return guard;
    }

    static void Level()
    {
        var dog = Dog();
        for (int i = 1; i <= 2; i++)
        {
            var checkpoint = At("Checkpoint" + i, 0, 20 * i);
            checkpoint.AddComponent<MeshRenderer>().enabled = false;
            checkpoint.AddComponent<CameraManager>().mainCam = GameObject.Find("Main Camera");
        }
        var bush = At("Bush", 5, 5);
        bush.layer = 12;
        bush.AddComponent<MeshRenderer>().enabled = false;
        var deadEnd = At("DeadEndLight", -5, 5);
        deadEnd.layer = 11;
        var light = deadEnd.AddComponent<Light>();
        light.enabled = false;
        light.intensity = 0.3f;
        deadEnd.AddComponent<deadEndLightManager>().deLight = light;

        // The same three points serve the patrol and the old guard.
        var points = new[] { At("Point1", 20, 10), At("Point2", 30, 10), At("Point3", 30, 0) }.Select(p => p.transform).ToArray();
        var patrol = Guard("Enemy-Patrol", 20, 0).AddComponent<EnemPatrol>();
        patrol.player = dog;
        patrol.points = points;
        patrol.enemy = patrol.gameObject;
        Guard("Enemy-Listener", -20, 10).AddComponent<EnemListener>().player = dog;
        var follower = Guard("Enemy-Follower", -20, -10);
        follower.AddComponent<EnemFollower>();
        var chase = At("ChaseZone", -15, -10).AddComponent<TriggerZoneEnem>();
        chase.enemy = follower;
        chase.player = dog;
        var old = Guard("Enemy-Old", 10, -20).AddComponent<EnemyManager_old>();
        old.player = dog;
        old.enemy = old.gameObject;
        old.points = points;
        old.footstepClips = new[] { new AudioClip { name = "footstep" } };
        old.start = At("StartPoint", 0, -5).transform;

        var safeZone = At("SafeZone", 0, 10);
        safeZone.AddComponent<MeshRenderer>();
        var highlight = safeZone.AddComponent<safeZoneHighlight>();
        highlight.grass = new Material { name = "grass" };
        highlight.grass_lumine = new Material { name = "grass_lumine" };
        var home = At("Home", 0, 40);
        home.AddComponent<Animator>();
        home.AddComponent<ending>();
        // The ending's GameObject is also added to the live list by its constructor.
        At("Exit", 0, 50).AddComponent<NextSceneManager>().nextScene = new GameObject("Ending");
        new GameObject("ItemManager").AddComponent<ItemManager>();
        for (int i = 1; i <= 5; i++)
        {
            // Items stand at x 10 to 50 on y 30, each with a picture named item1 to item5.
            var item = At("Item" + i, 10 * i, 30);
            item.AddComponent<AudioSource>();
            item.AddComponent<displayItem>().img = new Texture2D { name = "item" + i };
        }
    }

    static void Ending()
    {
        Dog();
        var photo = At("Photo", 0, 5);
        photo.AddComponent<SpriteRenderer>();
        photo.AddComponent<end>().img = new Texture2D { name = "photo" };
    }
}
