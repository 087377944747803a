/*
 * Drives the title and connection menus. Update turns mouse clicks on named colliders into
 * actions, and sends typed keys to whichever of the IP, port or host-port fields is being edited.
 * A saved list of up to four servers is kept in PreviewLabs.PlayerPrefs and redrawn by
 * RefreshServers after each change. Single player and hosting call Network.InitializeServer, and
 * Connect calls Network.Connect. Unity's network callbacks then spawn the networked player, send
 * its appearance and start the camera. The static fields player, playerAppearance, inGame and
 * selectedMultiplayer carry that state beyond this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MenuScript : MonoBehaviour
{
	/// <summary>
	/// Guards Play and HostGameDood so repeated clicks start only one server. It is cleared by
	/// HostGame, by OnConnectedToServer, or five seconds into Play.
	/// </summary>
	private bool playing;
	/// <summary>
	/// Seconds counted by Lifetime while GameScript.dead is false.
	/// </summary>
	public static int lifetime;
	public GameObject musicbox;
	public GameObject menuServer;
	public GameObject menu;
	/// <summary>
	/// Blinking cursor objects for the IP, port and host-port fields, in that order; the Entering
	/// coroutines toggle them.
	/// </summary>
	public GameObject[] entering = new GameObject[3];
	/// <summary>
	/// In each TextMesh pair here and below, index 1 is kept as a copy of index 0, so every edit
	/// writes index 0 and then copies it across.
	/// </summary>
	public TextMesh[] txtHostPort = new TextMesh[2];
	public static bool selectedMultiplayer;
	public static bool inGame;
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// One label per saved server slot, 0 to 3, filled by RefreshServers.
	/// </summary>
	public TextMesh[] txtServer = new TextMesh[4];
	public TextMesh[] txtIP = new TextMesh[2];
	public TextMesh[] txtPort = new TextMesh[2];
	private string ip = "203.0.113.10";
	public TextMesh[] txtName = new TextMesh[2];
	public static int curAlliance;
	/// <summary>
	/// The address being typed or prefilled; AddServer stores it together with curPort into a free
	/// slot.
	/// </summary>
	private string curIP;
	private int curPort;
	public static GameObject playerAppearance;
	public static GameObject player;
	private bool showGear;
	private GameScript gameScript;
	private bool enteringIP;
	private bool enteringPort;
	private bool enteringHostPort;
	private int curHostPort;
	public static int playersReady;
	private bool pasted;
	/// <summary>
	/// Sets defaults before any click: host port 7777 in both labels and inGame false. It also
	/// looks up the GameScript on the same object, which Play, HostGameDood and the network
	/// callbacks use.
	/// </summary>
	private void Awake()
	{
		// Legacy networking setting that reserves this many view IDs for Network.Instantiate calls
		// to draw on.
		Network.minimumAllocatableViewIDs = 500;
		this.menu.SetActive(true);
		this.curHostPort = 7777;
		this.txtHostPort[0].text = "7777";
		this.txtHostPort[1].text = this.txtHostPort[0].text;
		MenuScript.inGame = false;
		this.gameScript = (GameScript)base.gameObject.GetComponent("GameScript");
	}
	private void Start()
	{
		// Once a player exists and PlayerScript.mCamera is a different object, this copy destroys
		// itself, leaving that camera object to handle menu input.
		if (MenuScript.player != null && base.gameObject != PlayerScript.mCamera && PlayerScript.mCamera != null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	private void SetName()
	{
		this.txtName[0].text = string.Empty;
		this.txtName[1].text = string.Empty;
		this.enteringIP = true;
	}
	/// <summary>
	/// Rebuilds all four labels from the stored keys. A slot whose "oServers" flag is 1 shows its
	/// stored ip and port after fixed captions, and any other flag value blanks the label.
	/// </summary>
	private void RefreshServers()
	{
		for (int i = 0; i < 4; i++)
		{
			if (PreviewLabs.PlayerPrefs.GetInt("oServers" + i) == 1)
			{
				this.txtServer[i].text = string.Concat(new object[]
				{
					"IP: ",
					PreviewLabs.PlayerPrefs.GetString("ip" + i),
					"     Port: ",
					PreviewLabs.PlayerPrefs.GetInt("port" + i)
				});
			}
			else
			{
				this.txtServer[i].text = string.Empty;
			}
		}
	}
	private void RemoveServer(int slot)
	{
		// Only the flag is cleared; the ip and port keys stay until AddServer reuses the slot and
		// overwrites them.
		PreviewLabs.PlayerPrefs.SetInt("oServers" + slot, 0);
		this.RefreshServers();
	}
	private void AddServer()
	{
		// Fills the lowest slot whose flag is 0: with slots 0 and 2 taken, the entry goes to slot
		// 1. When all four are taken nothing is stored, and the list is only redrawn.
		for (int i = 0; i < 4; i++)
		{
			if (PreviewLabs.PlayerPrefs.GetInt("oServers" + i) == 0)
			{
				PreviewLabs.PlayerPrefs.SetString("ip" + i, this.curIP);
				PreviewLabs.PlayerPrefs.SetInt("port" + i, this.curPort);
				PreviewLabs.PlayerPrefs.SetInt("oServers" + i, 1);
				break;
			}
		}
		this.RefreshServers();
	}
	private void ServerMenu()
	{
		this.RefreshServers();
		// Prefills the IP field with this machine's address and the port with 7777, so AddServer
		// has values even if nothing is typed.
		this.curIP = Network.player.ipAddress;
		this.curPort = 7777;
		this.txtIP[0].text = this.curIP;
		this.txtIP[1].text = this.txtIP[0].text;
		this.txtPort[0].text = string.Empty + this.curPort;
		this.txtPort[1].text = this.txtPort[0].text;
		this.menuServer.SetActive(true);
		this.menu.SetActive(false);
	}
	/// <summary>
	/// Blinks the IP cursor every 0.1 s while enteringIP stays true, then hides it once the flag
	/// drops. The port and host-port versions below do the same with their own flag and cursor.
	/// </summary>
	private IEnumerator EnteringIP()
	{
		while (this.enteringIP)
		{
			this.entering[0].gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			this.entering[0].gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
		this.entering[0].gameObject.SetActive(false);
		yield return null;
	}
	private IEnumerator EnteringPort()
	{
		while (this.enteringPort)
		{
			this.entering[1].gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			this.entering[1].gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
		this.entering[1].gameObject.SetActive(false);
		yield return null;
	}
	private IEnumerator EnteringHostPort()
	{
		while (this.enteringHostPort)
		{
			this.entering[2].gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			this.entering[2].gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
		this.entering[2].gameObject.SetActive(false);
		yield return null;
	}
	private void Update()
	{
		// Escape acts only while the main menu is showing. It ends all text entry and goes through
		// Back, which saves and reloads scene 0.
		if (Input.GetButtonDown("Cancel") && this.menu.activeSelf)
		{
			base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
			this.enteringPort = false;
			this.enteringIP = false;
			this.enteringHostPort = false;
			this.Back();
		}
		if (Input.GetMouseButtonDown(0) && !MenuScript.inGame)
		{
			// Clicks are read by a 10-unit raycast from the main camera, and the name of the hit
			// object picks the action. No clicks are handled once inGame is set.
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.hit, 10f))
			{
				switch (this.hit.transform.gameObject.name)
				{
				// Single player still starts a server. Because selectedMultiplayer is false,
				// OnPlayerConnected closes every incoming connection.
				case "bSingleplayer":
					MenuScript.selectedMultiplayer = false;
					base.StartCoroutine(this.Play());
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					this.enteringHostPort = false;
					break;
				case "bMultiplayer":
					MenuScript.selectedMultiplayer = true;
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					this.Multiplayer();
					break;
				case "bHost":
					// Host and Connect act only when Menuu.curProfession is 0; otherwise the click
					// does nothing.
					if (Menuu.curProfession == 0)
					{
						MenuScript.selectedMultiplayer = true;
						base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
						base.StartCoroutine(this.HostGameDood());
						this.enteringHostPort = false;
					}
					break;
				case "bConnect":
					if (Menuu.curProfession == 0)
					{
						base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
						this.ServerMenu();
						MenuScript.selectedMultiplayer = true;
						this.enteringHostPort = false;
					}
					break;
				case "bBack":
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					this.enteringPort = false;
					this.enteringIP = false;
					this.enteringHostPort = false;
					this.Back();
					break;
				case "bBackMulti":
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					this.enteringPort = false;
					this.enteringIP = false;
					this.enteringHostPort = false;
					this.menu.SetActive(true);
					this.menuServer.SetActive(false);
					break;
				case "bQuit":
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					Application.Quit();
					break;
				case "bQuit2":
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					Application.Quit();
					break;
				case "bName":
					this.SetName();
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				// Clears the field and starts the blink coroutine. enteringPort is dropped so
				// typed keys go to this field.
				case "enterIP":
					this.enteringIP = true;
					this.enteringPort = false;
					this.txtIP[0].text = string.Empty;
					this.txtIP[1].text = this.txtIP[0].text;
					base.StartCoroutine(this.EnteringIP());
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "enterPort":
					this.enteringPort = true;
					this.enteringIP = false;
					this.txtPort[0].text = string.Empty;
					this.txtPort[1].text = this.txtPort[0].text;
					base.StartCoroutine(this.EnteringPort());
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "bAddServer":
					this.AddServer();
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				// ipdel0 to ipdel3 and bServer0 to bServer3 map directly to slots 0 to 3.
				case "ipdel0":
					this.RemoveServer(0);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "ipdel1":
					this.RemoveServer(1);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "ipdel2":
					this.RemoveServer(2);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "ipdel3":
					this.RemoveServer(3);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "bServer0":
					this.Connect(0);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "bServer1":
					this.Connect(1);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "bServer2":
					this.Connect(2);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				case "bServer3":
					this.Connect(3);
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				// This does not end IP or port entry. Keystrokes go to the first true flag in the
				// order IP, port, host port, as the else-if chain below checks them.
				case "hostPort":
					this.enteringHostPort = true;
					this.txtHostPort[0].text = string.Empty;
					this.txtHostPort[1].text = string.Empty;
					base.StartCoroutine(this.EnteringHostPort());
					base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel / 10f);
					break;
				// Clicking any other object, or nothing at all, ends every text entry.
				default:
					this.enteringIP = false;
					this.enteringPort = false;
					this.enteringHostPort = false;
					break;
				}
			}
			else
			{
				this.enteringIP = false;
				this.enteringPort = false;
				this.enteringHostPort = false;
			}
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			print("# of players: " + Network.connections.Length);
		}
		// This frame's typed characters are applied one by one. Backspace removes the last
		// character if there is one, Enter or Return ends entry, and any other character is
		// appended while the text is shorter than 20 characters.
		if (this.enteringIP)
		{
			string inputString = Input.inputString;
			for (int i = 0; i < inputString.Length; i++)
			{
				char c = inputString[i];
				if (c == "\b"[0])
				{
					if (this.txtIP[0].text.Length != 0)
					{
						this.txtIP[0].text = this.txtIP[0].text.Substring(0, this.txtIP[0].text.Length - 1);
					}
				}
				else if (c == "\n"[0] || c == "\r"[0])
				{
					this.enteringIP = false;
					this.curIP = this.txtIP[0].text;
				}
				else if (this.txtIP[0].text.Length < 20)
				{
					this.txtIP[0].text += c;
				}
				this.txtIP[1].text = this.txtIP[0].text;
				// curIP follows the field after every character, so it is current even without
				// Enter.
				this.curIP = this.txtIP[0].text;
			}
		}
		else if (this.enteringPort)
		{
			// Port entry follows the IP rules with a 5-character cap, but the text is parsed after
			// every character. Typing "80a" sets curPort to 8, then 80. Then parsing "80a" fails,
			// both labels are cleared and curPort stays 80.
			string inputString = Input.inputString;
			for (int j = 0; j < inputString.Length; j++)
			{
				char c = inputString[j];
				if (c == "\b"[0])
				{
					if (this.txtPort[0].text.Length != 0)
					{
						this.txtPort[0].text = this.txtPort[0].text.Substring(0, this.txtPort[0].text.Length - 1);
					}
				}
				else if (c == "\n"[0] || c == "\r"[0])
				{
					this.enteringPort = false;
					try
					{
						this.curPort = int.Parse(this.txtPort[0].text);
					}
					catch (Exception)
					{
						this.txtPort[0].text = string.Empty;
						this.txtPort[1].text = string.Empty;
					}
				}
				else if (this.txtPort[0].text.Length < 5)
				{
					this.txtPort[0].text += c;
				}
				this.txtPort[1].text = this.txtPort[0].text;
				try
				{
					// A field emptied by backspace also fails to parse and leaves curPort
					// unchanged.
					this.curPort = int.Parse(this.txtPort[0].text);
				}
				catch (Exception)
				{
					this.txtPort[0].text = string.Empty;
					this.txtPort[1].text = string.Empty;
				}
			}
		}
		else if (this.enteringHostPort)
		{
			// Same rules as port entry, writing curHostPort; HostGame parses the label again when
			// hosting starts.
			string inputString = Input.inputString;
			for (int k = 0; k < inputString.Length; k++)
			{
				char c = inputString[k];
				if (c == "\b"[0])
				{
					if (this.txtHostPort[0].text.Length != 0)
					{
						this.txtHostPort[0].text = this.txtHostPort[0].text.Substring(0, this.txtHostPort[0].text.Length - 1);
					}
				}
				else if (c == "\n"[0] || c == "\r"[0])
				{
					this.enteringHostPort = false;
					try
					{
						this.curHostPort = int.Parse(this.txtHostPort[0].text);
					}
					catch (Exception)
					{
						this.txtHostPort[0].text = string.Empty;
						this.txtHostPort[1].text = string.Empty;
					}
				}
				else if (this.txtHostPort[0].text.Length < 5)
				{
					this.txtHostPort[0].text += c;
				}
				this.txtHostPort[1].text = this.txtHostPort[0].text;
				try
				{
					this.curHostPort = int.Parse(this.txtHostPort[0].text);
				}
				catch (Exception)
				{
					this.txtHostPort[0].text = string.Empty;
					this.txtHostPort[1].text = string.Empty;
				}
			}
		}
	}
	/// <summary>
	/// Returns the faction name for 0, 1 or 2, and an empty string for any other value.
	/// </summary>
	private string GetAllianceName(int alliance)
	{
		string result = string.Empty;
		switch (alliance)
		{
		case 0:
			result = "Rebellion";
			break;
		case 1:
			result = "Empire";
			break;
		case 2:
			result = "Pirates";
			break;
		}
		return result;
	}
	private void Multiplayer()
	{
	}
	/// <summary>
	/// Destroys the networked player for all peers and then disconnects, on the server side or the
	/// client side. Does nothing when no player exists.
	/// </summary>
	private void Escape()
	{
		if (MenuScript.player != null)
		{
			Network.Destroy(MenuScript.player);
			if (Network.isServer)
			{
				Network.Disconnect();
			}
			else if (Network.isClient)
			{
				Network.Disconnect();
			}
		}
	}
	/// <summary>
	/// Fades out, waits half a second, then opens a server for 4 connections on port 7777 without
	/// NAT, and OnServerInitialized does the rest. playing stays set for five more seconds, and
	/// clicks during that time are ignored.
	/// </summary>
	private IEnumerator Play()
	{
		if (!this.playing)
		{
			this.playing = true;
			this.gameScript.fadeObj.SendMessage("fadeOut2", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.5f);
			Network.InitializeServer(4, 7777, false);
			yield return new WaitForSeconds(5f);
			this.playing = false;
		}
		yield return null;
	}
	/// <summary>
	/// Same fade and delay as Play, but hosting goes through HostGame, which clears playing itself.
	/// </summary>
	private IEnumerator HostGameDood()
	{
		if (!this.playing)
		{
			this.playing = true;
			this.gameScript.fadeObj.SendMessage("fadeOut2");
			yield return new WaitForSeconds(0.5f);
			this.HostGame();
		}
		yield return null;
	}
	/// <summary>
	/// Uses the typed host port, or 7777 when the label does not parse, for example when it is
	/// empty. NAT punchthrough is requested only when the machine has no public address.
	/// </summary>
	private void HostGame()
	{
		try
		{
			this.curHostPort = int.Parse(this.txtHostPort[0].text);
		}
		catch (Exception)
		{
			this.curHostPort = 7777;
			this.txtHostPort[0].text = string.Empty;
			this.txtHostPort[1].text = this.txtHostPort[0].text;
		}
		Network.InitializeServer(4, this.curHostPort, !Network.HavePublicAddress());
		this.playing = false;
	}
	/// <summary>
	/// Connects to the address saved in the slot only when that slot's flag is 1, and an exception
	/// from Network.Connect is caught and printed. Success arrives later through
	/// OnConnectedToServer.
	/// </summary>
	private void Connect(int slot)
	{
		if (PreviewLabs.PlayerPrefs.GetInt("oServers" + slot) == 1)
		{
			print("trying to connect");
			try
			{
				Network.Connect(PreviewLabs.PlayerPrefs.GetString("ip" + slot), PreviewLabs.PlayerPrefs.GetInt("port" + slot));
			}
			catch (Exception)
			{
				print("cannot make connection");
			}
		}
		else
		{
			print("server not created");
		}
	}
	/// <summary>
	/// Loops for as long as the coroutine runs, adding one each second while the player is alive.
	/// Seconds spent dead are not counted.
	/// </summary>
	private IEnumerator Lifetime()
	{
		while (true)
		{
			if (!GameScript.dead)
			{
				MenuScript.lifetime++;
			}
			yield return new WaitForSeconds(1f);
		}
	}
	/// <summary>
	/// Unity calls this once the server from Play or HostGame is up. It fades in, hides the menu,
	/// starts music and spawns the networked player at GameScript.spawnPos.
	/// </summary>
	private void OnServerInitialized()
	{
		this.gameScript.fadeObj.SendMessage("fadeIn2", SendMessageOptions.DontRequireReceiver);
		MenuScript.inGame = true;
		this.menu.SetActive(false);
		this.musicbox.SendMessage("PlayTune", 1);
		MenuScript.player = (GameObject)Network.Instantiate(Resources.Load("player"), GameScript.spawnPos, Quaternion.identity, 0);
		base.StartCoroutine(this.Lifetime());
		// The first child carries the appearance NetworkView. Its buffered RPCs are removed before
		// the new UA call is buffered, so peers that join later receive only the current one.
		MenuScript.playerAppearance = MenuScript.player.transform.GetChild(0).gameObject;
		Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
		this.gameScript.InitializeDroids();
		this.gameScript.txtBuild.SetActive(true);
		// Slots 4 to 7 of GameScript.equippedIDs are filled from the current Menuu choices before
		// UA sends the whole array.
		GameScript.equippedIDs[4] = Menuu.curRace;
		GameScript.equippedIDs[5] = Menuu.curVariant;
		GameScript.equippedIDs[6] = Menuu.curUniform;
		GameScript.equippedIDs[7] = Menuu.curAugment;
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[]
		{
			GameScript.equippedIDs,
			0,
			GameScript.dead
		});
		MenuScript.player.GetComponent<NetworkView>().RPC("Beam", RPCMode.All, new object[]
		{
			1
		});
		// StartCamera goes to this object's components with the player, after the player is set.
		base.SendMessage("StartCamera", MenuScript.player);
	}
	/// <summary>
	/// Unity calls this on a client after Network.Connect succeeds. A player is spawned only if
	/// none exists yet, while Beam and StartCamera are sent in both cases.
	/// </summary>
	private void OnConnectedToServer()
	{
		this.gameScript.fadeObj.SendMessage("fadeIn2");
		MenuScript.inGame = true;
		this.menuServer.SetActive(false);
		this.menu.SetActive(false);
		if (!MenuScript.player)
		{
			MenuScript.player = (GameObject)Network.Instantiate(Resources.Load("player"), GameScript.spawnPos, Quaternion.identity, 0);
			base.StartCoroutine(this.Lifetime());
			MenuScript.playerAppearance = MenuScript.player.transform.GetChild(0).gameObject;
			Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
			this.gameScript.InitializeDroids();
			GameScript.equippedIDs[4] = Menuu.curRace;
			GameScript.equippedIDs[5] = Menuu.curVariant;
			GameScript.equippedIDs[6] = Menuu.curUniform;
			GameScript.equippedIDs[7] = Menuu.curAugment;
			MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[]
			{
				GameScript.equippedIDs,
				0,
				GameScript.dead
			});
		}
		MenuScript.player.GetComponent<NetworkView>().RPC("Beam", RPCMode.All, new object[]
		{
			1
		});
		// Inside an instance the player is moved to the origin and no tune starts; otherwise music
		// starts as on the server.
		if (GameScript.inInstance)
		{
			MenuScript.player.transform.position = new Vector3(0f, 0f, 0f);
		}
		else
		{
			this.musicbox.SendMessage("PlayTune", 1);
			print("not instance");
		}
		base.SendMessage("StartCamera", MenuScript.player);
		this.playing = false;
	}
	private void OnDisconnectedFromServer()
	{
	}
	/// <summary>
	/// Runs on the server for each new peer; in single player the peer is disconnected with a
	/// notification.
	/// </summary>
	private void OnPlayerConnected(NetworkPlayer player)
	{
		if (!MenuScript.selectedMultiplayer)
		{
			Network.CloseConnection(player, true);
		}
	}
	/// <summary>
	/// Saves to slot 0 first, so the save runs before scene 0 is reloaded.
	/// </summary>
	private void Back()
	{
		this.gameScript.SaveGame(0);
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Maps an item id to its display name. Ids 16 to 18, ids 23 to 26 and any unlisted id give an
	/// empty string.
	/// </summary>
	private string GetItemName(int id)
	{
		string result = string.Empty;
		switch (id)
		{
		case 0:
			result = "Raw Herb";
			break;
		case 1:
			result = "Bileshroom";
			break;
		case 2:
			result = "Tasty Root";
			break;
		case 3:
			result = "Urug Egg";
			break;
		case 4:
			result = "Creature Bone";
			break;
		case 5:
			result = "Creature Bone L";
			break;
		case 6:
			result = "Creature Bone XL";
			break;
		case 7:
			result = "Shineflower";
			break;
		case 8:
			result = "Vigor Seed";
			break;
		case 9:
			result = "Swift Seed";
			break;
		case 10:
			result = "Wisdom Seed";
			break;
		case 11:
			result = "Firefly";
			break;
		case 12:
			result = "Icefly";
			break;
		case 13:
			result = "Raw Meat";
			break;
		case 14:
			result = "Slimey Eyeball";
			break;
		case 15:
			result = "Dragon Wheat";
			break;
		case 16:
			result = string.Empty;
			break;
		case 17:
			result = string.Empty;
			break;
		case 18:
			result = string.Empty;
			break;
		case 19:
			result = "Cooked Meat";
			break;
		case 20:
			result = "Eyeball Soup";
			break;
		case 21:
			result = "Dragon Bread";
			break;
		case 22:
			result = "Sandwich";
			break;
		case 23:
			result = string.Empty;
			break;
		case 24:
			result = string.Empty;
			break;
		case 25:
			result = string.Empty;
			break;
		case 26:
			result = string.Empty;
			break;
		}
		return result;
	}
	/// <summary>
	/// Maps an item id to its description, where "\n" splits the text over two lines. Ids 13 to 18
	/// and ids above 22 give an empty string.
	/// </summary>
	private string GetItemDesc(int id)
	{
		string result = string.Empty;
		switch (id)
		{
		case 0:
			result = "Cooking/Alchemy \nIngredient.";
			break;
		case 1:
			result = "Cooking/Alchemy \nIngredient.";
			break;
		case 2:
			result = "Cooking/Alchemy \nIngredient.";
			break;
		case 3:
			result = "Cooking/Alchemy \nIngredient.";
			break;
		case 4:
			result = "Alchemy \nIngredient.";
			break;
		case 5:
			result = "Alchemy \nIngredient.";
			break;
		case 6:
			result = "Alchemy \nIngredient.";
			break;
		case 7:
			result = "Alchemy \nIngredient.";
			break;
		case 8:
			result = "Alchemy \nIngredient.";
			break;
		case 9:
			result = "Alchemy \nIngredient.";
			break;
		case 10:
			result = "Alchemy \nIngredient.";
			break;
		case 11:
			result = "Alchemy \nIngredient.";
			break;
		case 12:
			result = "Alchemy \nIngredient.";
			break;
		case 13:
			result = string.Empty;
			break;
		case 14:
			result = string.Empty;
			break;
		case 15:
			result = string.Empty;
			break;
		case 16:
			result = string.Empty;
			break;
		case 19:
			result = "+5 ATK Food.";
			break;
		case 20:
			result = "+5 DEX Food.";
			break;
		case 21:
			result = "+5 MAG Food.";
			break;
		case 22:
			result = "Sandwich";
			break;
		}
		return result;
	}
}
