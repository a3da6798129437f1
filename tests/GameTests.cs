/*
 * Runs the example scene under xUnit through the stub player loop and checks hosting, cancelling,
 * steering, planet spawning and devouring. Every test starts from HostAnn, which resets the static
 * scene, lays it out, hosts as Ann and returns the one Devour with authority. Spawn adds extra
 * bodies that overlap a given component, so the next frame reports a touch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;
using static Game;
using static UnityEngine.Object;

public class GameTests
{
    static Devour HostAnn(int maxItems = 0)
    {
        Scene.Reset();
        LayOutScene();
        // Set before the first frame, because that is when the stub sends Start.
        FindObjectsOfType<PlanetSpawner>()[0].MaxItems = maxItems;
        Frames(1);
        Assert.Empty(FindObjectsOfType<Devourable>());
        Find<Text>("NameText").text = "Ann";
        Click("HostButton");
        Frames(2);
        // Single fails unless exactly one Devour has authority.
        return FindObjectsOfType<Devour>().Single(d => d.hasAuthority);
    }

    static GameObject Spawn(float mass, Component at)
    {
        GameObject body = Instantiate(FindObjectsOfType<PlayerConnection>()[0].PlayerGameObject, at.transform.position, Quaternion.identity);
        body.GetComponent<Devourable>().Mass = mass;
        return body;
    }

    [Fact]
    public void HostCancelAndQuit()
    {
        Assert.InRange(HostAnn().transform.position.x, -20, 20);
        Assert.Equal("Ann's Game", Find<NewNetworkManager>("NetworkManager").matchName);
        Click("CancelButton");
        Assert.Empty(FindObjectsOfType<PlayerConnection>());
        Assert.Empty(FindObjectsOfType<Devour>());
        bool quit = false;
        Application.quitting += () => quit = true;
        Click("QuitButton");
        Assert.True(quit);
    }

    [Fact]
    public void MoveSpinAndCamera()
    {
        Transform body = HostAnn().transform;
        float x = body.position.x;
        body.localScale = new Vector3(2, 2, 2);
        // Through the stub camera, x = 800 gives a ray direction of about (0.77, 0, 1), since the
        // width factor is tan(30°) × 800 / 600.
        Input.mousePosition = new Vector3(800, 300, 0);
        Frames(1);
        Assert.Equal(x + 1, body.position.x, 4);
        Assert.Equal(2, body.eulerAngles.z, 4);
        Assert.Equal(new Vector3(body.position.x, body.position.y, -14), Camera.main.transform.position);
        Vector3 moved = body.position;
        // 409 is 9 pixels right of centre, which gives a ray x component of about 0.017.
        Input.mousePosition = new Vector3(409, 300, 0);
        Frames(1);
        Input.mousePosition = new Vector3();
        Frames(1);
        Assert.Equal(moved, body.position);
    }

    [Fact]
    public void PlanetsSpawnAndSpin()
    {
        HostAnn(100).transform.position = new Vector3(99, 0, 0);
        // 110 frames of 0.1 s are 11 simulated seconds.
        Frames(110);
        PlanetMovement[] planets = FindObjectsOfType<PlanetMovement>();
        Assert.Equal(99, planets.Length);
        Assert.All(planets, planet => Assert.InRange(planet.transform.position.x, -20, 20));
        Transform planet = planets[0].transform;
        float y = planet.eulerAngles.y;
        Frames(5);
        Assert.Equal(y + 20, planet.eulerAngles.y, 3);
    }

    [Fact]
    public void DevourAndRespawn()
    {
        Devour player = HostAnn();
        player.Mass = 20;
        GameObject boundary = Spawn(16, player);
        // A pair that already touched in the previous frame gets no new OnTriggerEnter2D.
        Frames(1);
        GameObject small = Spawn(4, player);
        Frames(1);
        Assert.True(boundary && !small);
        Assert.Equal(24, player.Mass);
        // 24 is 20 plus the small body's mass of 4; the expected scale is √(24/17) ≈ 1.188.
        Assert.Equal(Mathf.Sqrt(24 / 17f), player.transform.localScale.x, 5);
        Spawn(100, player);
        Frames(1);
        Assert.True(player);
        NetworkServer.SpawnWithClientAuthority(Spawn(100, player), null);
        Button respawn = Find<Button>("RespawnButton");
        // At 0.1 s per frame, the button is still off after 1.3 s and on by 1.7 s.
        Frames(13);
        Assert.False(respawn.enabled);
        Frames(4);
        Assert.True(respawn.enabled && Find<Image>("RespawnButton").enabled && Find<Text>("RespawnText").enabled);
        Click("RespawnButton");
        Assert.False(respawn.enabled);
        Assert.Equal(2, FindObjectsOfType<Devour>().Count(d => d.hasAuthority));
    }
}
