/*
 * Drives the game's title screens: the main menu, data reset, options, the six-slot character
 * select and the character creator. Each screen is a panel switched on and off on one object.
 * Every frame, Update casts a ray from the mouse and uses the hit object's layer and name to route
 * hovers and clicks into the screen coroutines and selection methods. Right clicks step most
 * selectors backwards. The character being built or loaded lives in public static fields, and save
 * data is kept in PreviewLabs PlayerPrefs under keys prefixed with the slot number. Creating or
 * loading a character writes or reads those keys, flushes, then fades out and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using PreviewLabs;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class Menuu : MonoBehaviour {
	public GameObject playerAugment;
	public static bool usingController;
	/// <summary>
	/// Name of the item cell the pointer was last over. Update compares it each frame, so the hover
	/// sound, the panel refresh and the hover marker move happen once per newly entered cell rather
	/// than every frame. It is cleared when the pointer moves onto anything else.
	/// </summary>
	private string targetN = string.Empty;
	public GameObject fadeObj;
	/// <summary>
	/// Like every two-element TextMesh array in this class, both entries are kept identical: code
	/// writes index 0 and copies its text into index 1. The twelve-element arrays such as
	/// txtPlayerStats follow the same rule, with index i mirrored into i + 6.
	/// </summary>
	public TextMesh[] txtClassD = new TextMesh[2];
	public GameObject warning0;
	public GameObject warning1;
	/// <summary>
	/// Click counters for the two destructive Data buttons. Each click raises the count and shows
	/// it on the button, and the third click performs the action. Data() zeroes both whenever the
	/// Data screen opens, so clicks do not carry over between visits.
	/// </summary>
	private int deleteCounter = 0;
	private int shipCounter = 0;
	/// <summary>
	/// One delete button per save slot, indexed 0..5 like the slots. CharSelect shows it only for
	/// slots whose isChar key is above zero.
	/// </summary>
	public GameObject[] buttonDelete = new GameObject[6];
	public TextMesh[] txtResetShip = new TextMesh[2];
	public TextMesh[] txtDeleteData = new TextMesh[2];
	/// <summary>
	/// Latch set by LoadingLevel so that a second Create or slot click during the fade cannot start
	/// another fade and scene load. Nothing resets it, because the scene is replaced.
	/// </summary>
	private bool loadingLevel = false;
	/// <summary>
	/// Set to true only by the Create button and cleared by SelectCharacter. Being static, the
	/// value survives the scene load that follows.
	/// </summary>
	public static bool newchar = false;
	public GameObject playerHead;
	public GameObject playerBody;
	public GameObject[] playerArm = new GameObject[2];
	/// <summary>
	/// Marker placed over the chosen grid cell at z -3 by ChooseStuff and by the augment and
	/// uniform pickers. stuffHover does the same for the hovered cell and is pushed to z -100 when
	/// the pointer leaves the cells.
	/// </summary>
	public GameObject stuffChosen;
	public GameObject stuffHover;
	private int stuffSelected = 0;
	public static bool menuFirst = false;
	/// <summary>
	/// Cover object per grid cell. The picker loops enable a cell's renderer for locked entries and
	/// disable it for unlocked ones. Only indices 0..35 are visited, matching the 36 unlock keys
	/// loaded in Init.
	/// </summary>
	public GameObject[] box = new GameObject[48];
	public GameObject enterNameObj;
	private bool enteringName = false;
	public TextMesh[] txtName = new TextMesh[2];
	public GameObject hoverItem;
	public TextMesh[] txtHoverStat = new TextMesh[2];
	public TextMesh[] txtClass = new TextMesh[2];
	/// <summary>
	/// Class index 0..14 derived from the trait pair by RefreshClass. It is also saved to and
	/// loaded from the slot's class key.
	/// </summary>
	public static int curClass = 0;
	public TextMesh[] txtOrigin = new TextMesh[2];
	public GameObject traitObj0;
	public GameObject traitObj1;
	public GameObject professionFlag;
	public GameObject allegianceFlag;
	public static float musicLevel;
	public static float soundLevel;
	/// <summary>
	/// Save slot 0..5 being created or loaded. It prefixes every per-slot key, so slot 3's name is
	/// stored under 3name and its race under 3race.
	/// </summary>
	public static int curChar;
	public GameObject menuDeleteChar;
	/// <summary>
	/// The static cur* fields below hold the character being built or loaded. CreateCharacter fills
	/// them with defaults, the selectors and click handlers edit them, and LoadGame writes them to
	/// the slot keys. As statics, they outlive the scene load.
	/// </summary>
	public static int curLevel;
	public static int curRace;
	public static int curVariant;
	public static int curUniform;
	public static int curAugment;
	public static int curAllegiance = 0;
	public static int curProfession = 0;
	public static int curTrait0 = 0;
	public static int curTrait1 = 0;
	public static string curName = string.Empty;
	/// <summary>
	/// Slot remembered when a delete button is clicked. The confirmation's Yes erases this slot; No
	/// resets the field to 0 without erasing anything.
	/// </summary>
	private int deletingChar = 0;
	public GameObject menuCreateCharacter;
	public GameObject menuStuff;
	public GameObject menuStuffSelect;
	public GameObject menuCharSelect;
	public GameObject menuMain;
	public GameObject menuData;
	public GameObject menuOptions;
	/// <summary>
	/// Six stat values for the current race, each already raised by the +2 that GetRaceStats adds.
	/// For example, race 2 gives 3, 4, 2, 2, 2, 2.
	/// </summary>
	public static int[] raceStat = new int[6];
	public static int[] characterStat = new int[11];
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Which table the item picker is showing: 0 for races, 1 for augments, 2 for uniforms.
	/// RefreshStuffSelect uses it to pick the name, description and unlock texts, ChooseStuff to
	/// pick which cur* field changes, and Update to pick which current value is redisplayed when
	/// the pointer leaves the grid.
	/// </summary>
	int stuffSelecting = 0;
	int raceSelected = 0;
	int upgradeSelected;
	int uniformSelected;
	/// <summary>
	/// Local copy of the fullscreen key, re-read from storage on each toggle.
	/// </summary>
	int fullscreen;
	public TextMesh[] txtPlayerStats = new TextMesh[12];
	public TextMesh[] txtCharName = new TextMesh[12];
	public TextMesh[] stuffName = new TextMesh[2];
	public TextMesh[] stuffDesc = new TextMesh[2];
	public TextMesh[] stuffUnlock = new TextMesh[2];
	public TextMesh[] txtRace = new TextMesh[2];
	public TextMesh[] txtVariant = new TextMesh[2];
	int curRes;
	/// <summary>
	/// Latch that makes the info panel reset to the current selection only once after the pointer
	/// leaves the item cells, rather than every frame. Hovering a cell clears it again.
	/// </summary>
	bool colliderTriggered = false;
	public TextMesh[] txtRaceStats = new TextMesh[12];
	public TextMesh[] txtProfession = new TextMesh[2];
	public TextMesh[] txtAllegiance = new TextMesh[2];
	public TextMesh[] txtfullscreen = new TextMesh[2];
	public TextMesh[] txtMusic = new TextMesh[2];
	public TextMesh[] txtSound = new TextMesh[2];
	/// <summary>
	/// One unlock table per picker, filled from keys uR0..uR35, uU0..uU35 and uA0..uA35, where 0
	/// means locked. For races the value also counts the unlocked variants: SelectVariant cycles
	/// curVariant through 0 .. value - 1, so a stored 3 allows variants 0, 1 and 2.
	/// </summary>
	public static int[] unlockedRace = new int[48];
	public static int[] unlockedUniform = new int[48];
	public static int[] unlockedAugment = new int[48];
	/// <summary>
	/// Beam and button-holder indices are grouped by screen. The main menu uses beams 0-2 and
	/// holders 0-3, Data uses beam 3 and holder 4, Options uses beam 4 and holder 5, character
	/// select uses beams 5-8 and holders 6-12, and the creator uses beams 9-12 and holders 13-18.
	/// </summary>
	public GameObject[] beam = new GameObject[13];
	public GameObject[] buttonHolder = new GameObject[19];
	/// <summary>
	/// Three stacked icons per slot on the select screen: the race head; then the augment, or the
	/// item in entry 38; then the profession. Only charIcon is hidden for an empty slot.
	/// </summary>
	public GameObject[] charIcon = new GameObject[6];
	public GameObject[] charIcon2 = new GameObject[6];
	public GameObject[] charIcon3 = new GameObject[6];
	/// <summary>
	/// Unity calls Start once. The town flag is cleared here before Init, and Init clears it again
	/// after loading settings.
	/// </summary>
	void Start(){
		GameScript.isTown = false;
		
		StartCoroutine(Init());

	}
	
	
	
	IEnumerator Init(){
		// MainMenu runs synchronously up to its first wait, so the main panel is active and its
		// beam animations have begun before the save data below is read.
		StartCoroutine(MainMenu());


			

		// Only 36 entries of each 48-entry unlock table are loaded. Keys are built by appending
		// the index, so race 5's key is uR5.
		for (var i = 0; i < 36; i++) {
			unlockedRace[i] = PlayerPrefs.GetInt("uR"+i);
			unlockedUniform[i] = PlayerPrefs.GetInt("uU"+i);
			unlockedAugment[i] = PlayerPrefs.GetInt("uA"+i);
		}
		
		// Entry 0 of each table is forced to 1 when stored as 0. A fresh save therefore always has
		// one race with one variant, one uniform and one augment available. The forced value is
		// not written back to storage here.
		if (unlockedRace[0] == 0) {
			unlockedRace [0] = 1;
		}
		if (unlockedUniform [0] == 0) {
			unlockedUniform [0] = 1;
		}
		if (unlockedAugment [0] == 0) {
			unlockedAugment [0] = 1;
		}

		

		// Clears the first six gear stats only when GameScript has already allocated the array;
		// the null check keeps this from throwing when it has not.
		for(int i=0;i<6;i++){
			if(GameScript.GEARSTAT!=null){
				GameScript.GEARSTAT[i]=0;
			}
		}
		
		menuFirst = true;
		// On first launch musicInit reads 0, so default levels of 1 for music and 2 for sound are
		// stored and the flag is set. DeleteDataCounter sets musicInit back to 0, which makes the
		// next launch apply these defaults again.
		if(PlayerPrefs.GetInt("musicInit")==0){
			PlayerPrefs.SetInt("musicInit",1);
			PlayerPrefs.SetInt("musicLevel",1);
			PlayerPrefs.SetInt("soundLevel",2);
		}
		// Levels are stored as ints 0..10 but held as floats so that sound calls can use
		// soundLevel / 10f directly as a volume; level 2 plays at 0.2.
		musicLevel = PlayerPrefs.GetInt("musicLevel");
		
		soundLevel = PlayerPrefs.GetInt("soundLevel");
		
		RefreshAudio();
		GameScript.inInstance = false;
		GameScript.isTown = false;
		yield return null;
	}
	
	/// <summary>
	/// Entry point for the six slot buttons. An occupied slot (isChar above 0) goes straight to
	/// LoadCharacter and the game scene with startingGear 1. An empty slot opens the creator, where
	/// the Create button later sets startingGear 0 and newchar before saving.
	/// </summary>
	void SelectCharacter(int a){
		newchar = false;
		GameScript.startingGear = 1;
		curChar = a;
		if(PlayerPrefs.GetInt(curChar + "isChar")>0){

			LoadCharacter();
		}
		else{

		StartCoroutine(CreateCharacter());
	
		}

	}
	
	/// <summary>
	/// Shows the profession name and swaps the flag material to flag/prof plus the index, so
	/// profession 1 loads flag/prof1. The click handlers keep the index within 0..1.
	/// </summary>
	void RefreshProfession(){
		print("adsf"+curProfession);
		txtProfession[0].text =string.Empty+ GetProfessionName(curProfession);
		txtProfession[1].text = txtProfession[0].text;
		professionFlag.GetComponent<Renderer>().material = Resources.Load<Material>("flag/prof"+curProfession);
	}
	
	/// <summary>
	/// Works like RefreshProfession for the allegiance, using flag/flag plus the index.
	/// </summary>
	void RefreshAllegiance(){
		txtAllegiance[0].text = string.Empty+GetAllegianceName(curAllegiance);
		txtAllegiance[1].text = txtAllegiance[0].text;
		allegianceFlag.GetComponent<Renderer>().material = Resources.Load<Material>("flag/flag"+curAllegiance);
	}
	
	/// <summary>
	/// Rebuilds the preview from the cur* fields and is called after every appearance change. The
	/// head material comes from race and variant together, so race 3 variant 1 loads r/r3v1. The
	/// uniform index drives the body and both arms, and the augment index drives its own layer.
	/// </summary>
	void RefreshPlayer(){
		playerHead.GetComponent<Renderer>().material = Resources.Load<Material>("r/r"+curRace+"v"+curVariant);
		playerBody.GetComponent<Renderer>().material = Resources.Load<Material>("b/b"+curUniform);
		playerAugment.GetComponent<Renderer>().material = Resources.Load<Material>("aug/aug"+curAugment);
		playerArm[0].GetComponent<Renderer>().material = Resources.Load<Material>("a/a"+curUniform);
		playerArm[1].GetComponent<Renderer>().material = Resources.Load<Material>("a/a"+curUniform);
		// Variants are 0-based internally but shown from 1, so curVariant 0 displays as Variant:
		// 1.
		txtVariant[0].text = "Variant: "+(curVariant+1);
		txtVariant[1].text = txtVariant[0].text;
		txtRace[0].text = "Race: "+GetRaceName(curRace);
		txtRace[1].text = txtRace[0].text;
	}
		
		void RefreshOrigin(){
	}
	/// <summary>
	/// Flushes any values still pending in this PlayerPrefs before the application closes.
	/// </summary>
	void OnApplicationQuit(){
		print ("Menu Flush");
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Picks one of fifty names for a new character. Random.Range with int bounds excludes the
	/// upper bound, so rand is 0..49 and every value has a case.
	/// </summary>
	string GetRandomName(){
		int rand = Random.Range(0,50);
		string name = string.Empty;
		switch(rand){
		case 0:
			name = "Wedge";
			break;
		case 1:
			name = "Biggs";
			break;
		case 2:
			name = "Plop";
			break;
		case 3:
			name = "Larry";
			break;
		case 4:
			name = "Bob";
			break;
		case 5:
			name = "Newt";
			break;
		case 6:
			name = "Scrub";
			break;
		case 7:
			name = "Noob";
			break;
		case 8:
			name = "Doof";
			break;
		case 9:
			name = "Notch";
			break;
		case 10:
			name = "Gaben";
			break;
		case 11:
			name = "Frog";
			break;
		case 12:
			name = "Harry";
			break;
		case 13:
			name = "Apple";
			break;
		case 14:
			name = "Gandalf";
			break;
		case 15:
			name = "Sephiroth";
			break;
		case 16:
			name = "Earl";
			break;
		case 17:
			name = "Weasley";
			break;
		case 18:
			name = "Dart";
			break;
		case 19:
			name = "Lavitz";
			break;
		case 20:
			name = "Blank";
			break;
		case 21:
			name = "Tidus";
			break;
		case 22:
			name = "Tobin";
			break;
		case 23:
			name = "Albert";
			break;
		case 24:
			name = "Rose";
			break;
		case 25:
			name = "Cloud";
			break;
		case 26:
			name = "Squall";
			break;
		case 27:
			name = "Rikku";
			break;
		case 28:
			name = "Sora";
			break;
		case 29:
			name = "Donald";
			break;
		case 30:
			name = "Eevee";
			break;
		case 31:
			name = "Link";
			break;
		case 32:
			name = "Zelda";
			break;
		case 33:
			name = "Blue";
			break;
		case 34:
			name = "Ash";
			break;
		case 35:
			name = "Bucky";
			break;
		case 36:
			name = "Hagrid";
			break;
		case 37:
			name = "Dood";
			break;
		case 38:
			name = "Misty";
			break;
		case 39:
			name = "Brock";
			break;
		case 40:
			name = "Ben";
			break;
		case 41:
			name = "Steve";
			break;
		case 42:
			name = "Alex";
			break;
		case 43:
			name = "Cid";
			break;
		case 44:
			name = "Tifa";
			break;
		case 45:
			name = "Lloyd";
			break;
		case 46:
			name = "Paul";
			break;
		case 47:
			name = "Seymour";
			break;
		case 48:
			name = "Pete";
			break;
		case 49:
			name = "Barret";
			break;




		}


		return name;
	}
	
	/// <summary>
	/// Opens the creator with a default character: every appearance, allegiance and profession
	/// index at 0, two distinct random traits with their class, a random name, level 1 and zeroed
	/// base stats. It then swaps panels and plays the creator's beam and button animations with
	/// short staggered waits.
	/// </summary>
	IEnumerator CreateCharacter(){
		curRace = 0;
		curVariant = 0;
		curUniform = 0;
		curAugment = 0;
		curAllegiance = 0;
		curProfession = 0;

		curTrait0 = Random.Range(0,10);
		curTrait1 = Random.Range(0,10);
		curName = GetRandomName();
		txtName[0].text = curName+string.Empty;
		txtName[1].text = txtName[0].text;
		curLevel = 1;

		// These draws give the trait values that are kept, each in 0..5. Equal traits are
		// separated by raising trait 1 and wrapping 6 to 0: if both are 5, trait 1 becomes 6 and
		// then 0; if both are 2, the pair becomes 2 and 3.
		curTrait0 = Random.Range(0,6);
		curTrait1 = Random.Range(0,6);
		if(curTrait1==curTrait0)
			curTrait1++;
		if(curTrait1>5)
			curTrait1=0;
		// This call also recomputes curClass, which depends on the trait pair.
		RefreshPrimaryTraits();

		txtVariant[0].text = "Variant: "+(curVariant+1);
		txtVariant[1].text = txtVariant[0].text;
		
		//reset stats
		GameScript.playerBaseStat = new int[6];
		// GameScript.playerBaseStat was just replaced by six zeros, which LoadGame later saves as
		// the pStat keys. The stats shown are the race values from GetRaceStats, written to both
		// halves of txtPlayerStats.
		raceStat = GetRaceStats(curRace);
		int[] tempStat = GetRaceStats(curRace);
		if(tempStat!=null){
			for(int i=0;i<6;i++){
				txtPlayerStats[i].text = string.Empty+tempStat[i];
				txtPlayerStats[i+6].text = txtPlayerStats[i].text;
			}
		}
		RefreshAllegiance();
	RefreshOrigin();


		// Beams are collapsed to zero height and the button holders moved to x -40 before their
		// Animation components play, so every visit to the creator starts from the same
		// transforms.
		beam[9].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[10].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[11].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[12].transform.localScale = new Vector3(30f, 0f, 1f);
		buttonHolder[13].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[14].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[15].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[16].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[17].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[18].transform.position = new Vector3(-40f,0f,0f);
		RefreshPlayer();
		menuCharSelect.SetActive(false);
		menuCreateCharacter.SetActive(true);
		beam[9].GetComponent<Animation>().Play();
		beam[10].GetComponent<Animation>().Play();
		beam[11].GetComponent<Animation>().Play();
		beam[12].GetComponent<Animation>().Play();
		// The staggered waits make the holders play in sequence: 13 and 14 after 0.1 s, then 15
		// and 16, then 17, then 18, each 0.05 s apart.
		yield return new WaitForSeconds(0.1f);
		buttonHolder[13].GetComponent<Animation>().Play();
		buttonHolder[14].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.05f);
		buttonHolder[15].GetComponent<Animation>().Play();
		buttonHolder[16].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.05f);
		buttonHolder[17].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.05f);
		buttonHolder[18].GetComponent<Animation>().Play();
		
	}
	
	/// <summary>
	/// Continues an existing slot. The current audio levels are saved, the slot's fields are read
	/// back under the same keys LoadGame writes, the race stats are rebuilt, storage is flushed and
	/// the scene load starts.
	/// </summary>
	void LoadCharacter(){
		PlayerPrefs.SetInt("musicLevel",(int)musicLevel);
		PlayerPrefs.SetInt("soundLevel",(int)soundLevel);

		
		//Player
		curName = PlayerPrefs.GetString(curChar+"name");
		curRace = PlayerPrefs.GetInt(curChar+"race");
		curVariant = PlayerPrefs.GetInt(curChar+"variant");
		curUniform = PlayerPrefs.GetInt(curChar+"uniform");
		curAugment = PlayerPrefs.GetInt(curChar+"augment");
		curAllegiance = PlayerPrefs.GetInt(curChar+"allegiance");
		curProfession = PlayerPrefs.GetInt(curChar+"prof");
		curTrait0 = PlayerPrefs.GetInt(curChar+"trait0");
		curTrait1  = PlayerPrefs.GetInt(curChar+"trait1");
		// The stored level is loaded here, while the select screen computes its displayed level
		// from the exp key instead.
		curLevel = PlayerPrefs.GetInt(curChar+"level");
		curClass = PlayerPrefs.GetInt(curChar+"class");
		raceStat = GetRaceStats(curRace);
		print ("Menu Flush");
		PlayerPrefs.Flush();

		StartCoroutine(LoadingLevel());
	}
	
	/// <summary>
	/// Shows the main menu. The other panels are hidden and the three beams and four button holders
	/// are reset; the beams then play at once, and the holders follow after 0.1 s and then every
	/// 0.05 s.
	/// </summary>
	IEnumerator MainMenu(){
		beam[0].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[1].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[2].transform.localScale = new Vector3(30f, 0f, 1f);
		buttonHolder[0].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[1].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[2].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[3].transform.position = new Vector3(-40f,0f,0f);
		
		menuCharSelect.SetActive(false);
		menuData.SetActive(false);
		menuOptions.SetActive(false);
		menuMain.SetActive(true);
		menuCreateCharacter.SetActive(false);
		
		beam[0].GetComponent<Animation>().Play();
		beam[1].GetComponent<Animation>().Play();
		beam[2].GetComponent<Animation>().Play();
		
		yield return new WaitForSeconds(0.1f);
		buttonHolder[0].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.05f);
		buttonHolder[1].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.05f);
		buttonHolder[2].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.05f);
		buttonHolder[3].GetComponent<Animation>().Play();
		
		yield return null;
	}
	
	/// <summary>
	/// Builds the six-slot list from storage and animates it in. Each of the two setup blocks is
	/// wrapped in an empty catch, so an exception there ends that block silently. The coroutine
	/// still goes on to the staggered holder animations.
	/// </summary>
	IEnumerator CharSelect(){
		try{
		beam[5].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[6].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[7].transform.localScale = new Vector3(30f, 0f, 1f);
		beam[8].transform.localScale = new Vector3(30f, 0f, 1f);
		buttonHolder[6].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[7].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[8].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[9].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[10].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[11].transform.position = new Vector3(-40f,0f,0f);
		buttonHolder[12].transform.position = new Vector3(-40f,0f,0f);
		menuDeleteChar.SetActive(false);
		}
		catch{
		}
		try{
			for(int i = 0; i < 6; i++){
				// A slot counts as occupied when its isChar key is above 0. LoadGame sets the key
				// to 1 and EraseCharacter sets it back to 0.
				if(PlayerPrefs.GetInt(i+"isChar") > 0){
					// The displayed level comes from the stored exp through GetPlayerLevel, so exp
					// 50 shows Lv.3. Three spaces separate the name from the level.
					txtCharName[i].text = PlayerPrefs.GetString(i+"name")+"   "+"Lv."+GetPlayerLevel(PlayerPrefs.GetInt(i+"exp"));
					txtCharName[i].color = Color.yellow;
					buttonDelete[i].SetActive(true);
					charIcon[i].SetActive(true);
					// Key for the slot's item entry 38, built by plain concatenation: slot 2 gives
					// 238id. Slots are the single digits 0..5, so the leading digit always
					// identifies the slot. A nonzero id replaces the augment icon with material
					// h/h plus that id.
					int id = PlayerPrefs.GetInt(i+""+38+"id");
					
					charIcon[i].GetComponent<Renderer>().material = Resources.Load<Material>("r/r"+PlayerPrefs.GetInt(i+"race")+"v"+PlayerPrefs.GetInt(i+"variant"));
					if(id == 0){
						charIcon2[i].GetComponent<Renderer>().material = Resources.Load<Material>("aug/aug"+PlayerPrefs.GetInt(i+"augment"));
					}
					else{
						charIcon2[i].GetComponent<Renderer>().material = Resources.Load<Material>("h/h"+id);
					}
					// The profession icon's material is aug/proff plus the profession index.
					charIcon3[i].GetComponent<Renderer>().material = Resources.Load<Material>("aug/proff"+PlayerPrefs.GetInt(i+"prof"));
					txtCharName[i+6].text = txtCharName[i].text;
				}
				else{
					txtCharName[i].text = "EMPTY";
					txtCharName[i].color = Color.white;
					txtCharName[i+6].text = txtCharName[i].text;
					buttonDelete[i].SetActive(false);
					charIcon[i].SetActive(false);
				}
						}
			menuMain.SetActive(false);
			menuCharSelect.SetActive(true);
			beam[5].GetComponent<Animation>().Play();
			beam[6].GetComponent<Animation>().Play();
			beam[7].GetComponent<Animation>().Play();
			beam[8].GetComponent<Animation>().Play();
			
		}
		catch{}
		
		
		// These waits and holder animations run even if a setup block above failed.
		yield return new WaitForSeconds(0.1f);
		buttonHolder[6].GetComponent<Animation>().Play();
		buttonHolder[7].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.1f);
		buttonHolder[8].GetComponent<Animation>().Play();
		buttonHolder[9].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.1f);
		buttonHolder[10].GetComponent<Animation>().Play();
		buttonHolder[11].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.1f);
		buttonHolder[12].GetComponent<Animation>().Play();
		
		yield return null;
	}
	
	/// <summary>
	/// Converts total experience to a level. The threshold starts at 10, and each new level adds 20
	/// plus a running sum of 3 times every level reached so far. That gives thresholds 10, 36, 71,
	/// 118 and 180 for levels 2 to 6. Exp below 10, including negative values, stays at level 1.
	/// </summary>
	int GetPlayerLevel(int playerExp){
		
		int playerLevel = 1;
		int expNeeded = 10;
		int prevNeeded = 0;
		int levelSum = 0;
		// Example with exp 50: 50 >= 10 gives level 2 and a threshold of 10 + 20 + 6 = 36. Then 50
		// >= 36 gives level 3 and a threshold of 36 + 20 + 15 = 71. Since 50 < 71 the loop stops
		// and returns 3.
		while(playerExp >= expNeeded){
			
			playerLevel ++;
			
			
			prevNeeded = expNeeded;
			levelSum += (playerLevel * 3);
			expNeeded = prevNeeded + 20 + levelSum;
			
		}
		
		return playerLevel;
	}
	
	/// <summary>
	/// Opens the Data screen with both confirmation counters at zero, the button labels reset and
	/// the warnings hidden, then animates beam 3 and holder 4 in.
	/// </summary>
	IEnumerator Data(){
		shipCounter = 0;
		deleteCounter = 0;
		txtDeleteData[0].text = "Delete All Data";
		txtDeleteData[1].text = "Delete All Data";
		txtResetShip[0].text = "Reset Ship";
		txtResetShip[1].text = "Reset Ship";
		warning0.SetActive(false);
		warning1.SetActive(false);
		
		beam[3].transform.localScale = new Vector3(30f, 0f, 1f);
		buttonHolder[4].transform.position = new Vector3(-40f,0f,0f);
		menuMain.SetActive(false);
		menuData.SetActive(true);
		beam[3].GetComponent<Animation>().Play();
		
		yield return new WaitForSeconds(0.1f);
		buttonHolder[4].GetComponent<Animation>().Play();
		
		yield return null;
	}
	
	/// <summary>
	/// Shows the stat-name tooltip at a fixed local position. slot is a stat button's id 1..6, or a
	/// trait index plus 1 when a trait button is hovered, so trait 0 reads as Vitality and trait 5
	/// as Faith.
	/// </summary>
	void HoverStat(int slot){
		
		hoverItem.transform.localPosition = new Vector3(5f,-4f,-4.55f);
		txtHoverStat[0].text = string.Empty+GetStatInfo(slot);
		txtHoverStat[1].text = txtHoverStat[0].text;
		hoverItem.SetActive(true);
		
	}
	
	/// <summary>
	/// Ids 1..6 map to the six stat names; any other id returns an empty string.
	/// </summary>
	string GetStatInfo(int id){
		string statName = string.Empty;
		switch(id){
		case 1:
			statName = ""+"Vitality";
			
			break;
		case 2:
			statName = ""+"Strength";
			
			break;
		case 3:
			statName = ""+"Dexterity";
			
			break;
		case 4:
			statName = ""+"Tech";
			
			break;
		case 5:
			statName = ""+"Magic";
			
			break;
		case 6:
			statName = ""+"Faith";
			
			break;
			
		}
		
		return statName;
	}
	
	/// <summary>
	/// Shows the Options panel and animates beam 4, then holder 5 after 0.1 s.
	/// </summary>
	IEnumerator Options(){
		beam[4].transform.localScale = new Vector3(30f, 0f, 1f);
		buttonHolder[5].transform.position = new Vector3(-40f,0f,0f);
		menuMain.SetActive(false);
		menuOptions.SetActive(true);
		beam[4].GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.1f);
		buttonHolder[5].GetComponent<Animation>().Play();
		yield return null;
	}
	
	IEnumerator Quit(){
		yield return null;
	}
	
	/// <summary>
	/// Returns to the main menu by replaying MainMenu, which hides whichever of the other panels is
	/// open.
	/// </summary>
	IEnumerator Back(){
		StartCoroutine(MainMenu());
		yield return null;
	}
	
	/// <summary>
	/// Closes the item picker after rewriting both halves of txtPlayerStats from the current race's
	/// stats.
	/// </summary>
	IEnumerator Back2(){
		
		int[] tempStat = GetRaceStats(curRace);
		if(tempStat!=null){
			for(int i=0;i<6;i++){
				txtPlayerStats[i].text = string.Empty+tempStat[i];
				txtPlayerStats[i+6].text = txtPlayerStats[i].text;
			}
		}
		
		menuStuffSelect.SetActive(false);
		yield return null;
	}
	
	/// <summary>
	/// Shows a race's bonus over the base of 2 per stat. The +2 added by GetRaceStats is taken off
	/// again, and only positive bonuses are printed. Race 2 returns 3, 4, 2, 2, 2, 2, so the texts
	/// read +1, +2 and four blanks. Index 99 marks a locked entry and blanks all six.
	/// </summary>
	void RefreshRaceStats(int a){
		int[] bonus = GetRaceStats(a);
		if(a!=99){
			for(int i=0;i<6;i++){
				// GetRaceStats builds a new array on every call, so subtracting here does not
				// alter raceStat or any other caller's copy.
				bonus[i]-=2;
				if(bonus[i]>0){
					txtRaceStats[i].text = "+"+bonus[i];
					txtRaceStats[i+6].text = txtRaceStats[i].text;
				}
				else{
					txtRaceStats[i].text = string.Empty;
					txtRaceStats[i+6].text = string.Empty;
				}
			}
		}
		else{
			for(int i=0;i<6;i++){
				txtRaceStats[i].text = string.Empty;
				txtRaceStats[i+6].text = string.Empty;
			}
		}
		
	}
	
	/// <summary>
	/// Opens the picker on the race table. It sets mode 0, loads the race grid material, shows the
	/// current race's bonuses, covers locked cells, activates the panel and fills the info texts.
	/// </summary>
	IEnumerator SelectRace(){
		print("select race");
		stuffSelecting = 0;
		menuStuff.GetComponent<Renderer>().material = Resources.Load<Material>("mat/mRace");
	
		RefreshRaceStats(curRace);
		for(int count = 0; count < 36; count ++){
			if(unlockedRace[count] == 0){
				box[count].GetComponent<Renderer>().enabled = true;
			}
			else{
				box[count].GetComponent<Renderer>().enabled = false;
			}
		}
		print ("ya "+menuStuffSelect.activeSelf);
		menuStuffSelect.SetActive(true);
		print ("ya"+menuStuffSelect.activeSelf);

		RefreshStuffSelect(raceSelected);
		yield return null;
	}
	
	/// <summary>
	/// Opens the picker on augments. A cell is uncovered only where its unlock value is exactly 1,
	/// and the chosen marker is moved onto the current augment's cell before the panel appears.
	/// </summary>
	IEnumerator SelectAugment(){
		stuffSelecting = 1;
		menuStuff.GetComponent<Renderer>().material = Resources.Load<Material>("mat/mUpgrade");
		for(int count = 0; count < 36; count ++){
			if(unlockedAugment[count] == 1){
				box[count].GetComponent<Renderer>().enabled = false;
			}
			else{
				box[count].GetComponent<Renderer>().enabled = true;
			}
		}
		stuffChosen.transform.position = new Vector3(box[curAugment].transform.position.x,box[curAugment].transform.position.y,-3f);
		menuStuffSelect.SetActive(true);
		RefreshStuffSelect(upgradeSelected);
		yield return null;
	}
	
	/// <summary>
	/// Opens the picker on uniforms, following the same steps as SelectAugment with the uniform
	/// unlock table and curUniform.
	/// </summary>
	IEnumerator SelectUniform(){
		stuffSelecting = 2;
		menuStuff.GetComponent<Renderer>().material = Resources.Load<Material>("mat/mUniform");
		for(int count = 0; count < 36; count ++){
			if(unlockedUniform[count] == 1){
				box[count].GetComponent<Renderer>().enabled = false;
			}
			else{
				box[count].GetComponent<Renderer>().enabled = true;
			}
		}
		
		stuffChosen.transform.position = new Vector3(box[curUniform].transform.position.x,box[curUniform].transform.position.y,-3f);
		menuStuffSelect.SetActive(true);
		RefreshStuffSelect(uniformSelected);
		yield return null;
	}
	
	
	
	/// <summary>
	/// Fills the picker's info texts for entry a of the active table. An unlocked entry shows its
	/// own name and description. A locked one shows the placeholder texts for index 99 but still
	/// the real unlock condition for a, so the player sees how to earn it.
	/// </summary>
	void RefreshStuffSelect(int a){
		if(stuffSelecting == 0){
			if(unlockedRace[a]>0){
				stuffName[0].text = GetRaceName(a);
				stuffName[1].text = stuffName[0].text;
				stuffDesc[0].text =GetRaceDesc(a);
				stuffDesc[1].text = stuffDesc[0].text;
				stuffUnlock[0].text = GetRaceUnlock(a);
				stuffUnlock[1].text = stuffUnlock[0].text;
				RefreshRaceStats(a);
			}
			else{
				// Index 99 falls to the default branch of the race tables. The augment and uniform
				// name and description tables have no default, so 99 yields empty texts there.
				stuffName[0].text = GetRaceName(99);
				stuffName[1].text = stuffName[0].text;
				stuffDesc[0].text =GetRaceDesc(99);
				stuffDesc[1].text = stuffDesc[0].text;
				stuffUnlock[0].text = GetRaceUnlock(a);
				stuffUnlock[1].text = stuffUnlock[0].text;
				RefreshRaceStats(99);
			}
		}
		else if(stuffSelecting == 1){
			// Augment mode blanks all twelve race bonus texts left over from the race picker.
			for(int i=0;i<6;i++){
				txtRaceStats[i].text = string.Empty;
				txtRaceStats[i+6].text = txtRaceStats[i].text;
			}
			if(unlockedAugment[a]>0){
				stuffName[0].text = GetAugmentName(a);
				stuffName[1].text = stuffName[0].text;
				stuffDesc[0].text =GetAugmentDesc(a);
				stuffDesc[1].text = stuffDesc[0].text;
				stuffUnlock[0].text = GetAugmentUnlock(a);
				stuffUnlock[1].text = stuffUnlock[0].text;
			}
			else{
				stuffName[0].text = GetAugmentName(99);
				stuffName[1].text = stuffName[0].text;
				stuffDesc[0].text =GetAugmentDesc(99);
				stuffDesc[1].text = stuffDesc[0].text;
				stuffUnlock[0].text = GetAugmentUnlock(a);
				stuffUnlock[1].text = stuffUnlock[0].text;
			}
			txtRaceStats[0].text = string.Empty;
			txtRaceStats[1].text = txtRaceStats[0].text;
		}
		else{
			if(unlockedUniform[a]>0){
				stuffName[0].text = GetUniformName(a);
				stuffName[1].text = stuffName[0].text;
				stuffDesc[0].text =GetUniformDesc(a);
				stuffDesc[1].text = stuffDesc[0].text;
				stuffUnlock[0].text = GetUniformUnlock(a);
				stuffUnlock[1].text = stuffUnlock[0].text;
			}
			else{
				stuffName[0].text = GetUniformName(99);
				stuffName[1].text = stuffName[0].text;
				stuffDesc[0].text =GetUniformDesc(99);
				stuffDesc[1].text = stuffDesc[0].text;
				stuffUnlock[0].text = GetUniformUnlock(a);
				stuffUnlock[1].text = stuffUnlock[0].text;
			}
			for(int i=0;i<6;i++){
				txtRaceStats[i].text = string.Empty;
				txtRaceStats[i+6].text = txtRaceStats[i].text;
			}
			txtRaceStats[0].text = string.Empty;
			txtRaceStats[1].text = txtRaceStats[0].text;
		}
		
	}
	
	/// <summary>
	/// Saves the character built in the creator to slot curChar. It marks the slot occupied, stores
	/// the audio levels, every cur* field and six base stats, rebuilds raceStat, flushes and starts
	/// the scene load. LoadCharacter reads the same keys back.
	/// </summary>
	void LoadGame(){
		PlayerPrefs.SetInt(curChar+"isChar",1);
		PlayerPrefs.SetInt("musicLevel",(int)musicLevel);
		PlayerPrefs.SetInt("soundLevel",(int)soundLevel);
		
		//Player
		PlayerPrefs.SetString(curChar+"name",curName);
		PlayerPrefs.SetInt(curChar+"race",curRace);
		PlayerPrefs.SetInt(curChar+"variant",curVariant);
		PlayerPrefs.SetInt(curChar+"uniform",curUniform);
		PlayerPrefs.SetInt(curChar+"augment",curAugment);
		PlayerPrefs.SetInt(curChar+"allegiance",curAllegiance);
		PlayerPrefs.SetInt(curChar+"prof",curProfession);
		PlayerPrefs.SetInt(curChar+"trait0",curTrait0);
		PlayerPrefs.SetInt(curChar+"trait1",curTrait1);
		
		PlayerPrefs.SetInt(curChar+"level",curLevel);
		
		PlayerPrefs.SetInt(curChar+"class",curClass);

		
		int c; 
		for(c=0;c<6;c++){
			// Keys are the slot, pStat and the stat index, so slot 2's stat 4 is stored under
			// 2pStat4. The values come from GameScript.playerBaseStat, which CreateCharacter reset
			// to zeros.
			PlayerPrefs.SetInt(curChar+"pStat"+c,GameScript.playerBaseStat[c]);
		}
		
		
		raceStat = GetRaceStats(curRace);
		print ("Menu Flush");
		PlayerPrefs.Flush();
		StartCoroutine(LoadingLevel());
	}
	
	/// <summary>
	/// Fades out and, 0.3 s later, loads the scene at build index 1. The loadingLevel check turns
	/// every later call into a no-op.
	/// </summary>
	IEnumerator LoadingLevel(){
		
		if(!loadingLevel){
			loadingLevel = true;
					// fadeOut3 is delivered by name through SendMessage to the components on
					// fadeObj.
					fadeObj.SendMessage("fadeOut3");
			yield return new WaitForSeconds (0.3f);
				Application.LoadLevel(1);
		}
		
	}
	
	/// <summary>
	/// Loads the two trait materials (trait/trait plus the index), then recomputes the class. Every
	/// trait change goes through here.
	/// </summary>
	void RefreshPrimaryTraits(){
		traitObj0.GetComponent<Renderer>().material = Resources.Load<Material>("trait/trait"+curTrait0);
		traitObj1.GetComponent<Renderer>().material = Resources.Load<Material>("trait/trait"+curTrait1);
		RefreshClass();
	}
	
	/// <summary>
	/// Maps the unordered pair of distinct traits 0..5 to one of the 15 classes 0..14, in the order
	/// 0-1, 0-2, 0-3, 0-4, 0-5, 1-2 ... 4-5. Traits 2 and 4, in either order, give class 10. Equal
	/// traits match no pair and keep the preset 0.
	/// </summary>
	void RefreshClass(){
		txtClass[0].gameObject.GetComponent<Animation>().Play();
		
		curClass = 0;
		if((curTrait0 == 0&&curTrait1==1)||(curTrait0 ==1&&curTrait1==0))
			curClass = 0;
		else if((curTrait0 == 0&&curTrait1==2)||(curTrait0 ==2&&curTrait1==0))
			curClass = 1;
		else if((curTrait0 == 0&&curTrait1==3)||(curTrait0 ==3&&curTrait1==0))
			curClass = 2;
		else if((curTrait0 == 0&&curTrait1==4)||(curTrait0 ==4&&curTrait1==0))
			curClass = 3;
		else if((curTrait0 == 0&&curTrait1==5)||(curTrait0 ==5&&curTrait1==0))
			curClass = 4;
		else if((curTrait0 == 1&&curTrait1==2)||(curTrait0 ==2&&curTrait1==1))
			curClass = 5;
		else if((curTrait0 == 1&&curTrait1==3)||(curTrait0 ==3&&curTrait1==1))
			curClass = 6;
		else if((curTrait0 == 1&&curTrait1==4)||(curTrait0 ==4&&curTrait1==1))
			curClass = 7;
		else if((curTrait0 == 1&&curTrait1==5)||(curTrait0 ==5&&curTrait1==1))
			curClass = 8;
		else if((curTrait0 == 2&&curTrait1==3)||(curTrait0 ==3&&curTrait1==2))
			curClass = 9;
		else if((curTrait0 == 2&&curTrait1==4)||(curTrait0 ==4&&curTrait1==2))
			curClass = 10;
		else if((curTrait0 == 2&&curTrait1==5)||(curTrait0 ==5&&curTrait1==2))
			curClass = 11;
		else if((curTrait0 == 3&&curTrait1==4)||(curTrait0 ==4&&curTrait1==3))
			curClass = 12;
		else if((curTrait0 == 3&&curTrait1==5)||(curTrait0 ==5&&curTrait1==3))
			curClass = 13;
		else if((curTrait0 == 4&&curTrait1==5)||(curTrait0 ==5&&curTrait1==4))
			curClass = 14;

		
		txtClass[0].text = GetClassName(curClass);
		txtClass[1].text = txtClass[0].text;
		txtClassD[0].text = GetClassDesc(curClass);
		txtClassD[1].text = txtClassD[0].text;
	}
	
	/// <summary>
	/// Steps trait 0 forward through 0..5 with wraparound, skipping the value held by trait 1. The
	/// tests repeat because a skip can itself need a wrap. With trait 1 at 0, trait 0 at 5 becomes
	/// 6, wraps to 0, collides and ends at 1. With trait 1 at 5, trait 0 at 4 becomes 5, collides,
	/// becomes 6 and wraps to 0.
	/// </summary>
	void NextTrait0(){
		traitObj0.GetComponent<Animation>().Play();
		curTrait0++;
		if(curTrait0 >5){
			curTrait0 =0;
		}
		if(curTrait0 == curTrait1){
			curTrait0++;
		}
		if(curTrait0 >5){
			curTrait0 =0;
		}
		if(curTrait0 == curTrait1){
			curTrait0++;
		}
		RefreshPrimaryTraits();
	}
	
	/// <summary>
	/// Mirror of NextTrait0 for trait 1, skipping trait 0's value. With trait 0 at 2, trait 1 at 1
	/// becomes 2, collides and ends at 3.
	/// </summary>
	void NextTrait1(){
		traitObj1.GetComponent<Animation>().Play();
		curTrait1++;
		if(curTrait1 >5){
			curTrait1 =0;
		}
		if(curTrait1==curTrait0){
			curTrait1++;
		}
		if(curTrait1 >5){
			curTrait1 =0;
		}
		if(curTrait0==curTrait1){
			curTrait1++;
		}
		RefreshPrimaryTraits();
	}
	
	/// <summary>
	/// Steps trait 0 backward, with 0 wrapping to 5, skipping trait 1's value. With trait 1 at 0,
	/// trait 0 at 1 goes to 0, collides, becomes -1 and wraps to 5.
	/// </summary>
	void PrevTrait0(){
		traitObj0.GetComponent<Animation>().Play();
		curTrait0--;
		if(curTrait0 < 0){
			curTrait0 = 5;
		}
		if(curTrait0 == curTrait1){
			curTrait0--;
		}
		if(curTrait0 < 0){
			curTrait0 = 5;
		}
		if(curTrait0 == curTrait1){
			curTrait0--;
		}
		RefreshPrimaryTraits();
	}
	
	/// <summary>
	/// Backward mirror for trait 1. With trait 0 at 5, trait 1 at 0 wraps to 5, collides and ends
	/// at 4.
	/// </summary>
	void PrevTrait1(){
		traitObj1.GetComponent<Animation>().Play();
		curTrait1--;
		if(curTrait1 < 0){
			curTrait1 = 5;
		}
		if(curTrait1==curTrait0){
			curTrait1--;
		}
		if(curTrait1 < 0){
			curTrait1 = 5;
		}
		if(curTrait0 == curTrait1){
			curTrait1--;
		}
		RefreshPrimaryTraits();
	}
	
	/// <summary>
	/// Cycles forward through the current race's variants, whose count comes from unlockedRace.
	/// With a stored 3, curVariant runs 0, 1, 2 and back to 0; with 1 it stays at 0.
	/// </summary>
	void SelectVariant(){
		if(curVariant < unlockedRace[curRace]-1){
			curVariant++;
		}
		else{
			curVariant = 0;
		}

		txtVariant[0].text = "Variant: "+(curVariant+1);
		txtVariant[1].text = txtVariant[0].text;
		playerHead.GetComponent<Renderer>().material = Resources.Load<Material>("r/r"+curRace+"v"+curVariant);
	}
	
	/// <summary>
	/// Right-click counterpart that steps backward, wrapping from 0 to the count minus 1, which is
	/// 2 when three variants are unlocked.
	/// </summary>
	void SelectVariant2(){
		if(curVariant > 0){
			curVariant--;
		}
		else{
			curVariant = unlockedRace[curRace]-1;
		}
		
		txtVariant[0].text = "Variant: "+(curVariant+1);
		txtVariant[1].text = txtVariant[0].text;
		playerHead.GetComponent<Renderer>().material = Resources.Load<Material>("r/r"+curRace+"v"+curVariant);
	}
	
	
	
	/// <summary>
	/// Item ids of 2000 and up are cleared from every used slot's 42 entries and from the 360
	/// storage entries. The game then quits, so the reset takes effect on the next launch.
	/// </summary>
	IEnumerator WipeShip(){
		// The ship and wall keys are reset before the item entries are cleared.
		PlayerPrefs.SetInt("ship", 0);
		
		PlayerPrefs.SetInt("wall", 0);

		int i;
		for(int c = 0; c < 6; c++){
			// A slot is scanned only when its lifetime key is above zero. Keys join the slot, the
			// entry and id, so slot 1 entry 12 is 112id; this is unambiguous because slots are
			// single digits.
			if(PlayerPrefs.GetInt(c+"lifetime") > 0){
				for(i=0;i<42;i++){
					
					if(PlayerPrefs.GetInt(c+""+i+"id")>=2000){
						PlayerPrefs.SetInt(c+""+i+"id",0);
					}
					
				}
			}
		}
		// Shared storage entries are keyed as storage plus the index plus id, for example
		// storage17id.
		for(i=0;i<360;i++){
			if(PlayerPrefs.GetInt("storage"+i+"id")>=2000){
				PlayerPrefs.SetInt("storage"+i+"id",0);
			}
		}

		
		// After one frame, storage is flushed before Application.Quit runs, so the cleared values
		// are saved first.
		yield return null;
		PlayerPrefs.Flush();
		Application.Quit();
	}
	
	/// <summary>
	/// Each click on Reset Ship counts up and shows the warning, with labels reading Reset Ship
	/// 1..., 2..., 3.... The third click starts WipeShip and resets the count.
	/// </summary>
	void ShipCounter(){
		shipCounter++;
		warning1.SetActive(true);
		txtResetShip[0].text = "Reset Ship "+shipCounter+"...";
		txtResetShip[1].text = "Reset Ship "+shipCounter+"...";
		if(shipCounter >= 3){
			StartCoroutine(WipeShip());
			shipCounter = 0;
		}
	}
	
	/// <summary>
	/// Uses the same three-click pattern for Delete All Data. On the third click every key is
	/// deleted and musicInit is set to 0, so the next launch stores default audio levels again;
	/// storage is then flushed and the game quits.
	/// </summary>
	void DeleteDataCounter(){
		deleteCounter++;
		warning0.SetActive(true);
		txtDeleteData[0].text = "Delete All Data "+deleteCounter+"...";
		txtDeleteData[1].text = "Delete All Data "+deleteCounter+"...";
		if(deleteCounter >= 3){
			
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("musicInit",0);
			PlayerPrefs.Flush();
			PlayerPrefs.SetInt("musicInit",0);
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Blinks the name-entry indicator, 0.1 s on and 0.1 s off, while enteringName is true, and
	/// leaves it hidden once entry ends. Update starts this coroutine when the name field is
	/// clicked and ends entry on Enter or any other click.
	/// </summary>
	IEnumerator EnteringName(){
		while(enteringName){
			enterNameObj.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			enterNameObj.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
		enterNameObj.gameObject.SetActive(false);
		yield return null;
		
	}
	
	/// <summary>
	/// Applies a click on grid cell a to the active table. A locked entry (value 0) only plays the
	/// click sound. An unlocked one becomes the current choice and receives the chosen marker. A
	/// new race also resets curVariant to 0, since races can have different variant counts. The
	/// preview is redrawn either way.
	/// </summary>
	void ChooseStuff(int a){
		// Clip volume is soundLevel / 10, so levels 0..10 map from silent to full volume.
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"),soundLevel/10f);
		if(stuffSelecting == 0){
			if(unlockedRace[a]>0){
				curRace = a;
				stuffChosen.transform.position = new Vector3(box[a].transform.position.x,box[a].transform.position.y,-3f);
				curVariant = 0;
			}
		}
		else if(stuffSelecting == 1){
			if(unlockedAugment[a]>0){
				curAugment = a;
				stuffChosen.transform.position = new Vector3(box[a].transform.position.x,box[a].transform.position.y,-3f);
			}
		}
		else{
			if(unlockedUniform[a]>0){
				curUniform = a;
				stuffChosen.transform.position = new Vector3(box[a].transform.position.x,box[a].transform.position.y,-3f);
			}
		}
		RefreshPlayer();
	}
	
	/// <summary>
	/// Runs the menu's input each frame in four steps: a debug randomizer; typed name input; a
	/// hover raycast that updates tooltips and the picker panel; then Cancel, left-click and
	/// right-click handling routed by the hit object's layer and name.
	/// </summary>
	void Update () {

		// With GameScript.debugMode on, Z randomizes the preview, ignoring the unlock tables. Race
		// and uniform are drawn from 0..23 and variant from 0..2. One time in three the augment is
		// drawn from 0..23; otherwise it is 0.
		if(Input.GetKeyDown(KeyCode.Z) && GameScript.debugMode){
			if(Random.Range(0,3)==0){
				curAugment = Random.Range(0,24);
			}
			else{
				curAugment = 0;
			}
			curUniform = Random.Range(0,24);
			curRace = Random.Range(0,24);
			curVariant = Random.Range(0,3);
			RefreshPlayer();
		}
		if(enteringName){
			// Input.inputString holds the characters typed this frame. Backspace removes the last
			// character and Enter or Return ends entry. Other characters are appended only while
			// the name is shorter than 13 characters, so names top out at 13.
			foreach (char c in Input.inputString){
				if (c == "\b"[0]){

					if (txtName[0].text.Length != 0){
						txtName[0].text = txtName[0].text.Substring(0, txtName[0].text.Length - 1);
					}
				}

				else{
					if (c == "\n"[0] || c == "\r"[0]){	
						enteringName = false;
						curName = txtName[0].text;
					}

					else{
						if(txtName[0].text.Length < 13)
						txtName[0].text += c;
					}
				}
				// After every character, both name texts and curName are updated, so the latest
				// text is kept even when entry ends with a click instead of Enter.
				txtName[1].text = txtName[0].text;
				curName = txtName[0].text;
			}
		}
		
		// Hover ray from the mouse, limited to 10 units. Layer 22 objects are item cells whose
		// GameObject name is their index, parsed with int.Parse; a non-numeric name on that layer
		// would throw.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit,10)){
			if(hit.transform.gameObject.layer == 22){
				colliderTriggered = false;
				if (hit.transform.gameObject.name!=targetN)
				{
					GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/hover"),soundLevel/10f);
					RefreshStuffSelect(int.Parse(hit.transform.gameObject.name));
					stuffHover.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y,-3f);
					targetN = hit.transform.gameObject.name;
				}

			}
			else if(hit.transform.gameObject.layer == 16){
				// On layer 16, objects tagged stat pass their parsed name to HoverStat as the stat
				// id; any other object there hides the tooltip.
				if(hit.transform.gameObject.tag == "stat")
					HoverStat(int.Parse(hit.transform.gameObject.name));
				else
					hoverItem.SetActive(false);
				
				
			}
			else if(hit.transform.gameObject.name == "bTrait0"){
				// Trait buttons reuse the stat tooltip, with the trait index shifted by 1.
				HoverStat(curTrait0+1);
			}
			else if(hit.transform.gameObject.name == "bTrait1"){
				HoverStat(curTrait1+1);
			}
			else{
				// Any other hit clears the hover state and hides the hover marker at z -100. Once
				// per exit, guarded by colliderTriggered, it also resets the info panel to the
				// current choice of the active table.
				targetN = string.Empty;
				stuffHover.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y,-100f);
				hoverItem.SetActive(false);
				if(stuffSelecting == 0&&colliderTriggered==false){
					colliderTriggered = true;
					RefreshStuffSelect(curRace);
				}
				else if(stuffSelecting == 1&&colliderTriggered==false){
					colliderTriggered = true;
					RefreshStuffSelect(curAugment);
				}
				else if(stuffSelecting == 2&&colliderTriggered==false){
					colliderTriggered = true;
					RefreshStuffSelect(curUniform);
				}
			}
		}
		else{
			// With no hit at all, only the race picker's panel is reset, to the current race.
			hoverItem.SetActive(false);
			if(stuffSelecting == 0&&colliderTriggered==false){
				colliderTriggered = true;
				RefreshStuffSelect(curRace);
			}
		}
		
		
		// Cancel works on every screen except the main menu. It closes the item picker if it is
		// open; otherwise it returns to the main menu.
		if(Input.GetButtonDown("Cancel")&&!menuMain.activeSelf){
			if(menuStuffSelect.activeSelf){
				StartCoroutine(Back2());
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/back"),soundLevel/10f);
			}
			else{
				StartCoroutine(Back());
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/back"),soundLevel/10f);
			}
		}

			// Left click casts a fresh ray. Item cells go to ChooseStuff; any other object goes
			// through the name-field check and then a switch on the object's name.
			if (Input.GetMouseButtonDown(0)){
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit,10)){
					
					if(hit.transform.gameObject.layer == 22){
						ChooseStuff(int.Parse(hit.transform.gameObject.name));
					}
					else{
					
						// Clicking the name field starts entry with an empty name; clicking
						// anything else ends entry.
						if(hit.transform.gameObject.name == "enterName"&&!enteringName){
							enteringName = true;
							txtName[0].text = string.Empty;
							txtName[1].text = txtName[0].text;
							StartCoroutine(EnteringName());
						}
						else{
							enteringName=false;
						}
						switch(hit.transform.gameObject.name){
							
						// Deletes every key and quits immediately, without the three-click
						// confirmation that bDelData2 uses.
						case "bKILL":
							PlayerPrefs.DeleteAll();
							Application.Quit();
							break;
						case "bPlay":

							StartCoroutine(CharSelect());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);

							break;
						case "bData":
							StartCoroutine(Data());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bOptions":
							StartCoroutine(Options());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bDelData2":

							DeleteDataCounter();

							break;
						case "bResetShip":

							ShipCounter();

							break;
						case "Quit":
							StartCoroutine(Quit());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bBack":
							StartCoroutine(Back());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/back"),soundLevel/10f);
							break;
						case "bBack2":
							StartCoroutine(Back2());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/back"),soundLevel/10f);
							break;
						case "bVariant":

							SelectVariant();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						
							break;
						case "bRace":
							print ("hitrace");
							StartCoroutine(SelectRace());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							stuffSelected = 0;
							break;
						case "bAugment":
							StartCoroutine(SelectAugment());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bUniform":
							StartCoroutine(SelectUniform());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						// Create marks the character as new with starting gear 0, then saves it
						// through LoadGame.
						case "bCreate":
							newchar = true;
							GameScript.startingGear = 0;
							LoadGame();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bs0":
							SelectCharacter(0);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bs1":
							SelectCharacter(1);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bs2":
							SelectCharacter(2);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bs3":
							SelectCharacter(3);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bs4":
							SelectCharacter(4);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bs5":
							SelectCharacter(5);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						// Allegiance is incremented and any value above 0 is reset to 0, so this
						// click keeps allegiance 0 and only replays the burst, sound and flag
						// animation.
						case "bFlag":
							ClickBurst();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/phe"),soundLevel/10f);
							allegianceFlag.GetComponent<Animation>().Play();
							curAllegiance++;
							if(curAllegiance>0){
								curAllegiance=0;
							}
							RefreshAllegiance();
							break;
						case "bProf":
							ClickBurst();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/phe"),soundLevel/10f);
							professionFlag.GetComponent<Animation>().Play();
							// Profession toggles between 0 and 1.
							curProfession++;
							if(curProfession>1){
								curProfession=0;
							}
							RefreshProfession();
							break;
						case "bTrait0":
							NextTrait0();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bTrait1":
							NextTrait1();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						// Delete buttons only open the confirmation panel; delYes then erases
						// deletingChar, and delNo closes the panel.
						case "del0":
							DeleteCharacter(0);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "del1":
							DeleteCharacter(1);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "del2":
							DeleteCharacter(2);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "del3":
							DeleteCharacter(3);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "del4":
							DeleteCharacter(4);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "del5":
							DeleteCharacter(5);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "delYes":
							EraseCharacter(deletingChar);
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "delNo":
							menuDeleteChar.SetActive(false);
							deletingChar = 0;
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						case "bQuit":
							Application.Quit();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							break;
						// The three social buttons open external pages in the browser. The
						// right-click handler has no cases for them.
						case "bTwitter":
							Application.OpenURL("https://social.example/profile");
							break;
						case "bFacebook":
							Application.OpenURL("https://community.example/page");
							break;
						case "bReddit":
							Application.OpenURL("https://forum.example/board");
							break;
						// The music and sound buttons call ChangeMusic or ChangeSound with 1 to
						// raise the level and 0 to lower it.
						case "bHigherM":
							ChangeMusic(1);
							break;
						case "bLowerM":
							ChangeMusic(0);
							break;
						case "bHigherS":
							ChangeSound(1);
							break;
						case "bLowerS":
							ChangeSound(0);
							break;
						case "bFullscreen":
							Fullscreen();
							break;
						
						}
				}
				}
				else{
					// A left click that hits nothing also ends name entry.
					enteringName = false;
				}
			}
		

		


		
		// Right click mirrors the left-click handler, except that the variant, trait, allegiance
		// and profession buttons step backward.
		if(Input.GetMouseButtonDown(1)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit,10)){
				
				if(hit.transform.gameObject.layer == 22){
					ChooseStuff(int.Parse(hit.transform.gameObject.name));
					}
				else{
				
				if(hit.transform.gameObject.name == "enterName"&&!enteringName){
						enteringName = true;
						txtName[0].text = string.Empty;
						txtName[1].text = txtName[0].text;
						StartCoroutine(EnteringName());
					}
					else{
						enteringName=false;
					}
				switch(hit.transform.gameObject.name){
					
					case "bKILL":
						PlayerPrefs.DeleteAll();
						Application.Quit();
						break;
					case "bPlay":

						StartCoroutine(CharSelect());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bData":
						StartCoroutine(Data());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bOptions":
						StartCoroutine(Options());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bDelData2":

						DeleteDataCounter();

						break;
						case "bResetShip":

						ShipCounter();

						break;
						case "Quit":
						StartCoroutine(Quit());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bBack":
						StartCoroutine(Back());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/back"),soundLevel/10f);
						break;
						case "bBack2":
						StartCoroutine(Back2());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/back"),soundLevel/10f);
						break;
						case "bVariant":
						SelectVariant2();
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						
						break;
						case "bRace":
						StartCoroutine(SelectRace());
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
							stuffSelected = 0;
						break;
						case "bAugment":
						StartCoroutine(SelectAugment());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bUniform":
						StartCoroutine(SelectUniform());
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bCreate":
							newchar = true;
							GameScript.startingGear = 0;
						LoadGame();
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bs0":
						SelectCharacter(0);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bs1":
						SelectCharacter(1);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bs2":
						SelectCharacter(2);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bs3":
						SelectCharacter(3);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bs4":
						SelectCharacter(4);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bs5":
						SelectCharacter(5);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bFlag":
						ClickBurst();
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/phe"),soundLevel/10f);
						allegianceFlag.GetComponent<Animation>().Play();
						// Allegiance is decremented and floored at 0.
						curAllegiance--;
						if(curAllegiance<0){
						curAllegiance=0;
					}
						RefreshAllegiance();
						break;
						case "bProf":
						ClickBurst();
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/phe"),soundLevel/10f);
						professionFlag.GetComponent<Animation>().Play();
						// Profession wraps from 0 back to 1, so it toggles just as it does on left
						// click.
						curProfession--;
						if(curProfession<0){
						curProfession=1;
					}
						RefreshProfession();
						break;
						case "bTrait0":
							PrevTrait0();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bTrait1":
							PrevTrait1();
							GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "del0":
						DeleteCharacter(0);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "del1":
						DeleteCharacter(1);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "del2":
						DeleteCharacter(2);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "del3":
						DeleteCharacter(3);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "del4":
						DeleteCharacter(4);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "del5":
						DeleteCharacter(5);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "delYes":
						EraseCharacter(deletingChar);
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "delNo":
						menuDeleteChar.SetActive(false);
						deletingChar = 0;
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;
						case "bQuit":
						Application.Quit();
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"),soundLevel/10f);
						break;

						case "bHigherM":
						ChangeMusic(1);
						break;
						case "bLowerM":
						ChangeMusic(0);
						break;
						case "bHigherS":
						ChangeSound(1);
						break;
						case "bLowerS":
						ChangeSound(0);
						break;
						case "bFullscreen":
						Fullscreen();
						break;
						
				}
				}
				}
				else{
					enteringName = false;
				}
		}
	}
	
	/// <summary>
	/// Toggles fullscreen based on the stored flag rather than Screen.fullScreen. Turning it on
	/// sets the current resolution in fullscreen; turning it off only clears Screen.fullScreen. The
	/// new flag is stored for the next toggle.
	/// </summary>
	void Fullscreen()
	{
		fullscreen = PlayerPrefs.GetInt("fullscreen");
		if (fullscreen == 0)
		{
			fullscreen = 1;
			Screen.SetResolution (Screen.currentResolution.width,Screen.currentResolution.height, true);
			txtfullscreen[0].text = "Fullscreen: ON";
			txtfullscreen[1].text = txtfullscreen[0].text;
		}
		else
		{
			txtfullscreen[0].text = "Fullscreen: OFF";
			txtfullscreen[1].text = txtfullscreen[0].text;
			fullscreen = 0;
			Screen.fullScreen = false;
		}
		PlayerPrefs.SetInt("fullscreen",fullscreen);
	}
	
	/// <summary>
	/// Spawns the clickBurst2 effect at the mouse's world position, with z forced to -2 after
	/// ScreenToWorldPoint.
	/// </summary>
	void ClickBurst(){
		Vector3 clickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		clickPos = new Vector3(clickPos.x,clickPos.y,-2f);
		Instantiate((GameObject)Resources.Load("clickBurst2"),clickPos,Quaternion.identity);
	}
	
	/// <summary>
	/// Steps the music level by one with wraparound over 0..10: lowering from 0 jumps to 10, and
	/// raising from 10 jumps to 0. The new level is stored and the labels refreshed.
	/// </summary>
	void ChangeMusic(int a){
		if (a == 0)
		{
			if(musicLevel>0){
				musicLevel--;
			}
			else
				musicLevel=10;
		}
		else
		{
			if(musicLevel<10){
				musicLevel++;
			}
			else
				musicLevel=0;
		}
		PlayerPrefs.SetInt("musicLevel",(int)musicLevel);
		
		RefreshAudio();
	}
	
	/// <summary>
	/// Applies the same wraparound to the sound level, which sets every click's volume as
	/// soundLevel / 10.
	/// </summary>
	void ChangeSound(int a){
		if (a == 0)
		{
			if(soundLevel>0){
				soundLevel--;
			}
			else
				soundLevel=10;
		}
		else
		{
			if(soundLevel<10){
				soundLevel++;
			}
			else
				soundLevel=0;
		}
		PlayerPrefs.SetInt("musicLevel",(int)musicLevel);
		PlayerPrefs.SetInt("soundLevel",(int)soundLevel);
		RefreshAudio();
	}
	
	/// <summary>
	/// Writes both levels to their labels. They only ever hold whole numbers, so level 7 shows as
	/// 7.
	/// </summary>
	void RefreshAudio(){
		txtMusic[0].text = string.Empty+musicLevel;
		txtMusic[1].text = txtMusic[0].text;
		txtSound[0].text = string.Empty+soundLevel;
		txtSound[1].text = txtSound[0].text;
	}

	/// <summary>
	/// Clears the slot's progress flags, name, exp and the 38 cc entries, plus all eight fields of
	/// each of the 45 item entries. It then flushes and rebuilds the slot list.
	/// </summary>
	void EraseCharacter(int a){
		PlayerPrefs.SetInt(a+"nodmg",0);
		PlayerPrefs.SetInt(a+"urugorak",0);
		PlayerPrefs.SetInt(a+"mechcity",0);
		PlayerPrefs.SetInt(a+"tyrannog",0);
		PlayerPrefs.SetInt(a+"plague",0);
		PlayerPrefs.SetInt(a+"molochP",0);
		PlayerPrefs.SetInt(a+"caiusP",0);
		PlayerPrefs.SetInt(a+"aq",0);
		PlayerPrefs.SetString(a+"name", string.Empty);
		PlayerPrefs.SetInt(a+"exp",0);
		PlayerPrefs.SetInt(a+"isChar",0);
		PlayerPrefs.SetInt(a+"starting",0);
		PlayerPrefs.SetInt(a+"hp",0);
		for(int i = 0; i < 38; i++){
			PlayerPrefs.SetInt(a+"cc"+i,0);
		}
		for(int i = 0; i < 45; i++){
			PlayerPrefs.SetInt(a+""+i+"id",0);
			PlayerPrefs.SetInt(a+""+i+"q",0);
			PlayerPrefs.SetInt(a+""+i+"exp",0);
			PlayerPrefs.SetInt(a+""+i+"tier",0);
			PlayerPrefs.SetInt(a+""+i+"corrupted",0);
			PlayerPrefs.SetInt(a+""+i+"a0",0);
			PlayerPrefs.SetInt(a+""+i+"a1",0);
			PlayerPrefs.SetInt(a+""+i+"a2",0);
		}
		
		
		
		print("Menu Flush");
		PlayerPrefs.Flush();
		// Rebuilding through CharSelect also hides the confirmation panel and shows the erased
		// slot as EMPTY.
		StartCoroutine(CharSelect());
	}
	
	/// <summary>
	/// Only opens the confirmation panel and remembers the slot; nothing is erased until delYes.
	/// </summary>
	void DeleteCharacter(int a){
		menuDeleteChar.SetActive(true);
		deletingChar = a;
	}
	

	/// <summary>
	/// Race names for indices 0..23. Indices 24..48 return empty, and any other index, such as the
	/// 99 used for locked entries, hits the default.
	/// </summary>
	string GetRaceName(int a){
		string name = string.Empty;
		switch(a){
		case 0:
			name = "Wanderer";
			break;
		case 1:
			name = "Royalite";
			break;
		case 2:
			name = "Centurion";
			break;
		case 3:
			name = "Illuminate";
			break;
		case 4:
			name = "Shlaami";
			break;
		case 5:
			name = "Fishfolk";
			break;
		case 6:
			name = "Gekko";
			break;
		case 7:
			name = "Nomad";
			break;
		case 8:
			name = "Deathrazor";
			break;
		case 9:
			name = "Hiveling";
			break;
		case 10:
			name = "Ancient";
			break;
		case 11:
			name = "Lightsworn";
			break;
		case 12:
			name = "Drifter";
			break;
		case 13:
			name = "Goblin";
			break;
		case 14:
			name = "Swampfolk";
			break;
		case 15:
			name = "Tiki";
			break;
		case 16:
			name = "Titan";
			break;
		case 17:
			name = "Trogon";
			break;
		case 18:
			name = "Scaled";
			break;
		case 19:
			name = "Florbgon";
			break;
		case 20:
			name = "Oompa";
			break;
		case 21:
			name = "Wizened";
			break;
		case 22:
			name = "Necro";
			break;
		case 23:
			name = "Golem";
			break;
		case 24:
			name = string.Empty;
			break;
		case 25:
			name = string.Empty;
			break;
		case 26:
			name = string.Empty;
			break;
		case 27:
			name = string.Empty;
			break;
		case 28:
			name = string.Empty;
			break;
		case 29:
			name = string.Empty;
			break;
		case 30:
			name = string.Empty;
			break;
		case 31:
			name = string.Empty;
			break;
		case 32:
			name = string.Empty;
			break;
		case 33:
			name = string.Empty;
			break;
		case 34:
			name = string.Empty;
			break;
		case 35:
			name = string.Empty;
			break;
		case 36:
			name = string.Empty;
			break;
		case 37:
			name = string.Empty;
			break;
		case 38:
			name = string.Empty;
			break;
		case 39:
			name = string.Empty;
			break;
		case 40:
			name = string.Empty;
			break;
		case 41:
			name = string.Empty;
			break;
		case 42:
			name = string.Empty;
			break;
		case 43:
			name = string.Empty;
			break;
		case 44:
			name = string.Empty;
			break;
		case 45:
			name = string.Empty;
			break;
		case 46:
			name = string.Empty;
			break;
		case 47:
			name = string.Empty;
			break;
		case 48:
			name = string.Empty;
			break;

		default:
			name = "???";
			break;
			
		}
		return name;
		
	}

	/// <summary>
	/// Augment names for 0..23; entries 24..48 are empty. With no default, an index outside 0..48,
	/// including 99, returns the initial empty value.
	/// </summary>
	string GetAugmentName(int a){
		string name = string.Empty;
		switch(a){
		case 0:
			name = "Nothing";
			break;
		case 1:
			name = "Crusader Hat";
			break;
		case 2:
			name = "Rogue Bandana";
			break;
		case 3:
			name = "Berserker Scarf";
			break;
		case 4:
			name = "Mage Hat";
			break;
		case 5:
			name = "Crown";
			break;
		case 6:
			name = "Shmoo Hat";
			break;
		case 7:
			name = "Glibglob Hat";
			break;
		case 8:
			name = "Beats by Boizu";
			break;
		case 9:
			name = "Eyepod Hat";
			break;
		case 10:
			name = "Slime Hat";
			break;
		case 11:
			name = "Mech City Beanie";
			break;
		case 12:
			name = "Lucky Pumpkin";
			break;
		case 13:
			name = "Eye Gadget";
			break;
		case 14:
			name = "Baby Sliver";
			break;
		case 15:
			name = "Oculus Goggles";
			break;
		case 16:
			name = "Chamcham Hat";
			break;
		case 17:
			name = "Demon Horns";
			break;
		case 18:
			name = "Forsaker Mask";
			break;
		case 19:
			name = "Shroom Hat";
			break;
		case 20:
			name = "Halo";
			break;
		case 21:
			name = "Creator Mask";
			break;
		case 22:
			name = "Rebellion Headpiece";
			break;
		case 23:
			name = "Gas Mask";
			break;
		case 24:
			name = string.Empty;
			break;
		case 25:
			name = string.Empty;
			break;
		case 26:
			name = string.Empty;
			break;
		case 27:
			name = string.Empty;
			break;
		case 28:
			name = string.Empty;
			break;
		case 29:
			name = string.Empty;
			break;
		case 30:
			name = string.Empty;
			break;
		case 31:
			name = string.Empty;
			break;
		case 32:
			name = string.Empty;
			break;
		case 33:
			name = string.Empty;
			break;
		case 34:
			name = string.Empty;
			break;
		case 35:
			name = string.Empty;
			break;
		case 36:
			name = string.Empty;
			break;
		case 37:
			name = string.Empty;
			break;
		case 38:
			name = string.Empty;
			break;
		case 39:
			name = string.Empty;
			break;
		case 40:
			name = string.Empty;
			break;
		case 41:
			name = string.Empty;
			break;
		case 42:
			name = string.Empty;
			break;
		case 43:
			name = string.Empty;
			break;
		case 44:
			name = string.Empty;
			break;
		case 45:
			name = string.Empty;
			break;
		case 46:
			name = string.Empty;
			break;
		case 47:
			name = string.Empty;
			break;
		case 48:
			name = string.Empty;
			break;
		}
		return name;
		
	}
	
	/// <summary>
	/// Uniform names for 0..23, with the same empty entries and missing default as the augment
	/// names.
	/// </summary>
	string GetUniformName(int a){
		string name = string.Empty;
		switch(a){
		case 0:
			name = "Fleet Cadet";
			break;
		case 1:
			name = "Hero";
			break;
		case 2:
			name = "Scholar";
			break;
		case 3:
			name = "Explorer";
			break;
		case 4:
			name = "Pyromancer";
			break;
		case 5:
			name = "Fairy";
			break;
		case 6:
			name = "Seer";
			break;
		case 7:
			name = "Soldier";
			break;
		case 8:
			name = "Blacksmith";
			break;
		case 9:
			name = "President";
			break;
		case 10:
			name = "Gadget Worker";
			break;
		case 11:
			name = "Minister";
			break;
		case 12:
			name = "Antihero";
			break;
		case 13:
			name = "Dirtmage";
			break;
		case 14:
			name = "Beehive";
			break;
		case 15:
			name = "Monster Trainer";
			break;
		case 16:
			name = "Scientist";
			break;
		case 17:
			name = "Crusader";
			break;
		case 18:
			name = "Echo";
			break;
		case 19:
			name = "Metalgear";
			break;
		case 20:
			name = "Pheonix";
			break;
		case 21:
			name = "Cobalt Mage";
			break;
		case 22:
			name = "Peasant";
			break;
		case 23:
			name = "Overworld";
			break;
		case 24:
			name = string.Empty;
			break;
		case 25:
			name = string.Empty;
			break;
		case 26:
			name = string.Empty;
			break;
		case 27:
			name = string.Empty;
			break;
		case 28:
			name = string.Empty;
			break;
		case 29:
			name = string.Empty;
			break;
		case 30:
			name = string.Empty;
			break;
		case 31:
			name = string.Empty;
			break;
		case 32:
			name = string.Empty;
			break;
		case 33:
			name = string.Empty;
			break;
		case 34:
			name = string.Empty;
			break;
		case 35:
			name = string.Empty;
			break;
		case 36:
			name = string.Empty;
			break;
		case 37:
			name = string.Empty;
			break;
		case 38:
			name = string.Empty;
			break;
		case 39:
			name = string.Empty;
			break;
		case 40:
			name = string.Empty;
			break;
		case 41:
			name = string.Empty;
			break;
		case 42:
			name = string.Empty;
			break;
		case 43:
			name = string.Empty;
			break;
		case 44:
			name = string.Empty;
			break;
		case 45:
			name = string.Empty;
			break;
		case 46:
			name = string.Empty;
			break;
		case 47:
			name = string.Empty;
			break;
		case 48:
			name = string.Empty;
			break;
		}
		return name;
		
	}
	
	/// <summary>
	/// Only index 0 has nonzero values. Indices 1..48 return fresh zero arrays, and an index
	/// outside 0..48 returns the zero array allocated at the top.
	/// </summary>
	int[] GetStartingStats(int a){
		int[] stat = new int[6];
		switch(a){
		case 0:
			stat = new int[]{5,3,3,2,3,2};
			break;
		case 1:
			stat = new int[6];
			break;
		case 2:
			stat = new int[6];
			break;
		case 3:
			stat = new int[6];
			break;
		case 4:
			stat = new int[6];
			break;
		case 5:
			stat = new int[6];
			break;
		case 6:
			stat = new int[6];
			break;
		case 7:
			stat = new int[6];
			break;
		case 8:
			stat = new int[6];
			break;
		case 9:
			stat = new int[6];
			break;
		case 10:
			stat = new int[6];
			break;
		case 11:
			stat = new int[6];
			break;
		case 12:
			stat = new int[6];
			break;
		case 13:
			stat = new int[6];
			break;
		case 14:
			stat = new int[6];
			break;
		case 15:
			stat = new int[6];
			break;
		case 16:
			stat = new int[6];
			break;
		case 17:
			stat = new int[6];
			break;
		case 18:
			stat = new int[6];
			break;
		case 19:
			stat = new int[6];
			break;
		case 20:
			stat = new int[6];
			break;
		case 21:
			stat = new int[6];
			break;
		case 22:
			stat = new int[6];
			break;
		case 23:
			stat = new int[6];
			break;
		case 24:
			stat = new int[6];
			break;
		case 25:
			stat = new int[6];
			break;
		case 26:
			stat = new int[6];
			break;
		case 27:
			stat = new int[6];
			break;
		case 28:
			stat = new int[6];
			break;
		case 29:
			stat = new int[6];
			break;
		case 30:
			stat = new int[6];
			break;
		case 31:
			stat = new int[6];
			break;
		case 32:
			stat = new int[6];
			break;
		case 33:
			stat = new int[6];
			break;
		case 34:
			stat = new int[6];
			break;
		case 35:
			stat = new int[6];
			break;
		case 36:
			stat = new int[6];
			break;
		case 37:
			stat = new int[6];
			break;
		case 38:
			stat = new int[6];
			break;
		case 39:
			stat = new int[6];
			break;
		case 40:
			stat = new int[6];
			break;
		case 41:
			stat = new int[6];
			break;
		case 42:
			stat = new int[6];
			break;
		case 43:
			stat = new int[6];
			break;
		case 44:
			stat = new int[6];
			break;
		case 45:
			stat = new int[6];
			break;
		case 46:
			stat = new int[6];
			break;
		case 47:
			stat = new int[6];
			break;
		case 48:
			stat = new int[6];
			break;
		}
		return stat;
		
	}
	
	/// <summary>
	/// Lore text for races 0..23, broken into lines with \n. Locked entries pass 99 and get the
	/// default text.
	/// </summary>
	string GetRaceDesc(int a){
		string desc = string.Empty;
		switch(a){
		case 0:
			desc = "Wanderers are believed to be direct descendants of the ones who ruled planet\nEarth. Ambitious and selfish, these people have spent countless years building\nand inventing new Droid Combat Technology to maintain a powerful position within\nthe Galaxy.";
			break;
		case 1:
			desc = "Deep within the Astero System lies the Grand Citadel. Many laws that govern the\nGalaxy are formed here, often created by Royalites. This race is highly intelligent\nand seeks to spread fairness and justice.";
			break;
		case 2:
			desc = "Centurions are highly skilled warriors who take pride in their Aether-rich home\nplanet of Gallatria. Many factions across the Galaxy have sought to control the \nCenturion home planet, only to find failure due to the Centurions' combat skills\nand massive flying insectoid mounts.";
			break;
		case 3:
			desc = "The Illuminate reside within the Chaos System, forging new types of life with\ntheir Arcane Thread. Some say that staring into an Illuminate's eyes will grant you\na glimpse into the future. That is if you don't melt into a steamy pile of goo first.";
			break;
		case 4:
			desc = "Want a pack of Slithium Slugs? A gram of Floob? The only way to get your hands on\nillegal galactic drugs is to meet a Shlaami. They are cunning, mischievous, and know\nhow to throw a party.";
			break;
		case 5:
			desc = "Fishfolk are deployed at any aquatic planet to cultivate and gather nutrient filled\nplants. Some of the most potent healing products are crafted from extremely rare\nunderwater materials, which is only possible due to the happy and hard working\nFishfolk.";
			break;
		case 6:
			desc = "Gekkos are often found in high ranking Galactic Squads due to their unmatched\nacrobatic combat style and deadly finesse on the battlefield. It is rumored that\ncoming in contact with Gekko blood will leave your wounds with rotting tissue and\npoisonus fungus.";
			break;
		case 7:
			desc = "Climbing over mountains of junk and waste on the desert planet Bagdaboo, Nomads\nhave mastered the art of exploration in harsh terrain. They scavenge for Droid fuel\nand rare antique metals to sell at the Galactic Market for profit.";
			break;
		case 8:
			desc = "Half machine and half Centurion, Deathrazors are the elite tactical assassins of the\nGallatrian Army. There are few beings who have entered combat with a Deathrazor\nand lived to tell the tale; Most die instantly in a flurry of blades and toxic smoke.";
			break;
		case 9:
			desc = "Hivelings use their agility and teamwork to swarm opponents and attack from\nabove. It's believed that Hivelings communicate with one another from hundreds\nof miles away, making them useful for tracking goods and managing commerce.\nThese people will die of loneliness if they cannot find a colony to be a part of.";
			break;
		case 10:
			desc = "Not much is known of these Aether-sensitive warlocks. What all races do know is\nthat when crossing paths with an Ancient, something catastrophic is coming.\nAncients only emerge from their tombs when they sense a great disturbance in the\nGalaxy.";
			break;
		case 11:
			desc = "Divine. Elegant. Powerful. The fabled Lightsworn are only unleashed upon the\ngalaxy after a hero sacrifices himself for the greater good. These holy beings\ndestroy anything evil standing in their path.\n";
			break;
		case 12:
			desc = "Exiled from the inner planetary council for trying to overthrow the government,\nDrifters can be found scattered across the outer rim planets. Nimble in both mind\nand body, they still seek to overthrow the corrupt Galactic council and enact\ntheir perfect vision of democracy.";
			break;
		case 13:
			desc = "Deep within planet-stone mines you will find Goblins at work. These hard working\nand sometimes troublesome people are employed in fields of intense physcal\nlabor due to their immense strength and strong work ethic. Just don't piss one off.";
			break;
		case 14:
			desc = "Swampfolk are Fishfolk gone mad. It is said that in Fishfolk culture, one must\nconsume a rotting Chaosberry in order to test one's mental fortitude. Those who do\nnot pass the test go insane, experiencing physical mutations and the unexpected\namplification of magical abilities.";
			break;
		case 15:
			desc = "The Tiki are an accidental race created from a Gallatrian Alchemist. By infusing\na Great White Tree with liquid Aether, the tree bore magical fruit. Eventually the\nfruit fell and bursted, allowing the magical Tiki to emerge. They quickly found\nand ate their creator.";
			break;
		case 16:
			desc = "Titans are pure mechanical beings used for constructing massive planetary\nstructures. Despite them being just moving metal parts, some say they make the\ngreatest of friends and can have real feelings. The Council is currently at odds with\nthe legalization of intermechanical marriage.";
			break;
		case 17:
			desc = "The Trogon are a bird-like race that are mainly used for transporting goods. They\ncan travel at high speeds in the air, carrying weight that is well over a ton.\nSome say that their planet of origin was overtaken by a big purple monstrosity.";
			break;
		case 18:
			desc = "The harsh desert planet of Bagdaboo is home to many types of creatures, one of\nwhich is the armored-like Scaled. These reptilians ride across the dunes in hopes\nof pillaging weak colonies and stealing their precious metals. ";
			break;
		case 19:
			desc = "Florbgon love to eat. Florbgon love to sleep. Florbgon love to dance. Florbgon\nlove to sneak up behind you to suck the brain matter out of your ears with their\nwrithing tentacle mouth. ";
			break;
		case 20:
			desc = "The jolly Oompa are dumb as they come. They like to sit at popular intersections\nof galactic freeways with their mouths open, consuming whatever passerbys throw\nat them. Jumping into an Oompa's mouth and trying to escape was a national pastime\nfor awhile until too many people got eaten. It is now illegal to do.";
			break;
		case 21:
			desc = "Studying for thousands of years, the Wizened are a mythical race that form new\nphilosophies of government. They've seen the rise and fall of many nations, and\nbelieve that the Galactic Council is the best we can achieve despite widespread\ninequality and poverty in the galaxy.";
			break;
		case 22:
			desc = "The Necro is a remnant of the dark ages. Tales are told of a flowing darkness\nthat could take any form and consume planets whole. This darkness eventually was\nencased in a magical ore, but recent reports show that these ores are releasing\ndarkness at an astounding rate. The Necro are born out of this darkness.";
			break;
		case 23:
			desc = "Golems were first discovered on the massive earthen planet of Roc. They are a\npeaceful race that don't want much contact with the the galaxy. Unfortunately,\ntheir home planet was blasted to dust in the 10 year war. It is quite rare to come\nacross a Golem.";
			break;
		case 24:
			desc = string.Empty;
			break;
		case 25:
			desc = string.Empty;
			break;
		case 26:
			desc = string.Empty;
			break;
		case 27:
			desc = string.Empty;
			break;
		case 28:
			desc = string.Empty;
			break;
		case 29:
			desc = string.Empty;
			break;
		case 30:
			desc = string.Empty;
			break;
		case 31:
			desc = string.Empty;
			break;
		case 32:
			desc = string.Empty;
			break;
		case 33:
			desc = string.Empty;
			break;
		case 34:
			desc = string.Empty;
			break;
		case 35:
			desc = string.Empty;
			break;
		case 36:
			desc = string.Empty;
			break;
		case 37:
			desc = string.Empty;
			break;
		case 38:
			desc = string.Empty;
			break;
		case 39:
			desc = string.Empty;
			break;
		case 40:
			desc = string.Empty;
			break;
		case 41:
			desc = string.Empty;
			break;
		case 42:
			desc = string.Empty;
			break;
		case 43:
			desc = string.Empty;
			break;
		case 44:
			desc = string.Empty;
			break;
		case 45:
			desc = string.Empty;
			break;
		case 46:
			desc = string.Empty;
			break;
		case 47:
			desc = string.Empty;
			break;
		case 48:
			desc = string.Empty;
			break;
		default:
			desc = "???";
			break;
			
		}
		return desc;
		
	}
	
	/// <summary>
	/// Unlock hint per race. RefreshStuffSelect passes the real index even for a locked race, so
	/// these hints are what locked cells display.
	/// </summary>
	string GetRaceUnlock(int a){
		string unlock = string.Empty;
		switch(a){
		case 0:
			unlock = "50% Chance to Unlock after dying.";
				break;
		case 1:
			unlock = "50% Chance to Unlock after achieving level 5.";
				break;
		case 2:
			unlock = "50% Chance to Unlock after achieving level 10.";
				break;
		case 3:
			unlock = "25% Chance to Unlock after mining 10 Ore.";
				break;
		case 4:
			unlock = "50% Chance to Unlock after purchasing 10 items.";
				break;
		case 5:
			unlock = "25% Chance to Unlock after completing 5 Objectives.";
				break;
		case 6:
			unlock = "50% Chance to Unlock after chopping 20 Trees.";
				break;
		case 7:
			unlock = "25% Chance to Unlock after opening 10 Chests.";
				break;
		case 8:
			unlock = "25% Chance to Unlock after defeating 100 Enemies.";
				break;
		case 9:
			unlock = "50% Chance to Unlock after harvesting 10 Bugspots.";
				break;
		case 10:
			unlock = "10% Chance to Unlock after dying.";
				break;
		case 11:
			unlock = "100% Chance to Unlock after using a Lightsworn Crystal.";
				break;
		case 12:
			unlock = "25% Chance to Unlock after defeating Urugorak.";
				break;
		case 13:
			unlock = "25% Chance to Unlock after defeating a Tyrannog.";
				break;
		case 14:
			unlock = "25% Chance to Unlock after defeating a Plaguebeast.";
				break;
		case 15:
			unlock = "25% Chance to Unlock after chopping 100 Trees.";
				break;
		case 16:
			unlock = "25% Chance to Unlock after mining 100 Ore.";
				break;
		case 17:
			unlock = "100% Chance to Unlock after defeating Moloch without taking any damage.";
				break;
		case 18:
			unlock = "25% Chance to Unlock after defeating 200 Enemies.";
				break;
		case 19:
			unlock = "25% Chance to Unlock after harvesting 100 Bugspots.";
				break;
		case 20:
			unlock = "10% Chance to Unlock after dying.";
				break;
		case 21:
			unlock = "100% Chance to Unlock after defeating Caius without taking any damage.";
				break;
		case 22:
			unlock = "100% Chance to Unlock after reaching level 100 without taking any damage.";
				break;
		case 23:
			unlock = "25% Chance to Unlock after achieving level 100.";
				break;
		case 24:
			unlock = string.Empty;
				break;
		case 25:
			unlock = string.Empty;
				break;
		case 26:
			unlock = string.Empty;
				break;
		case 27:
			unlock = string.Empty;
				break;
		case 28:
			unlock = string.Empty;
				break;
		case 29:
			unlock = string.Empty;
				break;
		case 30:
			unlock = string.Empty;
				break;
		case 31:
			unlock = string.Empty;
				break;
		case 32:
			unlock = string.Empty;
				break;
		case 33:
			unlock = string.Empty;
				break;
		case 34:
			unlock = string.Empty;
				break;
		case 35:
			unlock = string.Empty;
				break;
		case 36:
			unlock = string.Empty;
				break;
		case 37:
			unlock = string.Empty;
				break;
		case 38:
			unlock = string.Empty;
				break;
		case 39:
			unlock = string.Empty;
				break;
		case 40:
			unlock = string.Empty;
				break;
		case 41:
			unlock = string.Empty;
				break;
		case 42:
			unlock = string.Empty;
				break;
		case 43:
			unlock = string.Empty;
				break;
		case 44:
			unlock = string.Empty;
				break;
		case 45:
			unlock = string.Empty;
				break;
		case 46:
			unlock = string.Empty;
				break;
		case 47:
			unlock = string.Empty;
				break;
		case 48:
			unlock = string.Empty;
				break;
		default:
			unlock = "(I'M WORKING ON IT!)";
				break;
		}
		return unlock;
	}
	
	/// <summary>
	/// Augment descriptions. Entry 0 and entries 24..48 are empty, and with no default, any other
	/// index, including the 99 placeholder, returns empty too.
	/// </summary>
	string GetAugmentDesc(int a){
		string desc = string.Empty;
		switch(a){
		case 0:
			desc = string.Empty;
			break;
		case 1:
			desc = "A sacred hat passed down from the ancient Crusader lineage. Max HP is now 125.";
			break;
		case 2:
			desc = "Rogues that roam Gallatria's streets are nimble navigators with unmatched\ndexterity. Jumping and dashing no longer uses Stamina.";
			break;
		case 3:
			desc = "This scarf was worn by the legendary warriors who died fighting the dark\nmonstrosity long ago. Gain 1 STR upon level up.";
			break;
		case 4:
			desc = "Infused with Aether, this Mage Hat is standard attire for budding Cobalt Mages\nduring their pilgrimage. Max Mana is now 125.";
			break;
		case 5:
			desc = "A Crown fit for kings. Its protective magic radiates around the majestic spires.\nReduce incoming damage by 5, to a minimum of 1. ";
			break;
		case 6:
			desc = "A decorative hat worn during the Aether Festival. You can no longer dash.";
			break;
		case 7:
			desc = "A decorative hat worn during the Aether Festival. Your max mana is now 0.";
			break;
		case 8:
			desc = "You feel Boizu's sick tunes coursing through your veins. Their rhythmic power\ngrants bonus dash speed and jump height.";
			break;
		case 9:
			desc = "A decorative hat worn during the Aether Festival. Your movement speed is now 0.";
			break;
		case 10:
			desc = "A decorative hat worn during the Aether Festival. You look awesome.";
			break;
		case 11:
			desc = "Mech City is all about the fashion, and this is what the cool kids are wearing.\nBeaming to and from planets will now heal you for 5 hp.";
			break;
		case 12:
			desc = "Lucky Pumpkins are scattered throughout the night markets in the Galactic Square.\nIt is said to bring the wearer great fortune. Gain Double loot from chests.";
			break;
		case 13:
			desc = "Designed for the Special Galaxy Attack Force, Eye Gadgets provide excellent data\nfor sharp shooting. 50% chance to gain 1 DEX upon level up.";
			break;
		case 14:
			desc = "Baby Slivers are all the rage nowadays. Some say that sticking them to your\nforehead can actually be healthy for you. Upon level up, gain 3 points in a\nrandom stat and reduce your HP to 1.";
			break;
		case 15:
			desc = "These goggles are worn by master Datamancers. Gain bonus movement speed and\ngain 1 TEC upon level up.";
			break;
		case 16:
			desc = "A decorative hat worn during the Aether Festival. You can't access the Combat\nChip Terminal.";
			break;
		case 17:
			desc = "Masters of the darkness become so obsessed with learning about demons that they\nslowly turn into one! Max HP is now 50. Gain 3 STR per level.";
			break;
		case 18:
			desc = "A mask worn by the Forsakers, ancient Arcanists who created the magic arts. All\nCombat Chips cost 2 mana.";
			break;
		case 19:
			desc = "A decorative hat worn during the Aether Festival. Quite a pungent smell.";
			break;
		case 20:
			desc = "Symbol of a being that has ascended into a higher plane of existence. You can fly!";
			break;
		case 21:
			desc = "A mask crafted by the fabric of time and space.";
			break;
		case 22:
			desc = "Headgear worn by a true Rebel of the Starlight Empire.";
			break;
		case 23:
			desc = "Gray Enigma's standard gas mask to protect the wearer from noxious gases.";
			break;
		case 24:
			desc = string.Empty;
			break;
		case 25:
			desc = string.Empty;
			break;
		case 26:
			desc = string.Empty;
			break;
		case 27:
			desc = string.Empty;
			break;
		case 28:
			desc = string.Empty;
			break;
		case 29:
			desc = string.Empty;
			break;
		case 30:
			desc = string.Empty;
			break;
		case 31:
			desc = string.Empty;
			break;
		case 32:
			desc = string.Empty;
			break;
		case 33:
			desc = string.Empty;
			break;
		case 34:
			desc = string.Empty;
			break;
		case 35:
			desc = string.Empty;
			break;
		case 36:
			desc = string.Empty;
			break;
		case 37:
			desc = string.Empty;
			break;
		case 38:
			desc = string.Empty;
			break;
		case 39:
			desc = string.Empty;
			break;
		case 40:
			desc = string.Empty;
			break;
		case 41:
			desc = string.Empty;
			break;
		case 42:
			desc = string.Empty;
			break;
		case 43:
			desc = string.Empty;
			break;
		case 44:
			desc = string.Empty;
			break;
		case 45:
			desc = string.Empty;
			break;
		case 46:
			desc = string.Empty;
			break;
		case 47:
			desc = string.Empty;
			break;
		case 48:
			desc = string.Empty;
			break;
		}
		return desc;
	}
	
	/// <summary>
	/// Unlock hints for augments 1..23. Entry 0 is empty because the first augment is always
	/// unlocked by Init.
	/// </summary>
	string GetAugmentUnlock(int a){
		string unlock = string.Empty;
		switch(a){
		case 0:
			unlock = string.Empty;
			break;
		case 1:
			unlock = "10% Chance to Unlock upon dying.";
			break;
		case 2:
			unlock = "25% Chance to Unlock after reaching level 50.";
			break;
		case 3:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 4:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 5:
			unlock = "25% Chance to Unlock after reaching level 100.";
			break;
		case 6:
			unlock = "100% Chance to Unlock after defeating 5000 enemies.";
			break;
		case 7:
			unlock = "100% Chance to Unlock after mining 1000 ores.";
			break;
		case 8:
			unlock = "5% Chance to Unlock upon dying.";
			break;
		case 9:
			unlock = "100% Chance to Unlock after harvesting 1000 bugspots.";
			break;
		case 10:
			unlock = "100% Chance to Unlock after chopping 1000 trees.";
			break;
		case 11:
			unlock = "25% Chance to Unlock after visiting Mech City.";
			break;
		case 12:
			unlock = "100% Chance to Unlock after opening 500 chests.";
			break;
		case 13:
			unlock = "25% Chance to Unlock after reaching level 50.";
			break;
		case 14:
			unlock = "25% Chance to Unlock after reaching level 100.";
			break;
		case 15:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 16:
			unlock = "100% Chance to Unlock after purchasing max storage slots.";
			break;
		case 17:
			unlock = "100% Chance to Unlock after reaching level 50 in Ironman mode.";
			break;
		case 18:
			unlock = "100% Chance to Unlock after reaching level 100 in Ironman mode.";
			break;
		case 19:
			unlock = "100% Chance to Unlock after maxing out Ship Droids.";
			break;
		case 20:
			unlock = "100% Chance to Unlock after beating the Galactic Fleet storyline.";
			break;
		case 21:
			unlock = "100% Chance to Unlock after beating the Church of Faust storyline.";
			break;
		case 22:
			unlock = "100% Chance to Unlock after beating the Starlight Rebellion storyline.";
			break;
		case 23:
			unlock = "100% Chance to Unlock after beating the Gray Enigma storyline.";
			break;
		case 24:
			unlock = string.Empty;
			break;
		case 25:
			unlock = string.Empty;
			break;
		case 26:
			unlock = string.Empty;
			break;
		case 27:
			unlock = string.Empty;
			break;
		case 28:
			unlock = string.Empty;
			break;
		case 29:
			unlock = string.Empty;
			break;
		case 30:
			unlock = string.Empty;
			break;
		case 31:
			unlock = string.Empty;
			break;
		case 32:
			unlock = string.Empty;
			break;
		case 33:
			unlock = string.Empty;
			break;
		case 34:
			unlock = string.Empty;
			break;
		case 35:
			unlock = string.Empty;
			break;
		case 36:
			unlock = string.Empty;
			break;
		case 37:
			unlock = string.Empty;
			break;
		case 38:
			unlock = string.Empty;
			break;
		case 39:
			unlock = string.Empty;
			break;
		case 40:
			unlock = string.Empty;
			break;
		case 41:
			unlock = string.Empty;
			break;
		case 42:
			unlock = string.Empty;
			break;
		case 43:
			unlock = string.Empty;
			break;
		case 44:
			unlock = string.Empty;
			break;
		case 45:
			unlock = string.Empty;
			break;
		case 46:
			unlock = string.Empty;
			break;
		case 47:
			unlock = string.Empty;
			break;
		case 48:
			unlock = string.Empty;
			break;
		}
		return unlock;
	}
	
	/// <summary>
	/// Uniform descriptions for 0..23, laid out with \n line breaks like the race lore.
	/// </summary>
	string GetUniformDesc(int a){
		string desc = string.Empty;
		switch(a){
		case 0:
			desc = "Standard attire for a cadet.";
			break;
		case 1:
			desc = "The Hero Uniform is awarded to citizens who have done a great deed. The wearer\nrecieves 5 bonus Crit Chance.";
			break;
		case 2:
			desc = "Scholars practice their magic relentlessly, aiming to perfect the art. Scholars\nregen 2 mana per tick instead of 1.";
			break;
		case 3:
			desc = "Explorers value discovery more than anything. Dashing has a 20% chance to regain\nMana & Stamina.";
			break;
		case 4:
			desc = "Pyromancers sometimes can't control their hunger for destruction. While in combat\nmode, you will cast Blaze every 2 seconds without cost.";
			break;
		case 5:
			desc = "The Fairy Uniform is bestowed upon those who aid others in battle. Gain 1 additional\nFTH upon level up.";
			break;
		case 6:
			desc = "Seers value offensive and defensive magic equally. Randomly gain 1 FTH or MAG upon\nlevel up.";
			break;
		case 7:
			desc = "Soldier Uniforms are adorned with various badges of honor. Gain 1 additional\nDEX upon level up.";
			break;
		case 8:
			desc = "Blacksmiths are expert craftsmen. Recieve a bonus 1% towards crafting higher\ntiered gear for every 20 player levels.";
			break;
		case 9:
			desc = "The President's Uniform is only for true leaders. Touching a relic will grant\n6 portals uses instead of 3.";
			break;
		case 10:
			desc = "Gadget Workers are experts in anything TEC related. Gain 1 additional TEC upon level\nup.";
			break;
		case 11:
			desc = "Ministers have mastered their faith of the unknown. Randomly gain 1 VIT or FTH\nupon level up.";
			break;
		case 12:
			desc = "The Antihero knows when to take action and fight for what they believe in. Gain\n2 points towards a random stat upon level up.";
			break;
		case 13:
			desc = "Dirtmages use the power of nature magic to shield them from damage. Reduce all\nincoming damage by 5 points to a minimum of 1.";
			break;
		case 14:
			desc = "The Beehive Uniform smells like honey and is extremely light weight. The wearer's\nfall speed is greatly reduced.";
			break;
		case 15:
			desc = "Monster Trainers know anything and everything about the creatures in the galaxy.\nGain immunity to Poison, Frost, & Burn.";
			break;
		case 16:
			desc = "Scientists seek to unravel the mysteries of the universe. Randomly gain 1 TEC or\nMAG upon level up.";
			break;
		case 17:
			desc = "The Crusader Uniform is a symbol of vigilance during a lifelong journey of\nspreading justice. Randomly gain 1 STR or FTH upon level up.";
			break;
		case 18:
			desc = "The Echo Uniform is granted to individuals who have remarkable skill on the\nbattlefield. Randomly gain 1 DEX OR TEC upon level up.";
			break;
		case 19:
			desc = "Metalgears are masters of combat tactics and espionage. Randomly gain 1 STR\nor TEC upon level up.";
			break;
		case 20:
			desc = "The Pheonix Uniform is symbolic of a higher being. 20% chance to immediately\nrestore all HP when HP reduced to 1.";
			break;
		case 21:
			desc = "Cobalt Mages travel on a pilgrimage to the Cobalt Citadel in order to learn\npowerful magic. Gain 1 MAG upon level up.";
			break;
		case 22:
			desc = "Peasants are useless and not skilled at anything. All damage recieved is 9999\npoints of damage.";
			break;
		case 23:
			desc = "Overlords have immense power in the galaxy. Damage recieved has a 25% chance\nto be reduce to 1.";
			break;
		case 24:
			desc = string.Empty;
			break;
		case 25:
			desc = string.Empty;
			break;
		case 26:
			desc = string.Empty;
			break;
		case 27:
			desc = string.Empty;
			break;
		case 28:
			desc = string.Empty;
			break;
		case 29:
			desc = string.Empty;
			break;
		case 30:
			desc = string.Empty;
			break;
		case 31:
			desc = string.Empty;
			break;
		case 32:
			desc = string.Empty;
			break;
		case 33:
			desc = string.Empty;
			break;
		case 34:
			desc = string.Empty;
			break;
		case 35:
			desc = string.Empty;
			break;
		case 36:
			desc = string.Empty;
			break;
		case 37:
			desc = string.Empty;
			break;
		case 38:
			desc = string.Empty;
			break;
		case 39:
			desc = string.Empty;
			break;
		case 40:
			desc = string.Empty;
			break;
		case 41:
			desc = string.Empty;
			break;
		case 42:
			desc = string.Empty;
			break;
		case 43:
			desc = string.Empty;
			break;
		case 44:
			desc = string.Empty;
			break;
		case 45:
			desc = string.Empty;
			break;
		case 46:
			desc = string.Empty;
			break;
		case 47:
			desc = string.Empty;
			break;
		case 48:
			desc = string.Empty;
			break;
		}
		return desc;
	}
	
	/// <summary>
	/// Unlock hints for uniforms 1..23, shown through the same path as the race hints.
	/// </summary>
	string GetUniformUnlock(int a){
		string unlock = string.Empty;
		switch(a){
		case 0:
			unlock = string.Empty;
			break;
		case 1:
			unlock = "25% Chance to Unlock after dying.";
			break;
		case 2:
			unlock = "25% Chance to Unlock after reaching level 20.";
			break;
		case 3:
			unlock = "25% Chance to Unlock after reaching level 50.";
			break;
		case 4:
			unlock = "25% Chance to Unlock after reaching level 50.";
			break;
		case 5:
			unlock = "25% Chance to Unlock after reaching level 50.";
			break;
		case 6:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 7:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 8:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 9:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 10:
			unlock = "25% Chance to Unlock after reaching level 100.";
			break;
		case 11:
			unlock = "25% Chance to Unlock after reaching level 100.";
			break;
		case 12:
			unlock = "100% Chance to Unlock after reaching level 10 in Ironman Mode.";
			break;
		case 13:
			unlock = "100% Chance to Unlock after reaching level 75 in Ironman Mode.";
			break;
		case 14:
			unlock = "100% Chance to Unlock after reaching level 30 in Ironman Mode.";
			break;
		case 15:
			unlock = "100% Chance to Unlock after reaching level 40 in Ironman Mode.";
			break;
		case 16:
			unlock = "100% Chance to Unlock after reaching level 50 in Ironman Mode.";
			break;
		case 17:
			unlock = "100% Chance to Unlock after reaching level 60 in Ironman Mode.";
			break;
		case 18:
			unlock = "100% Chance to Unlock after taking at least 10,000 damage.";
			break;
		case 19:
			unlock = "25% Chance to Unlock after reaching level 75.";
			break;
		case 20:
			unlock = "100% Chance to Unlock after reaching level 70 in Ironman Mode.";
			break;
		case 21:
			unlock = "25% Chance to Unlock after reaching level 50.";
			break;
		case 22:
			unlock = "100% Chance to Unlock after defeating any ChLv.3 boss in the Forbidden Arena.";
			break;
		case 23:
			unlock = "100% Chance to Unlock after defeating The Creator in Ironman Mode.";
			break;
		case 24:
			unlock = string.Empty;
			break;
		case 25:
			unlock = string.Empty;
			break;
		case 26:
			unlock = string.Empty;
			break;
		case 27:
			unlock = string.Empty;
			break;
		case 28:
			unlock = string.Empty;
			break;
		case 29:
			unlock = string.Empty;
			break;
		case 30:
			unlock = string.Empty;
			break;
		case 31:
			unlock = string.Empty;
			break;
		case 32:
			unlock = string.Empty;
			break;
		case 33:
			unlock = string.Empty;
			break;
		case 34:
			unlock = string.Empty;
			break;
		case 35:
			unlock = string.Empty;
			break;
		case 36:
			unlock = string.Empty;
			break;
		case 37:
			unlock = string.Empty;
			break;
		case 38:
			unlock = string.Empty;
			break;
		case 39:
			unlock = string.Empty;
			break;
		case 40:
			unlock = string.Empty;
			break;
		case 41:
			unlock = string.Empty;
			break;
		case 42:
			unlock = string.Empty;
			break;
		case 43:
			unlock = string.Empty;
			break;
		case 44:
			unlock = string.Empty;
			break;
		case 45:
			unlock = string.Empty;
			break;
		case 46:
			unlock = string.Empty;
			break;
		case 47:
			unlock = string.Empty;
			break;
		case 48:
			unlock = string.Empty;
			break;
		}
		return unlock;
	}
	
	/// <summary>
	/// Names for indices 0..11; indices 12..48 return empty.
	/// </summary>
	string GetCombatChipName(int a){
		string name = string.Empty;
		switch(a){
		case 0:
			name = "Blood-Infused Stimpack";
			break;
		case 1:
			name = "Molten Temper";
			break;
		case 2:
			name = "Sharpshooting";
			break;
		case 3:
			name = "Gambler's Delight";
			break;
		case 4:
			name = "Arcane Aura";
			break;
		case 5:
			name = "Ancient Enlightenment";
			break;
		case 6:
			name = "Energy Overload";
			break;
		case 7:
			name = "Rage";
			break;
		case 8:
			name = "Rapid Shot";
			break;
		case 9:
			name = "Pineapple Mine";
			break;
		case 10:
			name = "Aetherblast";
			break;
		case 11:
			name = "Laser Gadget";
			break;
		case 12:
			name = string.Empty;
			break;
		case 13:
			name = string.Empty;
			break;
		case 14:
			name = string.Empty;
			break;
		case 15:
			name = string.Empty;
			break;
		case 16:
			name = string.Empty;
			break;
		case 17:
			name = string.Empty;
			break;
		case 18:
			name = string.Empty;
			break;
		case 19:
			name = string.Empty;
			break;
		case 20:
			name = string.Empty;
			break;
		case 21:
			name = string.Empty;
			break;
		case 22:
			name = string.Empty;
			break;
		case 23:
			name = string.Empty;
			break;
		case 24:
			name = string.Empty;
			break;
		case 25:
			name = string.Empty;
			break;
		case 26:
			name = string.Empty;
			break;
		case 27:
			name = string.Empty;
			break;
		case 28:
			name = string.Empty;
			break;
		case 29:
			name = string.Empty;
			break;
		case 30:
			name = string.Empty;
			break;
		case 31:
			name = string.Empty;
			break;
		case 32:
			name = string.Empty;
			break;
		case 33:
			name = string.Empty;
			break;
		case 34:
			name = string.Empty;
			break;
		case 35:
			name = string.Empty;
			break;
		case 36:
			name = string.Empty;
			break;
		case 37:
			name = string.Empty;
			break;
		case 38:
			name = string.Empty;
			break;
		case 39:
			name = string.Empty;
			break;
		case 40:
			name = string.Empty;
			break;
		case 41:
			name = string.Empty;
			break;
		case 42:
			name = string.Empty;
			break;
		case 43:
			name = string.Empty;
			break;
		case 44:
			name = string.Empty;
			break;
		case 45:
			name = string.Empty;
			break;
		case 46:
			name = string.Empty;
			break;
		case 47:
			name = string.Empty;
			break;
		case 48:
			name = string.Empty;
			break;
		}
		return name;
	}

	/// <summary>
	/// Name for each class index 0..14 produced by RefreshClass; any other index returns empty.
	/// </summary>
	string GetClassName (int a){
		string className = string.Empty;
		switch (a){
		case 0:
			className = ""+"Enforcer";
			break;
		case 1:
			className = ""+"Gunner";
			break;
		case 2:
			className = ""+"Machinist";
			break;
		case 3:
			className = ""+"Darkmage";
			break;
			
		case 4:
			className = ""+"Aethermage";
			break;
		case 5:
			className = ""+"Blademaster";
			break;
		case 6:
			className = ""+"Dragoon";
			break;
		case 7:
			className = ""+"Spellblade";
			break;
		case 8:
			className = ""+"Aetherknight";
			break;
		case 9:
			className = ""+"Bounty Hunter";
			break;
		case 10:
			className = ""+"Gunmage";
			break;
		case 11:
			className = ""+"Commander";
			break;
		case 12:
			className = ""+"Datamancer";
			break;
		case 13:
			className = ""+"Alchemist";
			break;
		case 14:
			className = ""+"Arcanist";
			break;
			
		default:
			break;
		}
		return className;
	}
	
	/// <summary>
	/// Descriptions for the same class indices 0..14, shown in txtClassD next to the class name.
	/// </summary>
	string GetClassDesc(int a){
		string desc = string.Empty;
		switch (a){
		case 0:
			desc = ""+"Enforcers balance their offense and defense in combat.\nAs loyal warriors, they hope to bring peace to the galaxy.";
			break;
		case 1:
			desc = ""+"Gunners utilize their skills with both guns and cannons\non the battlefield to defeat their enemies from afar.";
			break;
		case 2:
			desc = ""+"Rather than using traditional Aetherweapons, Machinists\nunlock their true potential with Gadgets and Combat Chips.";
			break;
		case 3:
			desc = ""+"Darkmages destroy foes with powerful Magic Combat Chips,\nand use the mysterious Gauntlet weapon.";
			break;
			
		case 4:
			desc = ""+"These devout cadets utilize support magic in order to aid\nallies in need.";
			break;
		case 5:
			desc = ""+"Blademasters are unmatched in Aetherblade combat,\ndestroying anyone who challenges them.";
			break;
		case 6:
			desc = ""+"Specializing in high tech gear and wielding massive\nAetherlances, Dragoons are an elite force of combatants.";
			break;
		case 7:
			desc = ""+"Spellblades combine the ferocity of melee combat with\npowerful magic to excel in all facets of battle.";
			break;
		case 8:
			desc = ""+"Aetherknights are stalwart warriors who cut down foes\nwhile simultaneously wielding support magic.";
			break;
		case 9:
			desc = ""+"Masters of ranged weapons and tech gear, Bounty Hunters\ncomplete their missions with efficiency and destruction.";
			break;
		case 10:
			desc = ""+"Gunmages have the ultimate arsenal of ranged weaponry,\nutilizing both damage spells and powerful guns.";
			break;
		case 11:
			desc = ""+"Commanders are natural leaders on the battlefield.\nThey attack from afar while also using support Combat Chips.";
			break;
		case 12:
			desc = ""+"Using both destructive magic and technolgy, Datamancers\nwatch from afar as opponets collapse into nothing.";
			break;
		case 13:
			desc = ""+"Alchemists combine various potions and magical concotions\nto provide the ultimate aid on the battlefield.";
			break;
		case 14:
			desc = ""+"Arcanists are masters of both dark and light magic,\nallowing them to fill multiple roles in any Combat Squad.";
			break;
			
		default:
			break;
		}
		return desc;
	}
	
	/// <summary>
	/// Returns a new six-value array on every call: the race's bonus row plus 2 on every entry.
	/// Race 8's row {0,3,0,0,0,0} becomes {2,5,2,2,2,2}. Races outside 0..23 use the same row as
	/// race 0.
	/// </summary>
	int[] GetRaceStats(int race){
		int[] stat = new int[6];
		switch(race){
		case 0:
			stat = new int[]{1,0,1,0,0,1};
			break; 
		case 1:
			stat = new int[]{1,0,0,1,1,0};
			break; 
		case 2:
			stat = new int[]{1,2,0,0,0,0};
			break; 
		case 3:
			stat = new int[]{1,0,0,0,1,1};
			break; 
		case 4:
			stat = new int[]{1,0,1,1,0,0};
			break; 
		case 5:
			stat = new int[]{0,1,1,1,1,0};
			break; 
		case 6:
			stat = new int[]{0,0,2,1,0,0};
			break; 
		case 7:
			stat = new int[]{2,1,1,1,0,0};
			break; 
		case 8:
			stat = new int[]{0,3,0,0,0,0};
			break; 
		case 9:
			stat = new int[]{1,0,1,2,0,1};
			break; 
		case 10:
			stat = new int[]{2,0,0,1,2,0};
			break; 
		case 11:
			stat = new int[]{2,0,0,1,1,2};
			break; 
		case 12:
			stat = new int[]{1,2,2,0,0,0};
			break; 
		case 13:
			stat = new int[]{0,3,0,0,0,0};
			break; 
		case 14:
			stat = new int[]{1,0,0,0,1,2};
			break; 
		case 15:
			stat = new int[]{1,0,0,0,2,1};
			break; 
		case 16:
			stat = new int[]{3,2,0,0,0,0};
			break; 
		case 17:
			stat = new int[]{0,0,3,0,0,0};
			break; 
		case 18:
			stat = new int[]{2,2,0,2,0,0};
			break; 
		case 19:
			stat = new int[]{2,0,2,0,2,0};
			break; 
		case 20:
			stat = new int[]{3,1,1,1,1,1};
			break; 
		case 21:
			stat = new int[]{0,0,0,0,2,2};
			break; 
		case 22:
			stat = new int[]{0,0,2,2,2,0};
			break; 
		case 23:
			stat = new int[]{0,0,0,3,0,0};
			break; 
		default:
			stat = new int[]{1,0,1,0,0,1};
			break; 
		}
		for(int count = 0 ; count < 6; count ++){
			stat[count]+=2;
		}
		return stat;
		
	}
	
	/// <summary>
	/// Allegiance names for 0..5; the click handlers above keep curAllegiance at 0.
	/// </summary>
	string GetAllegianceName(int allegiance){
		string name = string.Empty;
		switch(allegiance){
		case 0:
			name = "The Galactic Fleet";
			break;
		case 1:
			name = "Church of Faust";
			break;
		case 2:
			name = "Starlight Rebellion";
			break;
		case 3:
			name = "Gray Enigma";
			break;
		case 4:
			name = "Junkbelt Mercenaries";
			break;
		case 5:
			name = "Droidtech Enterprise";
			break;
		}
		return name;
	}

	/// <summary>
	/// 0 and 1 are the only professions the click handlers can reach.
	/// </summary>
	string GetProfessionName(int profession){
		string name = string.Empty;
		switch(profession){
		case 0:
			name = "Standard";
			break;
		case 1:
			name = "Ironman: No Storage/Multiplayer";
			break;
		}
		return name;
	}
	

	
}
