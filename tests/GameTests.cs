using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;
using static UnityEngine.Object;

public class GameTests
{
    [Fact]
    public void HostNamesTheMatchAndSpawnsTheBodyInThePlayArea()
    {
        Scene.Reset();
        LayOutScene();
        Find<Text>("NameText").text = "Ann";
        Click("HostButton");
        Frames(1);
        Assert.Equal("Ann's Game", Find<NewNetworkManager>("NetworkManager").matchName);
        Vector3 position = FindObjectsOfType<Devour>().Single(d => d.hasAuthority).transform.position;
        Assert.InRange(position.x, -20, 20);
        Assert.InRange(position.y, -15, 15);
    }
}
