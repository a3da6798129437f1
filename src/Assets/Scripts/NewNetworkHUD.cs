/*
 * Connects scene UI to the network manager on the same object and hosts matchmaker games. Awake
 * finds the tagged UI elements, hooks up the cancel and host buttons, then restarts the
 * matchmaker. Pressing host creates a match named from the name text, and the create callback
 * starts hosting with the returned match data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;

public class NewNetworkHUD : MonoBehaviour
{
    public NetworkManager Manager;
    public Image MessagePanel;
    public Button CancelButton;
    public Button HostButton;
    public Text NameText;
    public float GameRefreshInterval = 5.0f;

    public Image GamesPanel;
    public Button JoinButton;

    private float GameRefreshTime;

    void Awake()
    {
        FindUI();

        // start matchmaker
        Manager.StopMatchMaker();
        Manager.StartMatchMaker();
    }

    void FindUI()
    {
        Manager = GetComponent<NetworkManager>();
        MessagePanel = GameObject.FindGameObjectWithTag("MessagePanel")?.GetComponent<Image>();
        CancelButton = GameObject.FindGameObjectWithTag("CancelButton")?.GetComponent<Button>();
        // Listeners are cleared before one is added so that repeated wiring does not stack
        // duplicate handlers.
        CancelButton?.onClick.RemoveAllListeners();
        CancelButton?.onClick.AddListener(Manager.StopClient);
        HostButton = GameObject.FindGameObjectWithTag("HostButton")?.GetComponent<Button>();
        HostButton?.onClick.RemoveAllListeners();
        HostButton?.onClick.AddListener(HostMatch);
        NameText = GameObject.FindGameObjectWithTag("NameText")?.GetComponent<Text>();
        GamesPanel = GameObject.FindGameObjectWithTag("GamesPanel")?.GetComponent<Image>();
    }

    void HostMatch()
    {
        // A name text of Blue gives the match name Blue's Game.
        Manager.matchName = NameText.text + "'s Game";
        Manager.matchMaker.CreateMatch(Manager.matchName, Manager.matchSize,
            true, "", "", "", 0, 0, OnMatchCreate);
    }

    void OnMatchCreate(bool success, string extendedInfo, MatchInfo responseData)
    {
        Debug.Log(responseData);
        Manager.StartHost(responseData);
    }
}
