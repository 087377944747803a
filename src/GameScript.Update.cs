/*
 * Reads player input once per frame and turns it into game actions: droid activation, build,
 * combat, inventory and pause toggles, debug and key-sequence handlers, hotbar use, and mouse
 * clicks routed by raycast. Hovers and clicks are dispatched on the hit object's layer, tag or
 * name, and slot objects are named by their index, which is parsed into slotID. Most slot handlers
 * follow one pattern around holdingItem, the item on the cursor: merge stacks, place into empty
 * slots, swap, or pick up. All blocks share the ray and hit fields and read mode flags that
 * earlier blocks in the same frame may already have changed.
 */
using UnityEngine;
using System.Security.Cryptography;

public partial class GameScript : MonoBehaviour {

	// ON EVERY FRAME
	void Update(){

		// Droids
		if(Input.GetButtonDown("Droid") && hoveringobj && !dead){
			// Activates at most one droid per press: the first of slots 42, 43 and 44 whose droid
			// is not yet active and whose item id is 1000 or more. For example, with droid 0
			// active and id 1002 in slot 43, only droid 1 starts. This check runs even when
			// MenuScript.player is not set.
			if(!activated[0] && inventory[42].id >= 1000)
				ActivateDroid(0);
			else if(!activated[1] && inventory[43].id >= 1000)
				ActivateDroid(1);
			else if(!activated[2] && inventory[44].id >= 1000)
				ActivateDroid(2);
		}
		
		
		// if is game
		if(MenuScript.player){
			
			// BUILD MODE
			if(Input.GetKeyDown(KeyCode.B) && !dead){
				// B toggles build mode. Entering resets the hover sprite to the transparent
				// material and sets curBlockID to 0 before EnterBuildMode is called.
				if(buildMode)
					ExitBuildMode();
				else{
					hoverSprite.GetComponent<Renderer>().material=(Material)Resources.Load("mat/trans");

					
						curBlockID=0;
					
					EnterBuildMode();
				}
			}
			
			// Shifting
			if(Input.GetKey(KeyCode.LeftShift)||Input.GetKey(KeyCode.RightShift)){
				// shifting stays true while either Shift key is held. On the release frame GetKey
				// is already false and GetKeyUp clears the flag, so the click handlers below see
				// the current state.
				shifting=true;
			}
			if(Input.GetKeyUp(KeyCode.LeftShift)||Input.GetKeyUp(KeyCode.RightShift)){
				shifting=false;
			}
			
			
			// Activation bar
			if(activateWaiting){
				// While activateWaiting is set, the bar's x scale follows immobile each frame.
				// Once immobile reaches 2 the flag drops and the bar keeps its last scale.
				halfBarImmobile.transform.localScale = new Vector3(immobile, halfBarImmobile.transform.localScale.y, halfBarImmobile.transform.localScale.z);
				if(immobile>=2)
					activateWaiting=false;
			}

			// Inventory
			if(inventoryOpen){
				// Hover tooltips: the ray tests only layer 16 (mask 1<<16) within 5 units, and the
				// hit object's tag picks the hover routine. Slot objects must be named by a plain
				// integer, because int.Parse throws on any other name.
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 5, 1<<16)) {
					if(hit.transform.gameObject.tag=="storage"){
						HoverItemStorage(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="craft"){
						HoverItemCraft(int.Parse(hit.transform.gameObject.name));
					}
					else if(hit.transform.gameObject.tag=="mod"){
						HoverItemMod(int.Parse(hit.transform.gameObject.name));
					}
					else if(hit.transform.gameObject.tag=="alchemy"){
						// Alchemy slots reuse the craft hover because their clicks index the same
						// craft array.
						HoverItemCraft(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="quest"){
						HoverItemQuest(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="stat"){
						HoverStat(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="sd"){
						HoverDroid(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="gather"){
						HoverItemGather(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="combat"){
						HoverCombatChip(int.Parse(hit.transform.gameObject.name));
					}else if(hit.transform.gameObject.tag=="recipe"){
						HoverRecipeSelect(int.Parse(hit.transform.gameObject.name));}else if(hit.transform.gameObject.tag=="planet"){
						// Planets with a portalUses value of 0 get no tooltip. A positive count
						// qualifies, and so does -1, which selection shows as Infinite.
						int planetSlot=int.Parse(hit.transform.gameObject.name);

						if(portalUses[planetSlot] > 0 || portalUses[planetSlot] == -1){

							HoverPlanet(planetSlot);
						}
							
					}else{
						// Any other tag on layer 16 is treated as a main inventory slot.
						HoverItem(int.Parse(hit.transform.gameObject.name));
					}

					
					
				}	else if (Physics.Raycast (ray, out hit, 5, 1)) {
					if(hit.transform.gameObject.tag=="difficulty"){
						HoverDifficulty();
					}else{
						hoverItem.SetActive(false);
					}

				}else{
					hoverItem.SetActive(false);
				}
			}

			// Debug keys act only while debugMode is set. X raises allegianceQuest by one and runs
			// LevelUpAllegiance, while V lowers it without that call.
			if(Input.GetKeyDown(KeyCode.X) && debugMode){
				allegianceQuest++;
				LevelUpAllegiance();
			}
			// With the inventory open, Y, J, K and L build cheatstring one digit at a time. Y
			// clears it, and J, K and L append 0, 1 and 2, calling CheckCheat after each digit;
			// each key has its own click sound.
			if(Input.GetKeyDown(KeyCode.Y) && inventoryOpen){
				cheatstring=string.Empty;
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/ch99"), Menuu.soundLevel/10);
			}
			// J is shared: with the inventory open it appends a digit, otherwise in debug mode it
			// calls dVict.
			if(Input.GetKeyDown(KeyCode.J)){
				if(inventoryOpen){
					cheatstring+="0";
					CheckCheat();
					GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/ch0"), Menuu.soundLevel/10);
				}else if(debugMode){
					dVict();
				}
			}
			if(Input.GetKeyDown(KeyCode.K) && inventoryOpen){
				cheatstring+="1";
				CheckCheat();
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/ch1"), Menuu.soundLevel/10);
			}
			
			if(Input.GetKeyDown(KeyCode.L) && inventoryOpen){
				cheatstring+="2";
				CheckCheat();
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/ch2"), Menuu.soundLevel/10);
			}
			if(Input.GetKeyDown(KeyCode.Z) && debugMode){
				// Z and G differ only in the experience granted, 2000 versus 20000. Both set
				// SpawnerScript.perceval to zero, unload unused assets and add 10 to base stats 0
				// and 4.
				SpawnerScript.perceval=0;
				Resources.UnloadUnusedAssets();
				AddExp(2000);
				playerBaseStat[0] += 10;
				playerBaseStat[4] += 10;
			}
			if (Input.GetKeyDown (KeyCode.G) && debugMode) {
				SpawnerScript.perceval=0;
				Resources.UnloadUnusedAssets();
				AddExp(20000);

				playerBaseStat[0] += 10;
				playerBaseStat[4] += 10;
			}
			
			if(Input.GetKeyDown(KeyCode.C) && debugMode){
				TD(10);
			}
			
			// Hotbar buttons UseItem1 to UseItem6 map to index 0 to 5. In combat mode the index
			// goes to UseSkill, otherwise to UseItem.
			if(Input.GetButtonDown("UseItem1")){
				if(combatMode) UseSkill(0);
				else UseItem(0);
			}
			if(Input.GetButtonDown("UseItem2")){
				if(combatMode) UseSkill(1);
				else UseItem(1);
			}
			if(Input.GetButtonDown("UseItem3")){
				if(combatMode) UseSkill(2);
				else UseItem(2);
			}
			if(Input.GetButtonDown("UseItem4")){
				if(combatMode) UseSkill(3);
				else UseItem(3);
			}
			if(Input.GetButtonDown("UseItem5")){
				if(combatMode) UseSkill(4);
				else UseItem(4);
			}
			if(Input.GetButtonDown("UseItem6")){
				if(combatMode) UseSkill(5);
				else UseItem(5);
			}
			
			
			if(Input.GetKeyDown(KeyCode.Comma) && debugMode){
				RefreshMODS();	
			}
			
			if(Input.GetKeyDown(KeyCode.V) && debugMode && debugMode){
				allegianceQuest--;
			}
			
			if(Input.GetKeyDown(KeyCode.O) && debugMode){
				// O adds 1000 exp to the items in slots 36, 37 and 38. Alpha0 adds 700 to slots 36
				// and 38 only.
				inventory[36].exp+=1000;
				inventory[37].exp+=1000;
				inventory[38].exp+=1000;
			}

			if(Input.GetKeyDown(KeyCode.H) && debugMode){
				RecoverHP(15);
				RecoverMana(15);
			}

			if (Input.GetKeyDown (KeyCode.Alpha0) && debugMode) {
				inventory[36].exp+=700;
				inventory[38].exp+=700;
			}
			
			
			if (Input.GetKeyDown (KeyCode.I) && capped < 1 && debugMode) {
				if(Network.isServer) {
					GameObject chipDrop=(GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
					chipDrop.GetComponent<NetworkView>().RPC("Chip",RPCMode.AllBuffered, Random.Range(1,28));

				}

				// Debug drops, spawned locally on the server or requested from it
				Item[] debugItems=new Item[]{
					new Item(Random.Range(52, 53), 99999, 99999999, GetRandomTier(), 0, new int[3], new int[3]),
					new Item(Random.Range(400, 406), 1, 999999, 1, 0, new int[3], new int[3]),
					new Item(Random.Range(739, 739), 1, 999999, 1, 0, new int[3], new int[3]),
					new Item(Random.Range(839, 839), 1, 999999, 1, 0, new int[3], new int[3]),
					new Item(52, 999, 0, GetRandomTier(), 0, new int[3], new int[3])
				};
				// Each Item is flattened into 11 ints in a fixed order: id, q, exp, tier,
				// corrupted, the three aspects, then the three aspect levels. Receivers of Init
				// and SpawnItem must read the same layout. With the exclusive maximum,
				// Random.Range(52, 53) yields 52 and Random.Range(400, 406) yields 400 to 405.
				foreach(Item debugItem in debugItems){
					int[] itemData=new int[]{debugItem.id, debugItem.q, debugItem.exp, debugItem.tier, debugItem.corrupted, debugItem.aspect[0], debugItem.aspect[1], debugItem.aspect[2], debugItem.aspectLvl[0], debugItem.aspectLvl[1], debugItem.aspectLvl[2]};
					// The server creates and buffers each drop itself. A client instead sends
					// SpawnItem to the server with the data and the player's position, leaving
					// creation to the server.
					if(Network.isServer){
						GameObject dropped=(GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
						dropped.GetComponent<NetworkView>().RPC("Init",RPCMode.AllBuffered, itemData);
					}else GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server, itemData, MenuScript.player.transform.position);
				}
			}
			
			
			// CANCEL / BACK
			if(Input.GetButtonDown("Cancel") && !dead && !PlayerScript.beaming){
				
				// Cancel closes states in priority order: an open inventory (also leaving any
				// conversation), then a conversation, combat mode, build mode, and only if none
				// applies, the pause menu. It is ignored while dead or while PlayerScript.beaming
				// is set.
				if(inventoryOpen){
					CloseAllMenus();
					if(talking)	StartCoroutine(ExitTalking());
				}else if(talking)	StartCoroutine(ExitTalking());
				else if(combatMode)	StartCoroutine(ExitCombatMode());
				else if(buildMode)	ExitBuildMode();
				
				else PauseMenu();
				
				// This check runs after the chain, so build mode is also left when an earlier
				// branch, such as closing the inventory, was taken.
				if(buildMode)	ExitBuildMode();
				
			}

			//Open/Close
			
			if(Input.GetButtonDown("Inventory") && !pausing && !dead){
				
				// The inventory button is ignored while paused or dead. From combat mode it first
				// marks exitingcombatmode and starts the exit coroutine, then still opens or
				// closes the inventory in the same press.
				if(combatMode){exitingcombatmode=true;StartCoroutine(ExitCombatMode());}
				
				if(buildMode)	ExitBuildMode();
				else if(inventoryOpen){
					
					CloseAllMenus();
				
					
				}
				else{
					if(talking)	StartCoroutine(ExitTalking());
					StartCoroutine(RefreshExpBar());
					
					// Both txtName text elements receive the same name string.
					txtName[0].text=Menuu.curName+string.Empty;
					txtName[1].text=txtName[0].text;
					
					// Stats are refreshed before inventoryOpen is set and the panel is shown.
					RefreshStats();
					
					inventoryOpen=true;
					
					
					
					GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
					inventoryMain.SetActive(true);
					
					menuStory.SetActive(false);
				}
			}
			
			// While paused, left clicks reach only the pause menu buttons, through an unmasked
			// 5-unit raycast matched by object name. All other click handling sits in the else
			// branch and is skipped.
			if(pausing){
				
				// Is game paused
				if(Input.GetMouseButtonDown(0)){
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (ray, out hit, 5)) {
						switch(hit.transform.gameObject.name){
							
						case "bResume":
							
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							
							// Resuming sets Time.timeScale back to 1 so game time runs at normal
							// speed.
							Time.timeScale=1;
							
							menuPause.SetActive(false);
							
							pausing=false;
							break;
							
						case "bOptions":
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							Options();	
							break;
					
						case "bQuit":

							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							// The saving panel is activated before Quit is called.
							savingGameMenu.SetActive(true);
							Quit();
							break;
							
						case "bHigherM":
							// ChangeMusic and ChangeSound take 1 to raise the level and 0 to lower
							// it.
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
			}else{
				
			// Inventory clicks use an unmasked 7-unit raycast, longer than the 5-unit hover, and
			// branch by layer: 16 is slots, 17 drops the held item, and anything else is a UI
			// button matched by name.
			if(Input.GetMouseButtonDown(0) && inventoryOpen){
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 7)) {

					if(hit.transform.gameObject.layer==16){
						//Storage slots=======================================================
						if(hit.transform.gameObject.tag=="storage"){
							// Storage is paged in blocks of 30. The slot index plus
							// curStoragePage*30 selects the entry, so slot 4 on page 2 reads
							// storage[64]. The checks use this paged index, while the handlers
							// receive the on-page slotID.
							slotID=int.Parse(hit.transform.gameObject.name);
							int storageIndex=slotID+curStoragePage*30;
							
							if(holdingItem.id != 0){

								if(storage[storageIndex].id == holdingItem.id){
									//Stackable
									if(holdingItem.id<300 || holdingItem.id >=2000){
										CombineItemStorage(slotID);
									}
									else{
										SwapItemStorage(slotID);
									}
									
								}else if(storage[storageIndex].id == 0){
									// Place in empty space
									print("placing item in storage");
									PlaceItemStorage(slotID);
								
								}else{
									// Swap hand with storage
									SwapItemStorage(slotID);
								}
							}else if(storage[storageIndex].id != 0){

								// With an empty hand, a click picks the item up, or with Shift
								// held moves it through the ShiftClickStorage coroutine.
								if(!shifting){
										SelectItemStorage(slotID);
								} else{
										StartCoroutine(ShiftClickStorage(slotID));
								}
							}else{
								print("no item in storage");
							}
							
						}
						
						else if(hit.transform.gameObject.tag=="stat"){
							// Stats are only hovered
						}
						//Ship droid upgrades==================================================
						else if(hit.transform.gameObject.tag=="sd"){
							slotID=int.Parse(hit.transform.gameObject.name);
							// Each sd slot can be raised to level 5. The cost is for the next
							// level: at level 2 it charges GetDroidCost(3). Without enough
							// credits, Error(3) is raised and nothing changes. RefreshGatherers
							// also runs after an upgrade.
							if(shipDroid[slotID] < 5){
								int droidCost=GetDroidCost(shipDroid[slotID]+1);
								if(GetCredits() >= droidCost){
									RemoveCredits(droidCost);
									shipDroid[slotID]++;
									RefreshShipDroids();
									RefreshGatherers();
								}else{
									Error(3);
								}
							}
						}
						
						else if(hit.transform.gameObject.tag=="gather"){
							slotID=int.Parse(hit.transform.gameObject.name);
						
							
							// Every branch with an item in hand raises Error(0), so this code only
							// takes items out of gather slots. An empty hand selects the item, or
							// with Shift held and the gather menu open, moves it.
							if(holdingItem.id != 0){
								if(gatherStorage[slotID].id == holdingItem.id){
									if(holdingItem.id<300 || holdingItem.id >=2000){
							Error(0);
									}
									else{
							Error(0);
									}
									
								}else if(storage[slotID].id == 0){
								Error(0);
								
								}else{

									Error(0);
								}
							}else if(gatherStorage[slotID].id != 0){
								if(!shifting){
									SelectItemGather(slotID);
								} else if(menuGather.activeSelf){
									StartCoroutine(ShiftClickGather(slotID));
								}
								
								
							}
							
						//Recipes================================================
						}else if(hit.transform.gameObject.tag=="recipe"){

							slotID=int.Parse(hit.transform.gameObject.name);
							print("hit recipe");
							// A recipe click quick-crafts the recipe item when the recipe is
							// unlocked for the current page and craft type, and the hand is either
							// empty or holds the same id below 300. Forge type 0 asks
							// GetRecipeUnlocked0, while type 1 reads recipeUnlocked1 directly.
							if(craftType == 0 ){

								if(GetRecipeUnlocked0(curRecipePage, slotID) == 1){
									print("recipeunlcoked good");
									
									Item recipeItem=GetRecipeItem(curRecipePage, slotID);
									
									if(holdingItem.id == 0 || (holdingItem.id == recipeItem.id && holdingItem.id < 300)){
										StartCoroutine(QuickCraft(recipeItem.id, recipeItem.q));
									}
								}
							}
							
							else if(craftType== 1 && recipeUnlocked1[curRecipePage,slotID]==1){
								print("recipeunlcoked good");
								
								Item recipeItem=GetRecipeItem(curRecipePage, slotID);
								if(holdingItem.id == 0 || (holdingItem.id == recipeItem.id && holdingItem.id < 300)){
									StartCoroutine(QuickCraft(recipeItem.id, recipeItem.q));
								}
							}
						//Craft slots=======================================================
						}
						else if(hit.transform.gameObject.tag=="craft"){
							//Normal Forge
							if(craftType == 0 ){
								// The craft tag serves three workbench types chosen by craftType,
								// all sharing the craft array. Type 0 places or swaps in only ids
								// 101 to 199 and asks CanPlaceCraft first; a matching stackable id
								// merges without that check.
								print("HIT GEAR FORGE");
								slotID=int.Parse(hit.transform.gameObject.name);
								
								if(holdingItem.id != 0){
							
									if(craft[slotID].id == holdingItem.id){
										if(holdingItem.id<300 || holdingItem.id >=2000){
											CombineItemCraft(slotID);
										}
										else{
											//Prevents swapping stone cutter with something that cant be placed
											if(CanPlaceCraft(holdingItem.id)){
												SwapItemCraft(slotID);
											}
										}
									}
									
									else if(craft[slotID].id == 0){
										if(holdingItem.id>100 && holdingItem.id<200 && CanPlaceCraft(holdingItem.id)){
											PlaceItemCraft(slotID);
										}

									}
									else if(holdingItem.id>100 && holdingItem.id<200){
										
										if(CanPlaceCraft(holdingItem.id)){
											SwapItemCraft(slotID);
										}
									}
								}else{
									if(craft[slotID].id != 0){
										print("selecting item from craft. shifting: "+ shifting + "  menuCraft:"+menuCraft.activeSelf);
										// With Shift held, the item moves only while the craft
										// menu is visible; otherwise the click does nothing.
										if(!shifting){
											SelectItemCraft(slotID);
										}
										else if(shifting && menuCraft.activeSelf){
											StartCoroutine(ShiftClickCraft(slotID));
										}
									}else{
										print("no item in craft");
									}
								}
							//Manual Forge
							}else if(craftType == 1 ){
								// Type 1 follows the same rules as type 0, except that placed or
								// swapped-in ids must be 11 to 39.
								slotID=int.Parse(hit.transform.gameObject.name);
								
								if(holdingItem.id != 0){
									
									if(craft[slotID].id == holdingItem.id){
										if(holdingItem.id<300 || holdingItem.id >=2000){
											CombineItemCraft(slotID);
										}
										else{
											//Prevents swapping stone cutter with something that cant be placed
											if(CanPlaceCraft(holdingItem.id)){
												SwapItemCraft(slotID);
											}
										}
									}
									
									else if(craft[slotID].id == 0){
										if(holdingItem.id>10 && holdingItem.id<40 && CanPlaceCraft(holdingItem.id)){
											PlaceItemCraft(slotID);
										}
									}
									else if(holdingItem.id>10 && holdingItem.id<40){
									
										
										if(CanPlaceCraft(holdingItem.id)){
											SwapItemCraft(slotID);
										}
									}
								}else{
									if(craft[slotID].id != 0){
										
										if(!shifting){
											SelectItemCraft(slotID);
										}
										else if(shifting && menuCraft.activeSelf){
											StartCoroutine(ShiftClickCraft(slotID));
										}
										
										
									}else{
										print("no item in craft");
									}
								}
							//Alchemy
							}else if(craftType == 2 ){
								// Type 2 ignores clicks on slot 1. Held ids in the listed set, and
								// ids 750 to 799 and 850 to 899, are refused without a message.
								slotID=int.Parse(hit.transform.gameObject.name);
								if(slotID != 1){
									if(holdingItem.id != 0){
										
										if(holdingItem.id == 449 || holdingItem.id == 448 || holdingItem.id == 598 || holdingItem.id == 648 
										   || holdingItem.id == 347 || holdingItem.id == 712 || holdingItem.id == 713 || holdingItem.id == 714 || holdingItem.id == 812 || holdingItem.id == 725 || holdingItem.id == 726){
										} else {
											
											if(holdingItem.id < 750 || holdingItem.id>=800){
												if(holdingItem.id < 850 || holdingItem.id>=900){
													//Only armour into helm and chest
													if(slotID == 0){
														// Slot 0 takes items from the listed id ranges only
														// while it is empty. Given the outer exclusions, the
														// 700 to 899 range admits only 700 to 749 and 800 to
														// 849. The item must also reach item level 10
														// through GetItemLevel(exp), otherwise Error(12) is
														// raised.
														if((holdingItem.id >=1000 && holdingItem.id<1006 && craft[0].id==0) || 
														(holdingItem.id >=450 && holdingItem.id<456 && craft[0].id==0) || 
														(holdingItem.id >=500 && holdingItem.id<506 && craft[0].id==0) || 
														(holdingItem.id >=600 && holdingItem.id<612 && craft[0].id==0) || 
														(holdingItem.id >=550 && holdingItem.id<562 && craft[0].id==0) || 
														(holdingItem.id >=350 && holdingItem.id<362 && craft[0].id==0) || 
														(holdingItem.id >=400 && holdingItem.id<412 && craft[0].id==0)||
														(holdingItem.id >=300 && holdingItem.id<312 && craft[0].id==0)|| 
														(holdingItem.id >=700 && holdingItem.id<900 && craft[0].id==0)){
															//Put Prevention if not top level
															if(GetItemLevel(holdingItem.exp)>=10){
																PlaceItemCraft(slotID);
															}else {
																print("itemlevel is"+ GetItemLevel(holdingItem.exp)+" exp:"+holdingItem.exp);
																Error(12);
															}
														}
														//Only can place gears into feet slot
													} else if(slotID == 2 && holdingItem.id >= 89 && holdingItem.id<92 && craft[2].id == 0){
														// Slot 2 takes only ids 89 to 91, and only while it
														// is empty.
														PlaceItemCraft(slotID);
													}
												}
											}
										}
									}else{
										// With an empty hand, a filled slot is picked up, or
										// shift-moved while the craft menu is visible, as in the
										// other workbenches.
										if(craft[slotID].id != 0){
											if(!shifting){
												SelectItemCraft(slotID);
											}
											else if(shifting && menuCraft.activeSelf){
												StartCoroutine(ShiftClickCraft(slotID));
											}
											
										}else{
											print("no item in craft");
										}
									}
								}
								
							}
							
							//Alchemy Table =================================================================
						}else if(hit.transform.gameObject.tag=="alchemy"){
							
								print("HIT alchemy FORGE");
								// The alchemy tag uses the same craft array but places or swaps in
								// only ids below 100. With an empty hand it picks the item up and
								// has no Shift handling.
								slotID=int.Parse(hit.transform.gameObject.name);
								
								if(holdingItem.id != 0){
									
									if(craft[slotID].id == holdingItem.id){
										if(holdingItem.id<300 || holdingItem.id >=2000){
											CombineItemCraft(slotID);
										}
										else{
											//Prevents swapping stone cutter with something that cant be placed
											if(CanPlaceCraft(holdingItem.id)){
												SwapItemCraft(slotID);
											}
										}
									}else if(craft[slotID].id == 0 && holdingItem.id<100 && CanPlaceCraft(holdingItem.id)){
										PlaceItemCraft(slotID);
									}
									else if(holdingItem.id<100 && CanPlaceCraft(holdingItem.id)){
										SwapItemCraft(slotID);
									}
								}else{
									if(craft[slotID].id != 0){
										print("selecting item from craft");
										SelectItemCraft(slotID);
									}else{
										print("no item in craft");
									}
								}

							
							}else if(hit.transform.gameObject.tag=="mod"){
							// Mod slots hold only ids 300 to 999. Other held ids are ignored, an
							// empty slot receives the item and a filled one swaps. With an empty
							// hand, only an item in that range is picked up.
							slotID=int.Parse(hit.transform.gameObject.name);
							
							if(holdingItem.id != 0){
								
								if(holdingItem.id<300 || holdingItem.id >=1000){
									// Only moddable items are accepted
								}else if(modSlot[slotID].id == 0){
									PlaceItemMod(slotID);
								}
								
								else SwapItemMod(slotID);
								
								
							}else{
								if(modSlot[slotID].id>=300 && modSlot[slotID].id < 1000){
								SelectItemMod(slotID);
								}
							}
							
							//Quest slots================================================
						}else if(hit.transform.gameObject.tag=="quest"){
							// Type 1 quests collect numberOf units of item thingID, with numberOf2
							// as progress. Delivering more than needed leaves the rest in hand:
							// with a target of 10, progress 7 and 5 held, 3 are taken, 2 stay held
							// and progress becomes 10. Holding 2 instead raises progress to 9 and
							// empties the hand.
							slotID=int.Parse(hit.transform.gameObject.name);
							
							// Material
							if(quest[slotID].type==1){
								
								if(quest[slotID].thingID==holdingItem.id){
									if(quest[slotID].numberOf2<quest[slotID].numberOf)
									{
										//if even a remainder
										if(quest[slotID].numberOf2+holdingItem.q>=quest[slotID].numberOf){
											//done
											GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/questp"), Menuu.soundLevel/10);
											Instantiate(Resources.Load("clickBurst"), new Vector3(inventoryQuestIcon[slotID].transform.position.x,inventoryQuestIcon[slotID].transform.position.y, 0), Quaternion.identity);
											
											// Only the missing amount is removed from the held
											// stack.
											holdingItem.q-=quest[slotID].numberOf-quest[slotID].numberOf2;
											
											quest[slotID].numberOf2=quest[slotID].numberOf;
											
											RefreshHoldingSlot();
											
											RefreshQuestProgress();
											
										}
										
										//Just updates, not done
										else {
											
											GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
											
											quest[slotID].numberOf2+=holdingItem.q;
											
											holdingItem=EmptyItem();
											
											RefreshQuestProgress();
											RefreshHoldingSlot();
											
										}
									}
								}else{
									// A finished quest, where progress equals the target, goes to
									// SelectItemQuest when clicked with an empty hand.
									if(holdingItem.id == 0){
										print(quest[slotID]+" "+quest[slotID].numberOf2);
										if(quest[slotID].numberOf == quest[slotID].numberOf2){
											SelectItemQuest(slotID);
										}
									}
								}
								
								//Level
							}else if(quest[slotID].type==2){
								// Type 2 quests take no items. An empty-hand click selects them
								// once progress equals the target.
								if(holdingItem.id == 0){
									print(quest[slotID]+" "+quest[slotID].numberOf2);
									if(quest[slotID].numberOf == quest[slotID].numberOf2){
										SelectItemQuest(slotID);
									}
								}
							}
							// TELEPORT
						} else if(hit.transform.gameObject.tag == "planet"){
							// Selecting a planet needs a positive portalUses count or -1. The
							// selector moves to that planet's planetGuard position while keeping
							// its own z, and the material mat/planet plus the index is loaded.
							// Both copies of the name, hostility and portal-use labels are filled.
							slotID = int.Parse(hit.transform.gameObject.name);
							if(portalUses[slotID] > 0 || portalUses[slotID] == -1){
								GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel/10);
								planetSelector.transform.position = new Vector3(planetGuard[slotID].transform.position.x, planetGuard[slotID].transform.position.y, planetSelector.transform.position.z);
								curPlanet=slotID;
								planetObj.GetComponent<Renderer>().material=(Material)Resources.Load("mat/planet"+curPlanet);
								planetObj.GetComponent<Animation>().Play();
								
								txtPlanetName[0].text=string.Empty+GetPlanetName(curPlanet);
								txtPlanetName[1].text=txtPlanetName[0].text;
								
								txtHostile[0].text="Hostile Lv."+GetPlanetHostile(curPlanet);
								txtHostile[1].text=txtHostile[0].text;
								
								// A value of -1 is shown as Infinite; positive counts are shown as
								// numbers.
								if(portalUses[curPlanet] > 0){
									txtPortalUses[0].text ="Portal Uses: "+portalUses[curPlanet];
									txtPortalUses[1].text=txtPortalUses[0].text;
								}else if(portalUses[curPlanet] == -1){
									txtPortalUses[0].text ="Portal Uses: Infinite";
									txtPortalUses[1].text=txtPortalUses[0].text;
								}
							}

							
							
						}else if(hit.transform.gameObject.tag=="combat"){
							slotID=int.Parse(hit.transform.gameObject.name);
							
							if(holdingItem.id != 0){
								
								// Combat chip slots store ids only. A chip identical to the held
								// one is left alone, an empty slot receives the held chip and a
								// different chip is swapped. With an empty hand, a filled slot is
								// picked up.
								if(combatChips[slotID] == holdingItem.id){
									// Same chip already in this slot
								}else if(combatChips[slotID] == 0){
									// Place in empty space
									PlaceCombatChip(slotID);
								}else{
									// Swap hand with chip
									SwapCombatChip(slotID);
								}
							}else if(combatChips[slotID] != 0){
								
								SelectCombatChip(slotID);
							}
							

							
							// Inventory Slots ==============================================
							
						}else{
							// This branch handles a main inventory slot. The emblem, trash and
							// prism modes take priority over normal moves and ignore clicks made
							// while holding an item.
							slotID=int.Parse(hit.transform.gameObject.name);
							
							// Emblem forging
							if(emblemForging){
								if(holdingItem.id != 0){
									
								}else{
									
									// Emblem forging needs a stack of at least 10 with an id below
									// 37. Any other slot calls EmblemForging, the same call the
									// bEmblem button makes, and clears emblemAgain.
									if(inventory[slotID].q >= 10 && inventory[slotID].id < 37){
										ForgeEmblem(slotID);
									}else{
										EmblemForging();
										emblemAgain=false;
									}
								}
							}else if(trashing){
								if(holdingItem.id != 0){
								
								}else{
									//Player can't throw away wings
									if(inventory[slotID].id != 52 && inventory[slotID].id != 51 && slotID < 36){
										TrashItem(slotID);
									}else{
										Trasher();
										trashAgain=false;
									}
								}
							}else if(prisming){
								if(holdingItem.id != 0){
									
								}else{
									
									// Prisming works only on ids 86 to 88. Other slots call
									// Prismer and clear prismAgain.
									if(inventory[slotID].id > 85 && inventory[slotID].id < 89 ){
										PrismItem(slotID);
									}else{
										Prismer();
										prismAgain=false;
									}
								}
							}else if(holdingItem.id != 0){
								// Existing items
								
								//Stackable
								if(inventory[slotID].id == holdingItem.id){
									// Normal moves follow the shared stack rule. With an empty
									// hand, a click picks the item up; with Shift held, it moves
									// the item to storage if that menu is open, else to the craft
									// menu if CanPlaceCraft allows.
									if(holdingItem.id<300 || holdingItem.id >=2000){
										CombineItem(slotID);
									}
									else{
										SwapItem(slotID);
									}
									
								}else if(inventory[slotID].id == 0){
									// Place in empty space
									PlaceItem(slotID);
								}else{
									// Swap hand with inventory
									SwapItem(slotID);
								}
							}else if(inventory[slotID].id != 0){
								if(!shifting){
								SelectItem(slotID);
								}else if(menuStorage.activeSelf){
									StartCoroutine(ShiftClick(slotID));
								}else if(menuCraft.activeSelf){
									if(CanPlaceCraft(inventory[slotID].id)){
										StartCoroutine(ShiftClick2(slotID));
									}
								}
							}
							
						}
						
						
						//============================================================
						
						
					}else if(hit.transform.gameObject.layer==17){
						// Clicks on layer 17 drop the held item. droppingItem is set before
						// DropItem, so further clicks here do nothing until the flag is cleared.
						if(holdingItem.id!=0 && !droppingItem){
							droppingItem = true;
							
							DropItem();
							
							
						}
					}else{
						// UI BUTTONS ==============================================================
						switch(hit.transform.gameObject.name){
							
						// bRecipe and bRecipe2 switch between the recipe list and the craft panel,
						// running RefreshRecipe or CraftCheck first.
						case "bRecipe2":
							CraftCheck();
							menuRecipe.SetActive(false);
							menuCraft.SetActive(true);
							break;
							
						case "bRecipe":
							RefreshRecipe();
							menuCraft.SetActive(false);
							menuRecipe.SetActive(true);
							
							break;
							
						case "bRecUp":
							RecipeUp();
							break;
							
						case "bRecDown":
							RecipeDown();
							break;
						case "bPlanetTele":
							PlanetTele();
							break;
							
						case "bChallenge":
							ChallengeUp();
							break;
							
						case "bStorageU":
							UpgradeStorage();
							break;
							
						case "bShuffle":
							Shuffle();
							break;
							
							
						// page0 to page11 pass their number to SelectPage.
						case "page0":
							SelectPage(0);
							
				
							break;
						case "page1":
							SelectPage(1);
				
							break;
						case "page2":
							SelectPage(2);
				
							break;
						case "page3":
							SelectPage(3);
				
							break;
						case "page4":
							SelectPage(4);
							break;
						case "page5":
							SelectPage(5);
							break;
						case "page6":
							SelectPage(6);
							break;
						case "page7":
							SelectPage(7);
							break;
						case "page8":
							SelectPage(8);
							break;
						case "page9":
							SelectPage(9);
							break;
						
						case "page10":
							SelectPage(10);
							break;
						case "page11":
							SelectPage(11);
							break;						
						case "bEmblem":
							
							//(If holding item is emminent)
							if(holdingItem.id == 0){
								// bEmblem, bTrasher and bPrism respond only when the hand is
								// empty.
								EmblemForging();
								emblemAgain=false;
							}
							
							break;
						case "bTrasher":
							
							//(If holding item is emminent)
							if(holdingItem.id == 0){
								Trasher();
								trashAgain=false;
							}
							
						
							break;
							
						case "bPrism":
							
							//(If holding item is emminent)
							if(holdingItem.id == 0){
								Prismer();
								prismAgain=false;
							}
							
							
							break;
						
							// The different forge types
						case "bCraft":
							// All three craft buttons play the click sound and then call the same
							// Craft method.
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							Craft();
							break;
						
						case "bCraftAlch":
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							Craft();
							break;
						
						case "bCraftCook":
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							Craft();
							break;
						
						
						
						// bAddMod0 to bAddMod2 call AddMod with their index.
						case "bAddMod0":
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							AddMod(0);
							break;
							
						case "bAddMod1":
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							AddMod(1);
							break;

						case "bAddMod2":
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							AddMod(2);
							break;

							// Arena Boss Select
							
						case "bb0":
							// bb0 to bb4 pass index 0 to 4 to SelectArenaBoss.
							SelectArenaBoss(0);
							break;
							
						case "bb1":
							SelectArenaBoss(1);
							break;
							
						case "bb2":
							SelectArenaBoss(2);
							break;
							
						case "bb3":
							SelectArenaBoss(3);
							break;
							
						case "bb4":
							SelectArenaBoss(4);
							break;

						default:
							// A click on any other non-slot object calls the active mode's method
							// and clears its again flag, the same calls an invalid slot click
							// makes.
							if(emblemForging){
								EmblemForging();
								emblemAgain=false;
							}
							
							if(trashing){
								Trasher();
								trashAgain=false;
							}
							
							if(prisming){
								Prismer();
								prismAgain=false;
							}
							
							break;
						}
						
					}
					
				}
				
				
			}else if(Input.GetMouseButtonDown(0)){
				//LEFT clicking
				if(buildMode){
						// A left click in build mode places one block from curBlockSlot, and only
						// while that stack still has items.
						if(inventory[curBlockSlot].q>0 ){
							int xpos = (int)hoverBuild.transform.position.x;
							int ypos = (int)hoverBuild.transform.position.y;
							
							// The world position maps to a 64 by 64 grid of 4-unit cells offset by
							// 62. For example, x = 10 gives (10+62)/4 = 18, while x = 194 gives 64
							// and is rejected. C# integer division truncates toward zero, so every
							// x from -65 to -59 lands in cell 0.
							int cellX=(xpos+62)/4;
							int cellY=(ypos+62)/4;
							if(cellX<64 && cellX >=0 && cellY<64 && cellY >=0){
								
								// Ids 2200 to 2299 are walls, placed through WallManager only
								// where the wall grid cell is 0.
								if(curBlockID>=2200 && curBlockID < 2300){
									if(chunkWorldWall.grid[cellX,cellY]==0){
										
										// PlaceTile receives x, y and the block id packed into one
										// int array, because SendMessage carries a single
										// argument.
										int[] tileArgs =new int[]{ xpos, ypos,  curBlockID};
										
										WallManager.SendMessage("PlaceTile", tileArgs);
										
										hoverBuild.SendMessage("Refresh");
										
										GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/emblem"), Menuu.soundLevel/10);
										
										inventory[curBlockSlot].q-=1;
										RefreshSlot(curBlockSlot);
										
										// When the stack runs out, build mode ends and the hover
										// sprite and curBlockID are reset as they are by the B
										// key.
										if( inventory[curBlockSlot].q <= 0 && buildMode){
											
											ExitBuildMode();
											
											hoverSprite.GetComponent<Renderer>().material=(Material)Resources.Load("mat/trans");
											
											
												curBlockID=0;
											
											
										}
									}
								}
								else if(curBlockID >= 2100 || curBlockID>=2400){
									
									// After the wall range, this branch takes ids 2100 to 2199 and
									// 2300 up. They go to PlaceTileSpecial and need both the
									// ground grid and the special grid empty at the cell.
									if(chunkWorld.gridSpecial[cellX,cellY]==0 && chunkWorld.grid[cellX,cellY]==0){
										// Block 2107 is refused with Error(11) while gatherer is
										// set.
										if(curBlockID == 2107 && gatherer){
											Error(11);
										}else{
										int[] tileArgs =new int[]{ xpos, ypos, curBlockID};
										
										TileManager.SendMessage("PlaceTileSpecial", tileArgs);
										
										hoverBuild.SendMessage("Refresh");
										
										GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/emblem"), Menuu.soundLevel/10);
										
										inventory[curBlockSlot].q-=1;
										RefreshSlot(curBlockSlot);
										
										if( inventory[curBlockSlot].q <= 0 && buildMode){
											
											ExitBuildMode();
											
											hoverSprite.GetComponent<Renderer>().material=(Material)Resources.Load("mat/trans");
											
												curBlockID=0;
											
											
										}
										}
									}
									
								}else if(curBlockID>=2000){
									
									// Ids 2000 to 2099 are ground tiles, placed through PlaceTile
									// with the same empty-cell test. Ids below 2000 place nothing.
									if(chunkWorld.grid[cellX,cellY]==0 && chunkWorld.gridSpecial[cellX,cellY]==0){
										int[] tileArgs =new int[]{ xpos, ypos, curBlockID};
										
										TileManager.SendMessage("PlaceTile", tileArgs);
										
										hoverBuild.SendMessage("Refresh");
										
										GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/emblem"), Menuu.soundLevel/10);
										
										inventory[curBlockSlot].q-=1;
										RefreshSlot(curBlockSlot);
										
										if( inventory[curBlockSlot].q <= 0 && buildMode){
											
											ExitBuildMode();
											
											hoverSprite.GetComponent<Renderer>().material=(Material)Resources.Load("mat/trans");
											
											
												curBlockID=0;
											
											
										}
									}
								}
								
							}
						
				}
			} else{
					// Outside the inventory and build mode, a left click also tries the same droid
					// activation as the Droid button.
					if(hoveringobj && !dead){
						
						if(!activated[0] && inventory[42].id >= 1000)
							ActivateDroid(0);
						else if(!activated[1] && inventory[43].id >= 1000)
							ActivateDroid(1);
						else if(!activated[2] && inventory[44].id >= 1000)
							ActivateDroid(2);
					}
				
					// A 7-unit raycast then matches world buttons and dialogue objects by name.
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (ray, out hit, 7)) {
						switch(hit.transform.gameObject.name){
						case "bMainMenu":
							SelectedOption();
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							MainMenu();
							break;

						case "bClone":
							SelectedOption();
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/bHit"), Menuu.soundLevel/10);
							Clone();
							break;
						
						case "bAccept":
							menuUnlocked.SetActive(false);
							break;
						
						// p0 to p5 select a chest, spawn the pclicky effect at the hit object's x
						// and y with z set to 0, and send Clicky. DontRequireReceiver means
						// objects without that method log no error.
						case "p0":
							SelectChest(0);
							Instantiate(Resources.Load("pclicky"), new Vector3(hit.transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
							hit.transform.gameObject.SendMessage("Clicky", SendMessageOptions.DontRequireReceiver);
							
							break;
						case "p1":
							SelectChest(1);
							Instantiate(Resources.Load("pclicky"), new Vector3(hit.transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
							hit.transform.gameObject.SendMessage("Clicky", SendMessageOptions.DontRequireReceiver);
							
							break;
						case "p2":
							SelectChest(2);
							Instantiate(Resources.Load("pclicky"), new Vector3(hit.transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
							hit.transform.gameObject.SendMessage("Clicky", SendMessageOptions.DontRequireReceiver);
							
							break;
						case "p3":
							SelectChest(3);
							Instantiate(Resources.Load("pclicky"), new Vector3(hit.transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
							hit.transform.gameObject.SendMessage("Clicky", SendMessageOptions.DontRequireReceiver);
							
							break;
						case "p4":
							SelectChest(4);
							Instantiate(Resources.Load("pclicky"), new Vector3(hit.transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
							hit.transform.gameObject.SendMessage("Clicky", SendMessageOptions.DontRequireReceiver);
							
							break;
						case "p5":
							SelectChest(5);
							Instantiate(Resources.Load("pclicky"), new Vector3(hit.transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
							hit.transform.gameObject.SendMessage("Clicky", SendMessageOptions.DontRequireReceiver);
							
							break;
						case "talking":
							// While MenuTalking.isWriting is set, the click is passed to the
							// talking menu as Click; otherwise Talk(curA, curB, curC) is called.
							if(MenuTalking.isWriting){
								menuTalking.SendMessage("Click");
							}
							else Talk(curA, curB, curC);
							
							break;

						case "bChoice0":
							SelectChoice(0);
							break;
							
						case "bChoice1":
							SelectChoice(1);
							break;
							
						case "bChoice2":
							SelectChoice(2);
							break;
						

						default:
							
							break;
						}
						
					}
				}
				
			}
			
			
				// Pushing the Attack axis below -0.5 enters combat mode. combatMode is set at
				// once, so the coroutine starts only once while the axis stays held. Unlike a
				// right click, this path does not check combatSwitching, the inventory or slot 36.
				if(Input.GetAxis("Attack") < -.5 && !combatMode){
					combatMode=true;
				
					StartCoroutine(EnterCombatMode());
			
				}

			// RIGHT CLICKING ==============================================================
			if(Input.GetMouseButtonDown(1) || Input.GetButtonDown("CombatMode")){
				// A right click or CombatMode acts on the world only when no open inventory,
				// combat switch, death, conversation, item use or PlayerScript.beamed blocks it.
				// With the inventory open, it becomes a slot action instead.
				if(!inventoryOpen && !combatSwitching && !dead && !talking && !usingItem && !PlayerScript.beamed){
					
					if(buildMode){
						
						// In build mode, a right click removes one thing at the hovered cell,
						// checked in order: ground tile, special tile, then wall. The cell math
						// matches placement.
						int xpos = (int)hoverBuild.transform.position.x;
						int ypos = (int)hoverBuild.transform.position.y;
						
						
						int cellX=(xpos+62)/4;
						int cellY=(ypos+62)/4;
						if(cellX<64 && cellX >=0 && cellY<64 && cellY >=0){
							if(chunkWorld.grid[cellX,cellY]!=0){
								
								int[] tileArgs =new int[]{ xpos,ypos};
								TileManager.SendMessage("DestroyTile", tileArgs); 
								
								
								hoverBuild.SendMessage("Refresh");
								
								GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/emblem"), Menuu.soundLevel/10);
								
							}else if(chunkWorld.gridSpecial[cellX,cellY]!=0){
								int[] tileArgs =new int[]{ xpos,ypos};
								
								TileManager.SendMessage("DestroyTileSpecial", tileArgs); 
								
								
								hoverBuild.SendMessage("Refresh");
								
								GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/emblem"), Menuu.soundLevel/10);
								
							}else if(chunkWorldWall.grid[cellX,cellY]!=0){
								int[] tileArgs =new int[]{ xpos,ypos};
								
								WallManager.SendMessage("DestroyTile", tileArgs); 
								
								
								hoverBuild.SendMessage("Refresh");
								
								GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load("Au/emblem"), Menuu.soundLevel/10);
								
							}
						}
					}else {
						
						// combatSwitching is raised before either coroutine starts, so repeated
						// presses are ignored. Entering requires an item in slot 36; when that
						// slot is empty, the flag is lowered here because no coroutine runs.
						combatSwitching=true;
						if(combatMode){
							
							StartCoroutine(ExitCombatMode());
						}else{
							
							
							if(inventory[36].id!=0){
								combatMode=true;
								
								StartCoroutine(EnterCombatMode());
							}else combatSwitching = false;
						}
					}
				} else if(inventoryOpen){
					// Right-click slot actions use a 5-unit raycast.
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (ray, out hit, 5)) {
						if(hit.transform.gameObject.layer==16){
							//Storage slots============================================================
							if(hit.transform.gameObject.tag=="storage"){
								slotID = int.Parse(hit.transform.gameObject.name);
								
								// This uses the same paged index as the left click: slot plus
								// curStoragePage*30.
								int storageIndex=slotID+curStoragePage*30;
								if(holdingItem.id != 0){
									// Picked up an item
									
									if(holdingItem.id<300 || holdingItem.id >=2000){
										// With a stackable item held, a right click places a
										// single unit when the slot is empty or holds the same id
										// with fewer than 9999 units; otherwise it swaps.
										if(storage[storageIndex].id == 0 || (storage[storageIndex].id == holdingItem.id && storage[storageIndex].q < 9999)){
											//Stackable
											PlaceOneItemStorage(slotID);
											
										}else{
											//Swap if cant place
											SwapItemStorage(slotID);
										}
									}else{
										if(storage[storageIndex].id == 0){
											PlaceItemStorage(slotID);
										}else SwapItemStorage(slotID);
									
									}
									
								}else if(storage[storageIndex].id<300 || storage[storageIndex].id >=2000)
								{
									// With an empty hand, stackable ids are split. Id 0 also
									// counts as below 300, so an empty slot reaches
									// SplitItemStorage too. Other items are picked up whole.
									SplitItemStorage(slotID);
									
								}else{
									
									SelectItemStorage(slotID);
								}
								
								}else if(hit.transform.gameObject.tag=="stat"){

							}else if(hit.transform.gameObject.tag=="sd"){

							}else if(hit.transform.gameObject.tag=="quest"){

							}else if(hit.transform.gameObject.tag=="mod"){
							// Mod slots behave exactly as on a left click.
							slotID=int.Parse(hit.transform.gameObject.name);
							
							if(holdingItem.id != 0){
								
								if(holdingItem.id<300 || holdingItem.id >=1000){
									// Only moddable items are accepted
								}else if(modSlot[slotID].id == 0){
									PlaceItemMod(slotID);
								}
								else SwapItemMod(slotID);
								
								
							}else{
								if(modSlot[slotID].id >= 300 && modSlot[slotID].id < 1000){
								SelectItemMod(slotID);
								}
							}
						}else if(hit.transform.gameObject.tag=="gather"){
							// Gather slots refuse any held item with Error(0). An empty hand calls
							// SelectItemGather whether or not the slot holds an item.
							slotID = int.Parse(hit.transform.gameObject.name);
							
							if(holdingItem.id != 0){
								if(holdingItem.id<300 || holdingItem.id >=2000){
									if(gatherStorage[slotID].id == 0 || (gatherStorage[slotID].id == holdingItem.id && gatherStorage[slotID].q < 9999)){
										
										Error(0);
										
									}else{
										
										Error(0);
									}
								}else{
									if(gatherStorage[slotID].id == 0){
										
										Error(0);
									}else Error(0);
									
								}
								
							}else
								SelectItemGather(slotID);
							}else if(hit.transform.gameObject.tag=="craft"){
								// A right click places one unit only for stackable held ids 101 to
								// 199 that CanPlaceCraft allows, into an empty or same-id slot
								// holding fewer than 9999 units. A different filled slot swaps
								// under the same id limits.
								slotID = int.Parse(hit.transform.gameObject.name);
								
								if(holdingItem.id != 0){
										// Picked up an item
										
										if(holdingItem.id<300 || holdingItem.id >=2000){
											if(CanPlaceCraft(holdingItem.id)){
												if(craft[slotID].id == 0 || (craft[slotID].id == holdingItem.id && craft[slotID].q < 9999)){
											//Stackable
											if(holdingItem.id>100 && holdingItem.id<200){
												PlaceOneItemCraft(slotID);
											}
											
												}else{
													//Swap if cant place
													if(holdingItem.id>100 && holdingItem.id<200 && CanPlaceCraft(holdingItem.id)){
														SwapItemCraft(slotID);
													}
												}
											}
										}
										
										
										
									}else{
										// With an empty hand, ids 300 to 1999, or any slot from 3
										// up, are picked up whole; other slots are split.
										if((craft[slotID].id>=300 && craft[slotID].id<2000) || slotID>=3){
											SelectItemCraft(slotID);
										}else{
											SplitItemCraft(slotID);
										}
									}
								
									//===========================================================================================
									
								}else if(hit.transform.gameObject.tag=="planet" || hit.transform.gameObject.tag=="recipe" || hit.transform.gameObject.tag=="combat"){

								}else{
									// Planet, recipe and combat tags have no right-click action.
									// Any other tag is a main inventory slot, handled like a
									// storage right click.
									slotID = int.Parse(hit.transform.gameObject.name);
								
								if(holdingItem.id != 0){
									// Picked up an item
									
									if(holdingItem.id<300 || holdingItem.id >=2000){
										if(inventory[slotID].id == 0 || (inventory[slotID].id == holdingItem.id && inventory[slotID].q < 9999)){
											//Stackable
											
											PlaceOneItem(slotID);
											
										}else{
											//Swap if cant place
											SwapItem(slotID);
										}
									}else{

										if(inventory[slotID].id == 0){
											PlaceItem(slotID);
										}else SwapItem(slotID);
									}
									
								}else if(inventory[slotID].id<300 || inventory[slotID].id>=2000
							)
							{
								SplitItem(slotID);
								
							}else{
								
								SelectItem(slotID);

								}
							}
							
							
						}
					}
				}
			}

		}}
		
		
	}
}
