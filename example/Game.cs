// The Unity editor's part: lays out the scene, then hosts, moves the mouse and clicks.
using System;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Object;

/// <summary>
/// Builds the scene by hand from tagged objects and runs it through the stub player loop; the tests
/// reuse LayOutScene, Find, Click and Frames. Find and Click look objects up by tag, so LayOutScene
/// must run first, or the lookup returns null and throws. Main needs a name as its first argument.
/// It hosts, then steers the mouse for twenty simulated seconds while printing the first body's
/// state each second, then cancels and quits.
/// </summary>
public static class Game
{
    public static void LayOutScene()
    {
        new GameObject { tag = "PlayArea" }.transform.localScale = new Vector3(40, 30, 1);
        Add<Camera>("MainCamera").transform.position = new Vector3(0, 0, -10);
        Add<Text>("NameText");
        Add<Button>("HostButton");
        Add<Button>("CancelButton");
        Button respawnButton = Add<Button>("RespawnButton");
        // The chained assignment adds an Image and disables both it and the button, so the respawn
        // button starts off.
        respawnButton.enabled = respawnButton.gameObject.AddComponent<Image>().enabled = false;
        Text respawnText = Add<Text>("RespawnText");
        respawnText.enabled = false;
        respawnText.transform.parent = respawnButton.transform;
        Add<Button>("QuitButton").onClick.AddListener(Add<MainMenu>("MainMenu").Quit);
        // prefab: true keeps the object out of Scene.Objects, so its components get no Awake,
        // Start, Update or collisions; only copies made by Instantiate do.
        GameObject player = new GameObject(prefab: true);
        player.AddComponent<Devour>();
        player.AddComponent<PlayerMovement>();
        player.AddComponent<CameraController>();
        player.AddComponent<Collider2D>();
        GameObject playerConnection = new GameObject(prefab: true);
        playerConnection.AddComponent<PlayerConnection>().PlayerGameObject = player;
        Add<PlanetSpawner>("PlanetSpawner").Devourables = new[] { Planet(3), Planet(100) };
        NewNetworkManager networkManager = Add<NewNetworkManager>("NetworkManager");
        networkManager.playerPrefab = playerConnection;
        networkManager.gameObject.AddComponent<NewNetworkHUD>();
    }

    static T Add<T>(string tag) where T : Component, new() => new GameObject { tag = tag }.AddComponent<T>();

    static Devourable Planet(float mass)
    {
        GameObject planet = new GameObject(prefab: true);
        planet.AddComponent<Collider2D>();
        planet.AddComponent<PlanetMovement>().AmbientRotationY = 40;
        planet.AddComponent<Devourable>().Mass = mass;
        return planet.GetComponent<Devourable>();
    }

    /// <summary>
    /// A tag with no object throws NullReferenceException here; an object without the component
    /// gives default(T).
    /// </summary>
    public static T Find<T>(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();

    public static void Click(string tag) => Find<Button>(tag).onClick.Invoke();

    public static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Scene.Frame(deltaTime);
        }
    }

    public static void Main(string[] args)
    {
        Application.quitting += () => Console.WriteLine("Quitting");
        LayOutScene();
        Find<Text>("NameText").text = args[0];
        Click("HostButton");
        Console.WriteLine("Hosting " + Find<NewNetworkManager>("NetworkManager").matchName);
        for (int second = 1; second <= 20; second++)
        {
            // The mouse traces an ellipse around the centre of the 800 by 600 screen, radii 300
            // and 200, one radian per second; at second 1 it is at about (562, 468).
            Input.mousePosition = new Vector3(400 + 300 * MathF.Cos(second), 300 + 200 * MathF.Sin(second), 0);
            Frames(60, 1 / 60f);
            Devour player = FindObjectsOfType<Devour>()[0];
            Vector3 position = player.transform.position;
            Console.WriteLine($"{position.x:F1} {position.y:F1} mass {player.Mass} scale {player.transform.localScale.x:F2}"
                + $" camera z {Camera.main.transform.position.z:F2} devourables {FindObjectsOfType<Devourable>().Length}");
        }
        Click("CancelButton");
        Console.WriteLine($"Left: {FindObjectsOfType<Devour>().Length} bodies");
        Click("QuitButton");
    }
}
