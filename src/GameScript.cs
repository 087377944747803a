/*
 * Holds one player's session state, mostly as static fields that persist across scene loads,
 * together with the scene's menu and label references. Awake sends the game back to scene 0 unless
 * the main menu has run first. Otherwise it resets the session and loads settings and saved
 * quests, then builds the inventory, storage and stats and starts the replenish coroutines. Frost,
 * burn and poison counters rise through public calls and fall once per second in coroutines, and
 * mod totals from inventory slots 36 to 41 slow that fall. Three quest slots are loaded from
 * PlayerPrefs, refilled when empty, advanced by enemy kills and turned into reward items when
 * finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using PreviewLabs;
using System;

public partial class GameScript : MonoBehaviour {

	public static bool debugMode = false;

	// Main Player stats
	public static int [] BASESTAT = new int[6];
	public static int [] GEARSTAT = new int[6];


	// Player starting stats
	public static int [] playerBaseStat = new int[6];	

	public static int[] equippedIDs = new int[8];
	public static int[] playerStats = new int[6];
	public static int[] questline = new int[20];
	public static int[] planetRelics = new int[26];


	/// <summary>
	/// Because these are static, they survive scene reloads. Of them, Awake refills only energy, by
	/// copying maxenergy after the stats are initialised.
	/// </summary>
	public static int hp = 0;
	public static int maxhp = 0;
	public static int mana = 0;
	public static int maxmana = 0;
	public static int energy = 0;
	public static int maxenergy = 0;



	public GameObject atlas;
	public GameObject lenny;

	

	// Is player in arena section
	public static bool arenaing = false;
	public static bool arenaSummoned = false;

	// Book
	public GameObject menuBook;
	public TextMesh[] txtBookOption = new TextMesh[5];
	private bool moloching = false;
	private bool caiusing = false;
	private int[] arenaUnlocked = new int[5];
	

	public static int choice;	
	public GameObject menuStory;
	public TextMesh[] txtStoryDesc = new TextMesh[2];		
	public TextMesh[] txtChoice0 = new TextMesh[2];	
	public TextMesh[] txtChoice1 = new TextMesh[2];
	public TextMesh[] txtChoice2 = new TextMesh[2];
	public static int allegianceQuest = 0;
	public TextMesh[] txtAllegiance = new TextMesh[2];
	
	public GameObject classObj;
	public GameObject allegianceObj;
	public GameObject crystalObj;
	
	
	// Ailments/Debuffs 
	private bool cantdying;
	private string cheatstring;

	
	/// <summary>
	/// Ailment counters are shown as percentages. Each one grows through Frosted, Burned or
	/// Poisoned and shrinks once per second in its coroutine, never below zero.
	/// </summary>
	public static int poison = 0;
	/// <summary>
	/// Element 0 is the shown label, and whether it is active is also the sign that the poison
	/// coroutine is running. Element 1 copies its text, the same pairing used by the other
	/// two-element TextMesh arrays.
	/// </summary>
	public TextMesh[] txtPoison = new TextMesh[2];	
	public static int frost = 0;
	public TextMesh[] txtFrost = new TextMesh[2];
	public static int burn = 0;
	public TextMesh[] txtBurn = new TextMesh[2];
	

	public GameObject recipeButtons;
	
	public GameObject[] ultLocks = new GameObject[36];
	public GameObject ultLocksObj;
	private int[,] ultLocksUnlocked = new int[6,36];

	// Mods
	public GameObject modWires;
	
	public GameObject menuGearMods;
	/// <summary>
	/// Holds 25 mod totals, indexed by aspect id minus 200 and rebuilt from scratch by RefreshMODS.
	/// Entries 7, 8 and 9 speed up the decay of burn, frost and poison.
	/// </summary>
	public static int[] MODS = new int[25];
	public GameObject[] modObj = new GameObject[3];
	public TextMesh[] txtMods = new TextMesh[6];
	public GameObject[] modIcon = new GameObject[1];
	public GameObject[] modIconBack = new GameObject[1];

	private Item[] modSlot = new Item[1];


	// Quests
	private int questsCompleted = 0;
	public TextMesh[] txtQuestsCompleted = new TextMesh[2];

	/// <summary>
	/// Holds three quest slots. A type of 0 marks an empty slot that RefreshQuests replaces, type 1
	/// is shown as a delivery, and only type 2 is counted by EnemyID2.
	/// </summary>
	public static Quest[] quest = new Quest[3];
	public GameObject menuQuest;
	public GameObject[] questObj = new GameObject[3];
	
	/// <summary>
	/// Holds one reward item per quest slot. It stays an empty item until that quest's progress
	/// reaches its target.
	/// </summary>
	private Item[] inventoryQuest = new Item[3];
	public GameObject[] inventoryQuestIcon = new GameObject[3];
	public GameObject[] invQuestIconBack = new GameObject[3];
	public TextMesh[] txtQQuest = new TextMesh[3];
	
	/// <summary>
	/// Holds six labels for three quests: index a is the shown text and a+3 is its copy.
	/// txtQuestName uses the same layout.
	/// </summary>
	public TextMesh[] txtQuestReward = new TextMesh[6];
	public TextMesh[] txtQuestName = new TextMesh[6];
	
	
	

	// Arena
	private bool warding = false;
	private bool auguring = false;
	public static int sliverCount = 0;
	public static bool hoveringobj;
	public TextMesh[] txtChallengeCost = new TextMesh[2];
	public TextMesh[] txtChallengeLevel = new TextMesh[2];
	
	private bool prisming = false;
	public GameObject cursorPrism;
	public GameObject bbPrism;

	
	public static int townBiome;
	public static int challengeLevel;
	public GameObject itemexpbar;
	public TextMesh[] txtCraft = new TextMesh[2];
	public TextMesh[] txtArea = new TextMesh[2];

	public Material hoverItemMat3;
	public static int cadetValue;
	public static int startingGear;
	public GameObject meteor2;
	public GameObject meteor;
	private bool flushing;

	
	

	private bool exitingcombatmode = false;





	public GameObject[] statUp = new GameObject[6];
	public TextMesh[] statUptxt = new TextMesh[12];

	
	public TextMesh[] txtStorageCost = new TextMesh[2];
	public GameObject[] inventoryBarObj = new GameObject[6];

	

	

	public GameObject menuPrism;
	public GameObject menuTrasher;


	private bool trashing;
	public GameObject cursorTrasher;
	private bool trashAgain;
	private bool prismAgain;
	public GameObject bbTrasher;

	
	public GameObject txtBuild;



	public static Vector3 spawnPos;
	public static Vector3 doorPos;

	
	public bool gatherer = false;
	
	private bool inShip;
	private bool gathering;
	private bool onPurpose;
	public GameObject savingGameMenu;


	
	
	public static int curBlockID;
	int curBlockSlot;
	
	public GameObject WallManager;
	
	public GameObject buildBar;
	ChunkWorld chunkWorld;
	ChunkWorld chunkWorldWall;
	public GameObject chunkWorldObj;

	
	public GameObject TileManager;
	
	
	public GameObject hoverSprite;
	public GameObject hoverBuild;
	public static bool buildMode = false;
	public GameObject buildGrid;










	public GameObject[] recipeLock = new GameObject[12];
	public TextMesh[] txtRecipeName = new TextMesh[2];
	public TextMesh[] txtRecipeUnlocked = new TextMesh[2];

	private Item geartobecrafted;
	private Item alchemytobecrafted;
	public GameObject previewObj;








	private int score = 0;
	public TextMesh[] txtScore = new TextMesh[2];
	private int[] CHIPSTAT = new int[6];





	int[] chestHit = new int[6];
	public GameObject[] lootChestObj = new GameObject[6];
	int[] depth = new int[6];
	int[,] CHESTLOOT = new int[6, 10];

	public GameObject unlockedObj;
	

	
	
	private bool selectingChest;
	public Material hoverStat2Material;
	int curChest;
	
	public GameObject lockbox;
	public static int scarabCounter = 0;

	public GameObject explode;
	public GameObject unlockedParticles;
	public GameObject unlockedIcon;
	public GameObject menuUnlocked;
	public TextMesh[] txtUnlockedType = new TextMesh[2];
	public TextMesh[] txtUnlockedName = new TextMesh[2];
	






	public TextMesh[] txtDeathLevel = new TextMesh[2];
	public TextMesh[] txtAge = new TextMesh[2];
	float age = 0f;
	









	public GameObject menuTop;
	public GameObject menuLeft;
	public GameObject menuRight;



	private int curhoveringstat = 99;





	public static bool retrying = false;



	private bool shiftclicking;

	private bool shifting = false;
	private bool quickCrafting;
	int curA;
	int curB;
	int curC;






	
	
	









	public TextMesh[] txtTalkingName = new TextMesh[2];
	
	private bool exitTalking;
	private bool writing;




	
	public GameObject menuTalking;
	public GameObject talkingPortrait;
	public static bool talking = false;














	


	private bool holdingCombatChip;

	public TextMesh[] txtChipTitle = new TextMesh[2];
	public TextMesh[] txtChipName = new TextMesh[2];
	public TextMesh[] txtChipDesc = new TextMesh[2];
	public TextMesh[] txtChipCost = new TextMesh[2];


	public GameObject[] combatChipObj = new GameObject[38];
	private int[] combatChips = new int[38];

	public TextMesh[] txtEXP = new TextMesh[2];

	public GameObject BARMANA;
	public GameObject menuCombat;





	private int[,] recipeUnlocked0 = new int[10, 12];
	private int[,] recipeUnlocked1 = new int[2, 12];


	public GameObject recipeVictory;
	public GameObject recipePage;
	public GameObject bRecipe;
	private int curRecipePage;
	public GameObject menuRecipe;
	
	





	

	




	// Teleporters
	public static GameObject[] bonusPortals = new GameObject[3];
	public static GameObject[] bonusPortalsUA = new GameObject[3];
	public static GameObject[] endPortal = new GameObject[4];
	public static GameObject[] endPortalUA = new GameObject[4];

	private bool planetTeleing;
	public GameObject planetSelector;
	public GameObject menuPlanets;
	public Material planetMat;
	public Material planetGuardMat;
	private int[] portalUses = new int[26];

	public GameObject planetObj;

	
	
	public static int curPlanet;
	public static int curPlanetTrue;
	
	
	
	
	
	
	public TextMesh[] txtRelics = new TextMesh[2];
	public TextMesh[] txtPortalUses = new TextMesh[2];
	public static int[] teleporter = new int[10];		
	public TextMesh[] txtPlanetName = new TextMesh[2];
	public TextMesh[] txtHostile = new TextMesh[2];

	public GameObject[] planetGuard = new GameObject[26];



	public static bool spawnedRelic;
	
	public static int wormBossCounter = 0;
	public static int hivemindCounter = 0;
	public static int bullyCounter = 0;




	public TextMesh[] txtEpic = new TextMesh[2];

	public TextMesh txtCost;




	
	public GameObject hoverDroid;
	public Material hoverDroidMaterial;
	
	
	public GameObject[] shipDroidObj = new GameObject[6];
	public GameObject[] gatherStorageIcon = new GameObject[9];
	public GameObject[] gatherStorageIconBack = new GameObject[9];
	public GameObject menuGather;
	public TextMesh[] txtQgatherStorage = new TextMesh[9];
	private bool usingItem;

	public GameObject[] shipDroidIcon = new GameObject[6];
	public static int[] shipDroid = new int[6];

	private Item[] gatherStorage = new Item[9];






	public GameObject menuCraftObj;
	public TextMesh[] txtCraftName = new TextMesh[2];

	public TextMesh[] txtCraftTip = new TextMesh[2];
	private int craftType;




	public GameObject bbEmblem;
	private int selectedOption;
	private int readyPlayers;
	public GameObject bClone;
	public GameObject bMainMenu;
	public GameObject txtWaiting;

	
	
	
	public TextMesh[] txtDeathName = new TextMesh[2];
	private bool menuDeathing;



	
	
	
	private int deathCounter;
	public TextMesh[] txtQuit = new TextMesh[2];
	public static bool dead;
	public GameObject menuDeath;
	public TextMesh[] txtDeathStat = new TextMesh[22];
	
	public Material hoverStatMaterial;
	public TextMesh[] txtHoverStat = new TextMesh[2];
	public TextMesh txtHoverStatInfo;
	public GameObject[] menudeathsub = new GameObject[3];
	public GameObject[] deathStat = new GameObject[11];
	private int[] tempCharacterStat = new int[11];




	public GameObject[] craftIconBack = new GameObject[4];
	public GameObject[] craftIcon = new GameObject[4];
	private Item[] craft = new Item[4];
	public TextMesh[] txtQCraft = new TextMesh[4];






	public ParticleSystem sparks2;
	public ParticleSystem sparks;
	public GameObject buttonCraft;
	bool canCraft;
	public GameObject barCraft;
	public GameObject menuCraft;
	public GameObject musicbox;
	public GameObject loopBox;


	public GameObject cursorEmblemForge;
	public GameObject menuEmblemForge;

	public GameObject[] particles = new GameObject[3];



	public TextMesh[] txtClass = new TextMesh[2];
	public TextMesh[] txtPlayerStat = new TextMesh[12];
	
	public TextMesh[] txtHP = new TextMesh[2];
	public TextMesh[] txtEnergy = new TextMesh[2];
	public TextMesh[] txtMana = new TextMesh[2];
	
	
	public TextMesh[] txtMusic = new TextMesh[2];
	public TextMesh[] txtSound = new TextMesh[2];
	public TextMesh[] txtfullscreen = new TextMesh[2];




	
	public GameObject storageSelect;
	public GameObject menuStorage;
	private int curStoragePage = 0;
	
	
	public GameObject[] storageButton = new GameObject[12];
	public GameObject[] storageIcon = new GameObject[36];
	public GameObject[] storageIconBack = new GameObject[36];
	public TextMesh[] txtQStorage = new TextMesh[36];
	/// <summary>
	/// Holds 360 stored items, while the storage menu has only 36 icon slots, so the visible icons
	/// cover one part of this array at a time.
	/// </summary>
	private Item[] storage = new Item[360];


	private bool skilling;

	private bool[] skillInUse = new bool[6];







	private bool emblemAgain;


	public GameObject menuObjectivesComplete;

	public TextMesh[] txtObjectives = new TextMesh[2];
	public static int objectivesComplete;


	
	public TextMesh[] txtName = new TextMesh[2];
	
	
	public GameObject barImmobile;
	public GameObject halfBarImmobile;
	bool activateWaiting;
	float immobile;




	public static int curBonusPortal;
	public static int portalLevel;
	public TextMesh txtHost;
	bool crafting;


	
	
	
	


	public GameObject barExp;




	int playerExp;
	int levelCap;
	int pastCap;

	public static int playerLevel;
	
	
	public static int nextBiome;




	public static bool isTown;
	public static int districtLevel;


	public GameObject[] droid = new GameObject[6];
	public GameObject droidManager;
	
	


	public GameObject holdingItemBack;

	public GameObject[] aspectObj = new GameObject[3];
	public GameObject[] aspectShadeObj = new GameObject[3];
	public TextMesh[] itemAspect = new TextMesh[3];
	public TextMesh itemName;
	public TextMesh itemLevel;
	public TextMesh itemDesc;
	public TextMesh[] itemStat = new TextMesh[6];
	public GameObject[] blackBar = new GameObject[2];
	public GameObject txtStats;

	


	public GameObject hoverItem;
	public Material hoverItemMat1;
	public Material hoverItemMat2;




	
	public GameObject[] invIcon = new GameObject[45];
	public GameObject[] invIconBack = new GameObject[45];
	public TextMesh[] txtQ = new TextMesh[36];
	/// <summary>
	/// Only 36 of the 45 slots have quantity labels. RefreshMODS reads slots 36 to 41 for mod aspects.
	/// </summary>
	private Item[] inventory = new Item[45];



	public bool[] activated = new bool[6];
	GameObject[] portal = new GameObject[3];
	GameObject[] portalUA = new GameObject[3];



	public GameObject txtCombat;
	public GameObject skillBar;
	public GameObject actionCursor;
	
	public GameObject barHP;
	public GameObject barEnergy;
	public GameObject barMana;
	public GameObject barHPback;
	public GameObject barEnergyback;
	public GameObject barManaback;





	
	public static bool inventoryFull;






	
	public GameObject fadeObj;
	
	
	public static bool inInstance;
	
	// Inventory and equipped items
	
	
	
	public GameObject inventoryBar;
	public GameObject inventoryMain;

	public GameObject levelObj;

	public GameObject itemWiper;
	
	// Fullscreen check
	int fullscreen;
	
	// Which item are we holding
	private Item holdingItem;
	public static bool inventoryOpen;

	
	
	
	public GameObject holdingItemObj;
	public GameObject holdingItemIcon;
	public TextMesh holdingItemTxt;
	
	// Pausing
	public static bool pausing;
	public GameObject menuPause;

	

	
	// Hovering over object or grid
	bool hovering;

	// For interacting with objects
	Ray ray;
	RaycastHit hit;
	

	// If player is in combat mode
	public static bool combatMode;
	public bool combatSwitching;
	bool droppingItem;


	








	bool emblemForging;


	
	
	
	int slotID;
	int droidCount;
	int capped = 0;
	
	int storageLevel;
	int craftValue;
	bool savingGame;


	/// <summary>
	/// The setup order matters here. Holding and inventory structures are created before the stats
	/// are built, and energy is filled only after InitializeStats and the replenish coroutines have
	/// started.
	/// </summary>
	void Awake(){			
		
		inShip = true;
		buildMode = false;

		// Both the floor and wall chunk worlds are looked up once here and kept for later use.
		chunkWorld = chunkWorldObj.GetComponent<ChunkWorld>();
		chunkWorldWall = WallManager.GetComponent<ChunkWorld> ();

		// Quests load before the menu check, so they are read even on the path that reloads scene
		// 0.
		InitializeQuests ();
		
		
		
		// Menuu.menuFirst is set by the main menu. Without it, scene 0 is loaded and none of the
		// setup below runs.
		if (!Menuu.menuFirst) {
			Application.LoadLevel(0);			
		}else{
			
			PlayerScript.beamed = false;
			retrying = false;
			
			
			// Only the server host clears the shared statics. Clients keep whatever values they
			// already hold.
			if(Network.isServer){
				ResetStatics ();
			}
			
			Time.timeScale = 1;
			// Raises how many NetworkViewIDs the legacy networking layer keeps ready to allocate.
			Network.minimumAllocatableViewIDs = 500;		
			
			savingGame = false;			
			dead = false;
			
			
			// Load music / sound settings
			Menuu.musicLevel = PreviewLabs.PlayerPrefs.GetInt("musicLevel");
			// Volume levels are read from PlayerPrefs and then pushed to the audio sources through
			// RefreshAudio.
			Menuu.soundLevel = PreviewLabs.PlayerPrefs.GetInt("soundLevel");
			RefreshAudio();
			
			objectivesComplete = 0;
			
			
			// A fresh session leaves playerLevel at 0, so it is raised to 1. Any earlier level
			// stored in the static is kept.
			if(playerLevel == 0){
				playerLevel = 1;
			}
				
			
			
			
			
			districtLevel = 0;
			isTown = false;
			// Holding 
			holdingItem = EmptyItem();
			

			inventoryBar.SetActive(false);
			
			
			InitializeVariables();		
			
			InitializeStorage();
			
			InitializeGatherStorage();
			InitializeInventory();
			InitializeMods();
			InitializeCraft();
			InitializePlanets();
			

			
			
			
			
			// Teleporter Unlocked ?
			for (int a = 0; a < 10; a++) {
				// All ten teleporter flags are cleared on every scene start, whatever they held
				// before.
				teleporter[a] = 0;
			}
			
			
			
			
			InitializeStats ();
			UpdateMana ();		
			
			
			
			// The three replenish coroutines run for the lifetime of this component.
			StartCoroutine(ReplenishHP());	
			StartCoroutine (ReplenishMana ());
			StartCoroutine (ReplenishEnergy ());
			
			droidCount = GetActiveDroidCount ();
		
			energy = maxenergy;

			
			// The key is per character: with Menuu.curChar 2 it reads "portalLevel2".
			portalLevel = PreviewLabs.PlayerPrefs.GetInt("portalLevel" + Menuu.curChar);	
			
			txtName[0].text = Menuu.curName +  string.Empty;
			txtName[1].text = txtName[0].text;



			// As with playerLevel, a zero allegiance quest is raised to 1 and any higher value is
			// left alone.
			if(allegianceQuest == 0){
				allegianceQuest = 1;
			}







			RefreshStats ();


			// Icons are loaded by path from Resources: a curClass of 3 loads "cc/ic3".
			classObj.GetComponent<Renderer> ().material = (Material)Resources.Load ("cc/ic" + Menuu.curClass);
			allegianceObj.GetComponent<Renderer>().material = (Material)Resources.Load ("cc/ia" + Menuu.curAllegiance);
																		
		}
	}	
	
	
	
	
	/// <summary>
	/// Adds to the frost counter. A coroutine starts only if the label is hidden, so while it
	/// shows, extra calls just raise the counter. Frosted(30) twice gives frost 60 and a single
	/// running coroutine.
	/// </summary>
	public void Frosted(int amount){
		frost += amount;
		if(!txtFrost[0].gameObject.activeSelf){
			txtFrost[0].gameObject.SetActive(true);

			StartCoroutine(Frosted2());
		}
	}
	IEnumerator Frosted2(){
		
		while(frost > 0){
			// Decay per second is 1 + MODS[8]/2 with integer division. MODS[8] = 3 gives 2 per
			// second, so 60 frost ends after 30 ticks, while MODS[8] = 1 still gives 1.
			frost -= 1 + MODS[8]/2;
			if(frost < 0){
				frost = 0;
			}
			
			txtFrost[0].text = "FROST " + frost + "%";
			txtFrost[1].text = txtFrost[0].text;
			
			// The text is updated before the wait, so the first decrease happens the moment the
			// coroutine starts.
			yield return new WaitForSeconds(1f);	
		}
		
		
		
		// Hiding the label lets the next Frosted call start a new coroutine. The RPC then tells
		// every peer that frost is back at 0.
		txtFrost[0].gameObject.SetActive(false);
		
		MenuScript.player.GetComponent<NetworkView>().RPC ("fro", RPCMode.All, 0);
	}
	
	
	/// <summary>
	/// Follows the same pattern as Frosted: the counter is added at once, and a coroutine starts
	/// only while the burn label is hidden.
	/// </summary>
	public void Burned(int amount){
		
		burn += amount;
		if(!txtBurn[0].gameObject.activeSelf){
			txtBurn[0].gameObject.SetActive(true);
			
			StartCoroutine(Burned2());
		}
	}
	IEnumerator Burned2(){
		
		while(burn > 0){
			// Damage is 2, plus 2 for each full 50 the counter holds above 50. Burn 120 goes
			// 120→70→20, giving 6 damage, while burn 50 gives 2 and burn 51 gives 4.
			int burnDmg = 2;
			int burnCounter = burn;
			while(burnCounter > 50){
				burnCounter -= 50;
				burnDmg += 2;
			}
			
			// Decay is 2 + MODS[7]/2 per second. Damage is taken from the value before this
			// decrease.
			burn -= 2 + MODS[7]/2;		
			if(burn < 0){
				burn = 0;
			}
			txtBurn[0].text = "BURN " + burn + "%";		
			txtBurn[1].text = txtBurn[0].text;
			
			// Damage lands after the wait, so the tick that takes burn to zero still deals its
			// damage, and the loop ends only after that.
			yield return new WaitForSeconds(1f);
			// The damage number is broadcast to all peers before TD applies the same amount
			// locally.
			MenuScript.player.GetComponent<NetworkView>().RPC ("TDTEXT", RPCMode.All, burnDmg);	
			TD(burnDmg);
		}
		txtBurn[0].gameObject.SetActive(false);
		
		
		
		
		
		MenuScript.player.GetComponent<NetworkView>().RPC ("bur", RPCMode.All, 0);
		
	}
	
	public void Poisoned(int amount){
		poison += amount;
		if(!txtPoison[0].gameObject.activeSelf){
			txtPoison[0].gameObject.SetActive(true);
			
			StartCoroutine(Poisoned2());
		}
	}
	/// <summary>
	/// Works like Burned2, but starts at 1 damage and adds 1 per full 50. Poison 120 deals 3 per
	/// tick and decays by 1 + MODS[9]/2.
	/// </summary>
	IEnumerator Poisoned2(){
		
		while(poison > 0){
			
			int poisonDmg = 1;
			int poisonCounter = poison;
			while(poisonCounter > 50){
				poisonCounter -= 50;
				poisonDmg++;
			}
			
			poison -= 1 + MODS[9]/2;		
			if(poison < 0){
				poison = 0;
			}
			txtPoison[0].text = "POISON " + poison + "%";		
			txtPoison[1].text = txtPoison[0].text;
			
			yield return new WaitForSeconds(1f);
			MenuScript.player.GetComponent<NetworkView>().RPC ("TDTEXT", RPCMode.All, poisonDmg);
			TD(poisonDmg);
		}
		
		txtPoison[0].gameObject.SetActive(false);
		
		MenuScript.player.GetComponent<NetworkView>().RPC ("poi", RPCMode.All, 0);
		
		
	}
	

	
	
	
	
	
	
	
	/// <summary>
	/// Costs 1500 credits. It blanks all three quests to type 0, so RefreshQuests generates new
	/// ones, and leaves the completed count unchanged. With too few credits it calls Error(3) and
	/// changes nothing.
	/// </summary>
	void Shuffle(){
		if(GetCredits () >= 1500){
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/chesthit2"),Menuu.soundLevel/10f);
			
			RemoveCredits (1500);			
			for(int a = 0; a < 3;a++){
				quest[a] = new Quest(0,0,0,0,0,0,0,0);
			}
			RefreshQuests();
			
			
		}else{
			Error (3);
		}	
	}
	
	
	/// <summary>
	/// Rebuilds MODS from nothing each time, so removed gear stops counting. Every aspect with a
	/// level above 0 on an occupied slot from 36 to 41 adds that level at aspect minus 200. For
	/// example, aspect 208 at level 3 in slot 37 adds 3 to MODS[8].
	/// </summary>
	void RefreshMODS(){
		for(int a = 0;a < 25;a++){
			MODS[a] = 0;
		}
		for(int a = 36;a < 42;a++){
			if(inventory[a].id > 0){
				for(int b = 0;b < 3;b++){
					if(inventory[a].aspectLvl[b] > 0){
						// Aspect ids are expected to run from 200 to 224 so the index stays within
						// the 25 entries.
						MODS[inventory[a].aspect[b]-200] += inventory[a].aspectLvl[b];
					}
				}
			}		
			
			
		}
	}
	
	
	
	void InitializeQuests(){
		for(int a = 0; a < 3;a++){

			// Each slot gets a blank quest before LoadQuests writes its fields into it.
			quest[a] = new Quest(0,0,0,0,0,0,0,0);
		}
		
		LoadQuests ();
		
	}
	
	void LoadQuests(){
		
		
		
		// The count is read from key "qCompleted". Quest fields use the slot index as a prefix,
		// such as "0qType" or "2qRewardQ".
		questsCompleted = PreviewLabs.PlayerPrefs.GetInt("qCompleted");
		
		
		for(int a = 0; a < 3;a++){
			quest[a].type = PreviewLabs.PlayerPrefs.GetInt(a + "qType");
			quest[a].numberOf  = PreviewLabs.PlayerPrefs.GetInt(a + "qNumberOf");
			quest[a].thingID  = PreviewLabs.PlayerPrefs.GetInt(a + "qThingID");
			quest[a].challengeLevel  = PreviewLabs.PlayerPrefs.GetInt(a + "qChallenge");
			quest[a].tier  = PreviewLabs.PlayerPrefs.GetInt(a + "qTier");
			quest[a].numberOf2  = PreviewLabs.PlayerPrefs.GetInt(a + "qNumberOf2");
			quest[a].rewardID  = PreviewLabs.PlayerPrefs.GetInt(a + "qRewardID");
			quest[a].rewardQ  = PreviewLabs.PlayerPrefs.GetInt(a + "qRewardQ");		
			
		}
		
		
		
		// Loaded slots whose type reads as 0 are replaced with generated quests inside
		// RefreshQuests.
		RefreshQuests ();
	}
	
	
	void RefreshQuests(){
		for(int a = 0; a < 3;a++){
			// Only empty slots are regenerated, so quests in progress keep their counters across
			// refreshes.
			if(quest[a].type == 0){
				quest[a] = GenerateQuest();
			}
			
			// Tiers 0 to 3 map to white, cyan, magenta and yellow. Any other tier leaves the
			// label's current colour.
			if(quest[a].tier == 0){
				txtQuestName[a].color = Color.white;
			}else if(quest[a].tier == 1){
				txtQuestName[a].color = Color.cyan;
				
			}else if(quest[a].tier == 2){
				txtQuestName[a].color = Color.magenta;
				
			}else if(quest[a].tier == 3){
				txtQuestName[a].color = Color.yellow;
			}
			
			if(quest[a].type == 1){
				txtQuestName[a].text = "Deliver " + quest[a].numberOf + " " + GetItemName(quest[a].thingID);
				// A delivery name always gets a trailing "s", whatever the amount.
				txtQuestName[a].text = txtQuestName[a].text + "s";			
			}else{
				txtQuestName[a].text = "Defeat " + quest[a].numberOf + " " +GetEnemyName(quest[a].thingID);
				// The enemy ids listed here are left without a plural "s". Every other id has one
				// added.
				if(quest[a].thingID != 6 && quest[a].thingID != 11 && quest[a].thingID != 16 && quest[a].thingID != 19 && quest[a].thingID != 24 && quest[a].thingID != 28 && quest[a].thingID != 37){
					txtQuestName[a].text = txtQuestName[a].text + "s";
				}				
				// A challenge tag appears only for a level above 0, such as "Defeat 5 Xs
				// [ChLv.2]".
				if(quest[a].challengeLevel > 0){
					txtQuestName[a].text = txtQuestName[a].text + " [ChLv." + quest[a].challengeLevel + "]";
				}
			}
			
			txtQuestName[a+3].text = txtQuestName[a].text;
			
			questObj[a].GetComponent<Animation>().Play();
		}
		
		RefreshQuestProgress();
	}
	
	/// <summary>
	/// The counting in EnemyID2 runs before its first yield, so it happens during StartCoroutine
	/// itself. Labels are not refreshed here, and counts above the target are trimmed later.
	/// </summary>
	public void EnemyID(int id){
		StartCoroutine(EnemyID2(id));
		
	}
	IEnumerator EnemyID2(int id){
		for(int a = 0; a < 3;a++){
			if(quest[a].type == 2){
				// A single-kill quest needs the exact challenge level, while larger quests accept
				// equal or higher levels. For a ChLv 2 quest, a kill at level 3 counts toward
				// "Defeat 5" but not toward "Defeat 1".
				if(quest[a].numberOf == 1){
					if(quest[a].thingID == id && challengeLevel == quest[a].challengeLevel){
						quest[a].numberOf2 += 1;
					}
				}else{
					if(quest[a].thingID == id && challengeLevel >= quest[a].challengeLevel){
						quest[a].numberOf2 += 1;
					}
				}
			}
		}
		
		yield return null;
		
		
	}
	/// <summary>
	/// Besides updating labels, this decides when rewards become available. It runs at the end of
	/// every RefreshQuests, including after Shuffle.
	/// </summary>
	void RefreshQuestProgress(){
		txtQuestsCompleted[0].text = "Quests Completed: " + questsCompleted;
		txtQuestsCompleted[1].text = txtQuestsCompleted[0].text;
		for(int a = 0; a < 3;a++){
			// Progress above the target is trimmed down, so 7 of 5 becomes 5 of 5 and counts as
			// complete.
			if(quest[a].numberOf2 > quest[a].numberOf){
				quest[a].numberOf2 = quest[a].numberOf;
			}
			
			if(quest[a].numberOf2 < quest[a].numberOf){
				
				txtQuestReward[a].text = "Progress: " + quest[a].numberOf2 + "/" + quest[a].numberOf + "\nReward: " + GetItemName(quest[a].rewardID)+ " x" + quest[a].rewardQ;
				
				
				
				txtQuestReward[a+3].text = txtQuestReward[a].text;
				// An unfinished quest has its reward slot set to an empty item, so nothing can be
				// taken from it yet.
				inventoryQuest[a] = EmptyItem ();
				
				
			}else{
				
				
				// The animation plays on every refresh while a quest stays complete, on top of the
				// one RefreshQuests has already started.
				questObj[a].GetComponent<Animation>().Play ();
				
				// Quest Rewarded				
				txtQuestReward[a].text = "Progress: " + quest[a].numberOf2 + "/" + quest[a].numberOf + "\n" + string.Empty + "COMPLETE!" + string.Empty;
				txtQuestReward[a+3].text = txtQuestReward[a].text;
				// The reward item uses the quest's reward id and quantity, with zeroed aspect
				// arrays and the other numeric fields set to 0.
				inventoryQuest[a] = new Item(quest[a].rewardID, quest[a].rewardQ, 0,0,0, new int[3], new int[3]);
				
				
				
			}
			// Each reward slot is redrawn after its item is set, for finished and unfinished
			// quests alike.
			RefreshQuestSlot(a);
		}
	}
}
