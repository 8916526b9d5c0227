/*
 * Each test loads scene 0 and plays frames written as the same text lines the program reads from
 * standard input, then checks components found by name. Host, the live list, Input and Time are
 * static and shared, so Time.time keeps rising from test to test. A load clears every object not
 * marked as kept, which gives each test a fresh level. The helpers feed lines, collect every item,
 * and check the presence and kill zones that several guards share.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// One test for each job of shared/jobs.md, played through the example's scenes and frames.
// The host's state is shared, so they run one at a time in this one class.
public class JobTests
{
    /// <summary>
    /// A name with no live object makes this throw, which fails the test.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    static void Frames(params string[] lines)
    {
        foreach (var line in lines)
            Host.Frame(line);
    }

    static void CollectAll()
    {
        // Each item is entered in one frame and Space is typed in the next, the same steps the
        // item test checks for Item1.
        for (int i = 1; i <= 5; i++)
            Frames($"Player_2D>Item{i}", "Space");
    }

    // presence plays the guard's sound and leaving pauses it; the kill zone reloads scene 0
    static void AssertZones(string guard)
    {
        Frames($"presenceZone>{guard}");
        Assert.True(Get<AudioSource>(guard).isPlaying);
        Frames($"presenceZone<{guard}");
        Assert.False(Get<AudioSource>(guard).isPlaying);
        // The kill zone reloads the level, which builds a new object with the same name, so a
        // different reference shows that the reload happened.
        var before = GameObject.Find(guard);
        Frames($"killZone>{guard}");
        Assert.NotSame(before, GameObject.Find(guard));
    }

    [Fact]
    public void DogWalksAndFacesItsWay()
    {
        Host.Load(0);
        // A single 1 s frame holding Vertical at 1 is expected to move the dog 12 units up.
        Frames("Vertical=1 wait=1");
        Assert.Equal(new Vector3(0, 12, 0), Position("Player_2D"));
        // Each row is a frame's input and the dogDir it should set; a frame with no axes expects
        // 5.
        foreach (var (line, dogDir) in new[] { ("", 5), ("Horizontal=-1", 1), ("Horizontal=1", 3), ("Vertical=-1", 2), ("Horizontal=1 Vertical=1", 2), ("Vertical=1", 0) })
        {
            Frames(line);
            Assert.Equal(dogDir, Get<Animator>("Player_2D").values["dogDir"]);
        }
    }

    [Fact]
    public void DogBarksColouredParticles()
    {
        Host.Load(0);
        foreach (var (key, colour) in new[] { ("Space", new Color32(0, 255, 65, 255)), ("Alpha1", new Color32(255, 0, 0, 255)), ("Alpha2", new Color32(54, 152, 255, 255)) })
        {
            Frames(key);
            Assert.Equal(colour, Get<ParticleSystem>("Bark").startColor);
        }
        Assert.Equal(3, Get<ParticleSystem>("Bark").plays);
        Assert.True(Get<AudioSource>("Player_2D").isPlaying);
    }

    [Fact]
    public void BarksRevealBushesAndLights()
    {
        Host.Load(0);
        // Bark has a ParticleSystem, so these contacts go to it as particle hits and not as
        // trigger entries.
        Frames("Bark>Bush", "Bark>DeadEndLight", "Bark>Checkpoint1");
        Assert.True(Get<MeshRenderer>("Bush").enabled);
        Assert.True(Get<Light>("DeadEndLight").enabled);
        Assert.False(Get<MeshRenderer>("Checkpoint1").enabled);
    }

    [Fact]
    public void DeadEndLightShinesFullWhileOn()
    {
        Host.Load(0);
        // The first frame shows the dim starting intensity before any bark lights it.
        Frames("");
        Assert.Equal(0.3f, Get<Light>("DeadEndLight").intensity);
        Frames("Bark>DeadEndLight");
        Assert.Equal(1f, Get<Light>("DeadEndLight").intensity);
    }

    [Fact]
    public void CheckpointsLiftTheCameraAndTurnSolid()
    {
        Host.Load(0);
        Frames("Player_2D>Checkpoint1");
        Assert.Equal(new Vector3(0, 100, -10), Position("Main Camera"));
        Assert.True(Get<Collider>("Checkpoint1").isTrigger);
        // The dog must leave Checkpoint1 before it turns solid.
        Frames("Player_2D<Checkpoint1", "Player_2D>Checkpoint2");
        Assert.False(Get<Collider>("Checkpoint1").isTrigger);
        Assert.Equal(new Vector3(0, 200, -10), Position("Main Camera"));
    }

    [Fact]
    public void PatrolWalksItsPointsRoundAgain()
    {
        Host.Load(0);
        var agent = Get<NavMeshAgent>("Enemy-Patrol");
        // no point is skipped while the path to the first is worked out
        Frames("");
        Assert.Equal(Position("Point1"), agent.destination);
        foreach (var point in new[] { "Point2", "Point3", "Point1" })
        {
            // At speed 15, a 3 s frame covers 45 units, more than any leg here (10 for each
            // straight leg, about 14.1 from Point3 back to Point1); the empty frame then lets the
            // next destination take effect.
            Frames("wait=3", "");
            Assert.Equal(Position(point), agent.destination);
            Assert.Equal(15f, agent.speed);
        }
        AssertZones("Enemy-Patrol");
    }

    [Fact]
    public void ListenerRunsToEachBarkAndCalmsDown()
    {
        Host.Load(0);
        var agent = Get<NavMeshAgent>("Enemy-Listener");
        // The post is read before any bark, so it is where the guard waits when calm.
        var post = agent.destination;
        Frames("Horizontal=1 wait=1", "Space");
        Assert.Equal(Position("Player_2D"), agent.destination);
        Assert.Equal(20f, agent.speed);
        // the first bark made the delay 4 s, the second 8 s
        Frames("wait=3", "Space", "wait=5", "");
        Assert.Equal(30f, agent.speed);
        Assert.Equal(Position("Player_2D"), agent.destination);
        // The second bark's 8 s delay runs out within this 4 s frame and the empty one after it.
        Frames("wait=4", "");
        Assert.Equal(post, agent.destination);
        Assert.Equal(10f, agent.speed);
        AssertZones("Enemy-Listener");
    }

    [Fact]
    public void FollowerReactsToTheZones()
    {
        Host.Load(0);
        AssertZones("Enemy-Follower");
    }

    [Fact]
    public void ChaseZoneSendsItsEnemyAtThePlayer()
    {
        Host.Load(0);
        var agent = Get<NavMeshAgent>("Enemy-Follower");
        var start = Position("Enemy-Follower");
        // A non-player object entering the zone leaves the follower's destination alone.
        Frames("Bush>ChaseZone", "");
        Assert.Equal(start, agent.destination);
        Frames("Bush<ChaseZone", "Player_2D>ChaseZone", "");
        Assert.Equal(Position("Player_2D"), agent.destination);
        Frames("Player_2D<ChaseZone");
        Assert.Equal(start, agent.destination);
    }

    [Fact]
    public void OldGuardPatrolsChasesAndCalms()
    {
        Host.Load(0);
        var guard = Get<EnemyManager_old>("Enemy-Old");
        var agent = Get<NavMeshAgent>("Enemy-Old");
        Assert.Equal(Position("Point1"), agent.destination);
        // The dog moves in the first frame and barks in the second.
        Frames("Horizontal=1", "Space");
        Assert.Equal(Position("Player_2D"), agent.destination);
        Assert.Equal(13.5f, agent.speed);
        Assert.True(guard.alert);
        // After a 2.5 s frame the guard has calmed down again.
        Frames("wait=2.5");
        Assert.False(guard.alert);
        Frames("presenceZone>Enemy-Old");
        Assert.True(guard.alert);
        Frames("presenceZone<Enemy-Old");
        Assert.False(guard.alert);
        Frames("killZone>Enemy-Old");
        Assert.Equal(Position("StartPoint"), Position("Player_2D"));
    }

    [Fact]
    public void ExitLoadsTheNextSceneOnTheKillZone()
    {
        Host.Load(0);
        // The presence zone alone does not change the scene.
        Frames("presenceZone>Exit");
        Assert.NotNull(GameObject.Find("Exit"));
        Frames("killZone>Exit");
        Assert.Null(GameObject.Find("Exit"));
        Assert.NotNull(GameObject.Find("Photo"));
    }

    [Fact]
    public void ItemsShowTheirPictureAndCountDown()
    {
        Host.Load(0);
        Frames("Space");
        Assert.NotNull(GameObject.Find("Item1"));
        Frames("Player_2D>Item1");
        Assert.Equal("item1", Assert.Single(GUI.drawn).name);
        Assert.True(Get<AudioSource>("Item1").isPlaying);
        // Typing Space while touching the item removes it, hides its picture and lowers the count
        // from 5 to 4.
        Frames("Space");
        Assert.Null(GameObject.Find("Item1"));
        Assert.Empty(GUI.drawn);
        Assert.Equal(4, ItemManager.count);
        Frames("killZone>Exit");
        // ItemManager is still found after the ending loads, so it was marked as kept; a load
        // removes every object that is not.
        Assert.NotNull(GameObject.Find("ItemManager"));
    }

    [Fact]
    public void EndingShowsWhetherAllItemsAreFound()
    {
        Host.Load(0);
        var home = Get<Animator>("Home");
        Frames("Player_2D>Home");
        // Entering Home sets the camera's Zoom trigger once.
        Assert.Equal(1, Get<Animator>("Main Camera").values["Zoom"]);
        Frames("Space", "Player_2D<Home");
        Assert.Equal(1, home.values["state"]);
        CollectAll();
        Frames("Space");
        Assert.Equal(1, home.values["state"]);
        Frames("Player_2D>Home", "Space");
        Assert.Equal(2, home.values["state"]);
    }

    [Fact]
    public void PhotoShowsOnlyWhenAllItemsAreFound()
    {
        Host.Load(0);
        // A 30 s frame with items still missing leaves the photo hidden and draws nothing.
        Frames("killZone>Exit", "wait=30");
        Assert.False(Get<SpriteRenderer>("Photo").enabled);
        Assert.Empty(GUI.drawn);
        Assert.Equal(5, ItemManager.count);
        Host.Load(0);
        CollectAll();
        // With every item found, the photo shows within 24 s, but its picture is drawn only after
        // 2 s more.
        Frames("killZone>Exit", "wait=24");
        Assert.True(Get<SpriteRenderer>("Photo").enabled);
        Assert.Equal(5, ItemManager.count);
        Assert.Empty(GUI.drawn);
        Frames("wait=2");
        Assert.Equal("photo", Assert.Single(GUI.drawn).name);
    }

    [Fact]
    public void SafeZoneLightsUpForThePlayer()
    {
        Host.Load(0);
        // The zone starts with the plain grass material before the player enters.
        Assert.Equal("grass", Get<MeshRenderer>("SafeZone").material.name);
        Frames("Player_2D>SafeZone");
        Assert.Equal("grass_lumine", Get<MeshRenderer>("SafeZone").material.name);
    }
}
