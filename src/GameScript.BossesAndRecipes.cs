/*
 * Handles boss events, world-event banners, portal changes, quick crafting, recipe paging and the
 * paid challenge level for the game controller. The spawn triggers (Bully, Scarab, WormBoss)
 * advance counters and broadcast "BOSS" or "EPICTEXT" RPCs to every peer, then network-instantiate
 * the enemy from the calling peer; the Boss coroutine plays the shake, cry and dialogue that
 * follow. QuickCraft maps a product id to three material ids, locates each through ItemExistsSlot
 * or ItemExistsCraft, consumes one of each and puts the product in the held item. GetRecipeItem
 * turns a recipe page and button into an item, and RecipeUp/RecipeDown/RefreshRecipe keep
 * curRecipePage in range for the current craftType. Portal and challenge changes run on the
 * receiving peer, which then mirrors the new values to the others through a second RPC.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Plays the staging for event a: camera shake, a cry for 0–3 and 12, then after half a second
	/// a Talk line, and after three more seconds the shake is stopped. Values with no branch, such
	/// as 4–9, get only the shake.
	/// </summary>
	IEnumerator Boss (int a)
	{
		Camera.main.GetComponent<Animation>().Play("shake");
		if (a == 0) {
			// Volume is soundLevel / 10, so a level of 7 plays at 0.7.
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/urugorak"), Menuu.soundLevel / 10f);       
		} else if (a == 1) {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/hivemind"), Menuu.soundLevel / 10f);       	
		} else if (a == 2) {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/scarab"), Menuu.soundLevel / 10f); 
		} else if (a == 3) {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bullyScream"), Menuu.soundLevel / 10f);
		}
		
		if (a == 12) {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bullyScream"), Menuu.soundLevel / 10f);
		}
		
		
		yield return new WaitForSeconds(.5f);
		// When curAllegiance is 0, allegianceQuest is at least 10 and choice is 2, no dialogue is
		// started, though the shake still runs and is reset.
		if (Menuu.curAllegiance == 0 && allegianceQuest >= 10 && choice == 2) {
			
			
		}  else {
			// Each event picks a Talk line: 0→0, 1→3, 2→6, 3→9, 10→17, 11→18, 12→19, 13→20, 14→21.
			// EnterTalking2 is started before Talk for every one of them.
			if (a == 0) { //urugorak
				StartCoroutine(EnterTalking2 ());
				Talk(99, 0, 0);     
			} else if (a == 1) { //hivemind
				StartCoroutine(EnterTalking2 ());
				Talk(99, 3, 0);  
			} else if (a == 2) { //scarab
				StartCoroutine(EnterTalking2 ());
				Talk(99, 6, 0);  
			} else if (a == 3) { //bully
				StartCoroutine(EnterTalking2 ());
				Talk(99, 9, 0);  
			} else if (a == 10) { //first wormboss
				StartCoroutine(EnterTalking2 ());
				Talk(99, 17, 0);  
			} else if (a == 11) { //sandboss
				StartCoroutine(EnterTalking2 ());
				Talk(99, 18, 0);    	
			} else if (a == 12) { //bully warn
				StartCoroutine(EnterTalking2 ());
				Talk(99, 19, 0);    	
			} else if (a == 13) { //scarab warn
				StartCoroutine(EnterTalking2 ());
				Talk(99, 20, 0);   
			} else if (a == 14) { //plague attack
				StartCoroutine(EnterTalking2 ());
				Talk(99, 21, 0);    	
			}
		}
		 
		yield return new WaitForSeconds(3f);
		// Stopping the animation can leave the camera tilted, so its rotation is zeroed
		// explicitly.
		Camera.main.GetComponent<Animation>().Stop();
		Camera.main.transform.eulerAngles = new Vector3(0, 0, 0);
	}
	
	public void Plague() {
		// RPCMode.All runs EPICTEXT on the sender too, so the local player sees the banner.
		GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 14);
	}
	
	public void Plague2() {
		GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 15);
	}
	
	/// <summary>
	/// Each call has a one-in-three chance (Random.Range on ints excludes 3) and needs
	/// endPortal[1], which is also the spawn anchor. Successful rolls take bullyCounter 1 → banner
	/// 7, 2 → banner 8, 3 → boss 3 plus a bully 5 units above the portal.
	/// </summary>
	public void Bully() {
		int r = Random.Range(0, 3);
		if (r == 0 && endPortal[1] != null) {
			bullyCounter++;
			
			if (bullyCounter > 2) {
				// Resetting to -99 means 102 more successful rolls are needed before the counter
				// reaches 3 again; the first 99 of them broadcast nothing.
				bullyCounter = -99;
				//boss
				GetComponent<NetworkView>().RPC("BOSS", RPCMode.All, 3);
				Network.Instantiate(Resources.Load("e/bully"), new Vector3(endPortal[1].transform.position.x, endPortal[1].transform.position.y + 5f, 0), Quaternion.identity, 0); 
			} else if (bullyCounter > 1) {
				//set for bully spawn
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 8);
			} else if (bullyCounter > 0) {
				//warn
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 7);
			}
			
		}
	}
	
	/// <summary>
	/// The roll gets likelier with challengeLevel: one in three at 0, one in two at 1, every call
	/// at 2 or above.
	/// </summary>
	public void Scarab() {
		int r = 0;
		if (challengeLevel == 0) {
			r = Random.Range(0, 3);
		} else if (challengeLevel == 1) {
			r = Random.Range(0, 2);
		} else {
			r = 0;
		}
		if (r == 0) {
			scarabCounter++;
		
			if (scarabCounter > 2) {
				// Resetting to 0 makes the warn, set and spawn cycle repeat every three successful
				// rolls, with the scarab dropped 50 units above the local player.
				scarabCounter = 0;
				//spawn boss
				GetComponent<NetworkView>().RPC("BOSS", RPCMode.All, 2);
				Network.Instantiate(Resources.Load("e/scarab"), new Vector3(MenuScript.player.transform.position.x , MenuScript.player.transform.position.y + 50f, 0), Quaternion.identity, 0); 
			} else if (scarabCounter > 1) {
				//set for spawn
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 5);
			} else if (scarabCounter > 0) {
				//warn
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 4);
			}
		}
	}

	/// <summary>
	/// Fires once wormBossCounter is at least 5. Setting it to -50 afterwards means it must rise by
	/// 55 before this can fire again.
	/// </summary>
	public void WormBoss() {
		if (wormBossCounter >= 5) {
			GetComponent<NetworkView>().RPC("BOSS", RPCMode.All, 0);
			Network.Instantiate(Resources.Load("e/millipede"), new Vector3(MenuScript.player.transform.position.x + 35f, MenuScript.player.transform.position.y + 50f, 0), Quaternion.identity, 0); 
			// At challengeLevel 3 a second millipede spawns mirrored on the left, 10 units higher.
			if (challengeLevel > 2) {
				Network.Instantiate(Resources.Load("e/millipede"), new Vector3(MenuScript.player.transform.position.x - 35f, MenuScript.player.transform.position.y + 60f, 0), Quaternion.identity, 0); 
			}
			wormBossCounter = -50;
		}
	}

	
	/// <summary>
	/// Adds 0.1 to immobile every 0.1 s until it reaches 2.0, so from 0 the wait lasts about two
	/// seconds. After that the interaction is completed and the player is released.
	/// </summary>
	IEnumerator TickWait()
	{
		while(immobile < 2.0f) {
			immobile += .1f;
			yield return new WaitForSeconds(0.1f);  
		}
		barImmobile.SetActive(false);
		
		// A player with no hp left, or with no current interaction object, skips completion and is
		// only released.
		if (hp > 0 && PlayerScript.curInteractObj ) {
			if (Network.isServer) {
				// The server calls Complete locally by SendMessage, with RPCMode.Server as the
				// argument, while a client asks the server to run it through the object's
				// NetworkView.
				PlayerScript.curInteractObj.SendMessage("Complete", RPCMode.Server, SendMessageOptions.DontRequireReceiver);
			} else {
				PlayerScript.curInteractObj.GetComponent<NetworkView>().RPC("Complete", RPCMode.Server);
			}
			MenuScript.player.SendMessage("ResetCurNPC");
			// Clearing the reference after ResetCurNPC stops a later TickWait from completing the
			// same object again.
			PlayerScript.curInteractObj = null;
		}
		
		yield return new WaitForSeconds(.2f);
		// The extra 0.2 s passes before UnImmobile is sent to the player.
		MenuScript.player.SendMessage("UnImmobile");
		 
		
	}
	
	public void CheckObjectives() {
	}
	
	
	
	/// <summary>
	/// Toggles the stored fullscreen flag. A stored 0 switches to fullscreen at the monitor's
	/// current resolution and stores 1; any other value leaves fullscreen and stores 0. Both labels
	/// always show the same text.
	/// </summary>
	void Fullscreen() {
		fullscreen = PreviewLabs.PlayerPrefs.GetInt("fullscreen");
		if (fullscreen == 0) {
			fullscreen = 1;
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			txtfullscreen[0].text = "Fullscreen: ON";
			txtfullscreen[1].text = txtfullscreen[0].text;
		} else {
			txtfullscreen[0].text = "Fullscreen: OFF";
			txtfullscreen[1].text = txtfullscreen[0].text;
			fullscreen = 0;
			Screen.fullScreen = false;
		}
		PreviewLabs.PlayerPrefs.SetInt("fullscreen", fullscreen);
		
	}
	
	/// <summary>
	/// Steps musicLevel down when a is 0 and up otherwise, wrapping within 0–10: 0 stepped down
	/// becomes 10, and 10 stepped up becomes 0.
	/// </summary>
	void ChangeMusic (int a) {
		if (a == 0) {
			if (Menuu.musicLevel > 0) {
				Menuu.musicLevel--;
			} else {
				Menuu.musicLevel = 10;
			}
		} else {
			if (Menuu.musicLevel < 10) {
				Menuu.musicLevel++;
			} else {
				Menuu.musicLevel = 0;
			}
		}
		// The music box is told to re-read the level before RefreshAudio runs.
		musicbox.SendMessage("UpdateVolume");
		RefreshAudio();
		
	}
	
	/// <summary>
	/// The peer that receives this sets the biome and challenge itself, plays PortalAudio on every
	/// peer, then copies both values to the others through ChangePortal2.
	/// </summary>
	[RPC]
	void ChangePortal(int biome, int challenge)
	{
		print ("portal changed. Next Biome: " + biome);
		challengeLevel = challenge;
		nextBiome = biome;
		GetComponent<NetworkView>().RPC("PortalAudio", RPCMode.All);
		GetComponent<NetworkView>().RPC("ChangePortal2", RPCMode.Others, biome, challenge);
	}
	
	[RPC]
	void ChangePortal2 (int biome, int challenge) {
		nextBiome = biome;
		challengeLevel = challenge;
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/portalChange"), Menuu.soundLevel / 10f);
	}
	
	[RPC]
	void PortalAudio () {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/portalChange"), Menuu.soundLevel / 10f);
		// The burst appears only while portal[0] exists, placed 3.3 units above it.
		if (portal[0]) {
			Instantiate(Resources.Load("clickBurst2"), new Vector3(portal[0].transform.position.x, portal[0].transform.position.y + 3.3f, 0), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Returns the highest inventory slot among the 45 whose id matches, or -1. Quantity is not
	/// checked, so only the id counts as a match.
	/// </summary>
	int ItemExistsSlot (int id)
	{
		int found = -1;
		// id 0 is never searched, so an unset material id always reports -1.
		if (id != 0) {
			for (int i = 0; i < 45; i++) {
				if (inventory[i].id == id) {
					found = i;
				}
			}
		}
		return found;
	}
	
	/// <summary>
	/// Same search over the three craft slots, returning the last match or -1.
	/// </summary>
	int ItemExistsCraft (int id)
	{
		int found = -1;
		if (id != 0) {
			for (int i = 0; i < 3; i++) {
				if (craft[i].id == id) {
					found = i;
				}
			}
		}
		return found;
	}
	
	/// <summary>
	/// The quickCrafting flag makes a call that arrives while the flag is set do nothing. The whole
	/// craft runs before the single yield.
	/// </summary>
	IEnumerator QuickCraft (int id, int q)
	{
		print ("quickcrating");
		
		if (!quickCrafting) {
			print ("quickcraftin id: " + id + "  q:" + q);
			quickCrafting = true;
			int[] m = new int[3];
			int[] slot = new int[3];
			bool success = true;
			// craftType 0 maps product ids to three materials; for example, 450 needs 101, 111 and
			// 121. Any craftType or id without a branch leaves m as {0,0,0}, which cannot be
			// found, so the craft fails with Error(6).
			if (craftType == 0) {
				if (id == 300 || id == 350 || id == 400 || id == 450 || id == 500 || id == 550) {
					m[0] = 101;	m[1] = 111;	m[2] = 121;
				} else if (id == 600 || id == 700 || id == 701 || id == 800 || id == 801 || id == 1000) {
					m[0] = 101;	m[1] = 111;	m[2] = 131;
				} else if (id == 301 || id == 351 || id == 401 || id == 451 || id == 501 || id == 551) {
					m[0] = 101;	m[1] = 131;	m[2] = 121;
				} else if (id == 601 || id == 702 || id == 703 || id == 802 || id == 803 || id == 1001) {
					m[0] = 131;	m[1] = 111;	m[2] = 121;
				} else if (id == 302 || id == 352 || id == 402 || id == 452 || id == 502 || id == 552) {
					m[0] = 102;	m[1] = 112;	m[2] = 122;
				} else if (id == 602 || id == 704 || id == 705 || id == 804 || id == 805 || id == 1002) {
					m[0] = 102;	m[1] = 112;	m[2] = 132;
				} else if (id == 303 || id == 353 || id == 403 || id == 453 || id == 503 || id == 553) {
					m[0] = 102;	m[1] = 132;	m[2] = 122;
				} else if (id == 603 || id == 706 || id == 707 || id == 806 || id == 807 || id == 1003) {
					m[0] = 132;	m[1] = 112;	m[2] = 122;
				} else if (id == 304 || id == 354 || id == 404 || id == 454 || id == 504 || id == 554) {
					m[0] = 103;	m[1] = 113;	m[2] = 123;
				} else if (id == 604 || id == 708 || id == 709 || id == 808 || id == 809 || id == 1004) {
					m[0] = 103;	m[1] = 113;	m[2] = 133;
				} else if (id == 305 || id == 355 || id == 405 || id == 455 || id == 505 || id == 555) {
					m[0] = 103;	m[1] = 133;	m[2] = 123;
				} else if (id == 605 || id == 710 || id == 711 || id == 810 || id == 811 || id == 1005) {
					m[0] = 133;	m[1] = 113;	m[2] = 123;
				}
			} else if (craftType == 1) {
				// Potions asking for fewer than 4 use the lower material set. Ids 64, 69 and 74
				// always use the higher set.
				switch (id) {
				case 60:
					if (q < 4) {
						m[0] = 11;	m[1] = 21;	m[2] = 31;
					} else {
						m[0] = 12;	m[1] = 22;	m[2] = 32;
					}
					break;
				case 61:
					if (q < 4) {
						m[0] = 11;	m[1] = 21;	m[2] = 31;
					} else {
						m[0] = 12;	m[1] = 22;	m[2] = 32;
					}
					break;
				case 62:
					if (q < 4) {
						m[0] = 11;	m[1] = 21;	m[2] = 31;
					} else {
						m[0] = 12;	m[1] = 22;	m[2] = 32;
					}
					break;
				case 63:
					if (q < 4) {
						m[0] = 11;	m[1] = 21;	m[2] = 31;
					} else {
						m[0] = 12;	m[1] = 22;	m[2] = 32;
					}
					break;
				case 64:
					//mana
					m[0] = 12;	m[1] = 22;	m[2] = 32;
					break;
				case 65:
					if (q < 4) {
						m[0] = 13;	m[1] = 23;	m[2] = 33;
					} else {
						m[0] = 14;	m[1] = 24;	m[2] = 34;
					}
					break;
				case 66:
					if (q < 4) {
						m[0] = 13;	m[1] = 23;	m[2] = 33;
					} else {
						m[0] = 14;	m[1] = 24;	m[2] = 34;
					}
					break;
				case 67:
					if (q < 4) {
						m[0] = 13;	m[1] = 23;	m[2] = 33;
					} else {
						m[0] = 14;	m[1] = 24;	m[2] = 34;
					}
					break;
				case 68:
					if (q < 4) {
						m[0] = 13;	m[1] = 23;	m[2] = 33;
					} else {
						m[0] = 14;	m[1] = 24;	m[2] = 34;
					}
					break;
				case 69:
					//mana
					m[0] = 14;	m[1] = 24;	m[2] = 34;
					break;
				case 70:
					if (q < 4) {
						m[0] = 15;	m[1] = 25;	m[2] = 35;
					} else {
						m[0] = 16;	m[1] = 26;	m[2] = 36;
					}
					break;
				case 71:
					if (q < 4) {
						m[0] = 15;	m[1] = 25;	m[2] = 35;
					} else {
						m[0] = 16;	m[1] = 26;	m[2] = 36;
					}
					break;
				case 72:
					if (q < 4) {
						m[0] = 15;	m[1] = 25;	m[2] = 35;
					} else {
						m[0] = 16;	m[1] = 26;	m[2] = 36;
					}
					break;
				case 73:
					if (q < 4) {
						m[0] = 15;	m[1] = 25;	m[2] = 35;
					} else {
						m[0] = 16;	m[1] = 26;	m[2] = 36;
					}
					break;
				case 74:
					//mana
					m[0] = 16;	m[1] = 26;	m[2] = 36;
					break;
					
					
				}
			}
				
			//search for materials in inventory
			for (int i = 0; i < 3; i++) {
				print ("m[i] " + m[i]);
				int invSlot = ItemExistsSlot(m[i]);
				int craftSlot = ItemExistsCraft(m[i]);
				//actual hit found
				if (invSlot != -1 || craftSlot != -1) {
					if (invSlot != -1) {
						print (m[i] + " exists in slot " + i);
						slot[i] = invSlot;
					} else if (craftSlot != -1) {
						print (m[i] + " exists in craft slot " + i);
						slot[i] = craftSlot + 1000;
					} else {
						print ("something is wrong.   d:" + invSlot + "  g:" + craftSlot);
					}
				} else {
					success = false;
					// The search stops at the first missing material, and nothing is consumed
					// unless all three are found.
					break;
				}
					
			}
			
			if (success) {
				print ("quickcraft success!!");
				//success
		        Instantiate(Resources.Load("clickBurst"), new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0), Quaternion.identity);       
		        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/create"), Menuu.soundLevel / 10f);       
				print ("Succes. slot[0]:" + slot[0] + "  slot[1]:" + slot[1] + " slot[2]:" + slot[2]);
				//remove materials
				for (int i = 0; i < 3; i++) {
					// Values of 1000 or more are decoded back to a craft-slot index before one
					// unit is taken from that slot.
					if (slot[i] >= 1000) {
						slot[i] -= 1000;
						print ("removing from craft slot " + slot[i]);
						craft[slot[i]].q--;
						RefreshSlotCraft(slot[i]);
					} else {
						print ("removing from inventory slot " + slot[i]);
						inventory[slot[i]].q--;
						RefreshSlot(slot[i]);
					}
				}
				// An empty hand gets a new item with a random tier, and q 0 becomes 1. A hand with
				// the same id gains q, capped at 9999, but only for ids below 300 or from 2000 up.
				// In every other case the held item stays as it is.
				if (holdingItem.id == 0) {
					if (q == 0) {
						q = 1;
					}
					holdingItem = new Item(id, q, 0, GetRandomTier(), 0, new int[3], new int[3]);    	
				} else if (holdingItem.id == id) {
					if (holdingItem.id < 300 || holdingItem.id >= 2000) {
						holdingItem.q += q;
						if (holdingItem.q > 9999) {
							holdingItem.q = 9999;
						}
					}
				}
				RefreshHoldingSlot();
				
				
			} else {
				print ("quickcraft fail");
				//fail
				Error(6);
			}
			// The flag is cleared before the yield, so the next call can craft again.
			quickCrafting = false;
		}
		yield return null;
    }
	
	/// <summary>
	/// Picks the id base for the current recipe page; n above 5 picks the second base. For example,
	/// page 1 with n 8 gives 450. Pages 4 and 5 have a single base, and any other page gives 0.
	/// </summary>
	int GetBaseRecipe (int n)
    {
		int baseId = 0;
		switch (curRecipePage) 
		{
			case 0:
				if (n > 5) {
					//sword 2
					baseId = 350;
				} else {
					//sword 1
					baseId = 300;
				}
				break;
			case 1:
				if (n > 5) {
					//lance 2
					baseId = 450;
				} else {
					//lance 1
					baseId = 400;
				}
				break;
			case 2:
				if (n > 5) {
					//gunz 2
					baseId = 550;
				} else {
					//gunz 1
					baseId = 500;
				}
				break;
			case 3:
				if (n > 5) {
					//cannon 2
					baseId = 1000;
				} else {
					//cannon 1
					baseId = 600;
				}
				break;
			case 4:
				//gaunt	
				baseId = 700;
				break;
			case 5:
				//staff
				baseId = 800;
				break;
		}
		return baseId;
	}
	
	/// <summary>
	/// Turns a page p and a button n (0–11) into an item. For craftType 0 and 2, buttons above 5
	/// move to n - 6 while n2 becomes n + 6.
	/// </summary>
	Item GetRecipeItem (int p, int n)
	{
		int n2 = n;
		if (craftType == 2) {
			if (p == 0) {
				if (n > 5) {
					p = 1;
					n -= 6;
					n2 += 6;
				}
			} else if (p == 1) {
				if (n > 5) {
					p = 3;
					n -= 6;
					n2 += 6;
				} else {
					p = 2;
				}
			}	else if (p == 2){
				if (n > 5) {
					p = 5;
					n -= 6;
					n2 += 6;
				} else {
					p = 4;
				}
			}	else if (p == 3){
				if (n > 5) {
					//extra head for droids/cannons
					p = 9;
					n -= 6;
					n2 += 6;
				} else {
					p = 6;
				}
			}	else if (p == 4){
				//extra body for droids/cannons
				p = 7;
			}	else if (p == 5){
				//extra weapons for droids/cannons
				p = 8;
			}	
		} else if (craftType == 0) {
			if (p == 0) {
				if (n > 5) {
					p = 1;
					n -= 6;
					n2 += 6;
				}
			} else if (p == 1) {
				if (n > 5) {
					p = 3;
					n -= 6;
					n2 += 6;
				} else {
					p = 2;
				}
			}	else if (p == 2){
				if (n > 5) {
					p = 5;
					n -= 6;
					n2 += 6;
				} else {
					p = 4;
				}
			}	else if (p == 3){
				if (n > 5) {
					//extra head for droids/cannons
					p = 9;
					n -= 6;
					n2 += 6;
				} else {
					p = 6;
				}
			}	else if (p == 4){
				//extra body for droids/cannons
				p = 7;
			}	else if (p == 5){
				//extra weapons for droids/cannons
				p = 8;
			}
		} 
		
		
			
		
		Item item = EmptyItem(); 
		if (craftType == 0) {
			// The id is the reduced n plus a base chosen from n2 on curRecipePage. On page 0,
			// button 8 gives n 2, n2 14, base 350 and id 352; button 3 gives n2 3, base 300 and id
			// 303.
			item.id = n + GetBaseRecipe(n2);
			item.q = 1; 
		} else if (craftType == 1) {
			// In craftType 1, page 0 and all other pages each map twelve buttons to potion ids.
			// Most even buttons roll a quantity of 1–3 and odd ones 4–7, because the upper bound
			// of Random.Range on ints is excluded.
			if (p == 0) {
				switch(n) {
				case 0:
					item.id = 60;
					item.q = Random.Range(1, 4);
					break;
				case 1:
					item.id = 60;
					item.q = Random.Range(4, 8);
					break;
				case 2:
					item.id = 65;
					item.q = Random.Range(1, 4);
					break;
				case 3:
					item.id = 65;
					item.q = Random.Range(4, 8);
					break;
				case 4:
					item.id = 70;
					item.q = Random.Range(1, 4);
					break;
				case 5:
					item.id = 70;
					item.q = Random.Range(4, 8);
					break;
				case 6:
					item.id = 61;
					item.q = Random.Range(1, 4);
					break;
				case 7:
					item.id = 61;
					item.q = Random.Range(4, 8);
					break;
				case 8:
					item.id = 66;
					item.q = Random.Range(1, 4);
					break;
				case 9:
					item.id = 66;
					item.q = Random.Range(4, 8);
					break;
				case 10:
					item.id = 71;
					item.q = Random.Range(1, 4);
					break;
				case 11:
					item.id = 71;
					item.q = Random.Range(4, 8);
					break;
				}
			} else {
				switch(n) {
				case 0:
					item.id = 62;
					item.q = Random.Range(1, 4);
					break;
				case 1:
					item.id = 62;
					item.q = Random.Range(4, 8);
					break;
				case 2:
					item.id = 67;
					item.q = Random.Range(1, 4);
					break;
				case 3:
					item.id = 67;
					item.q = Random.Range(4, 8);
					break;
				case 4:
					item.id = 72;
					item.q = Random.Range(1, 4);
					break;
				case 5:
					item.id = 72;
					item.q = Random.Range(4, 8);
					break;
				case 6:
					item.id = 63;
					item.q = Random.Range(1, 4);
					break;
				case 7:
					item.id = 64;
					// Buttons 7 and 9 here can roll 0, which QuickCraft raises to 1 when the hand
					// is empty.
					item.q = Random.Range(0, 4);
					break;
				case 8:
					item.id = 68;
					item.q = Random.Range(1, 4);
					break;
				case 9:
					item.id = 69;
					item.q = Random.Range(0, 4);
					break;
				case 10:
					item.id = 73;
					item.q = Random.Range(1, 4);
					break;
				case 11:
					item.id = 74;
					item.q = Random.Range(4, 8);
					break;
				}
			} 
		}
		return item;
	}
	
	void HoverRecipeSelect (int id) 
	{
		// GetRecipeItem is called again on each hover, so the random quantity shown can change
		// from one hover to the next.
		HoverItemLent(GetRecipeItem(curRecipePage, id));
	}
	
	/// <summary>
	/// Moves to the next page, wrapping after page 5 for craftType 0 and 2 and after page 1 for
	/// craftType 1. This matches the "/6" and "/2" labels in RefreshRecipe.
	/// </summary>
	void RecipeUp ()
	{
		curRecipePage++;
		if (craftType == 0) {
			if (curRecipePage > 5) {
				curRecipePage = 0;
			}
		} else if (craftType == 1) {
			if (curRecipePage > 1) {
				curRecipePage = 0;
			}
		} else if (craftType == 2) {
			if (curRecipePage > 5) {
				curRecipePage = 0;
			}
		}
		
		RefreshRecipe();
	}
	
	void RecipeDown ()
	{
		// Moves to the previous page, wrapping below 0 to the last page of the current craftType.
		curRecipePage--;
		if (craftType == 0) {
			if (curRecipePage < 0) {
				curRecipePage = 5;
			}
		} else if (craftType == 1) {
			if (curRecipePage < 0) {
				curRecipePage = 1;
			}
		} else if (craftType == 2) {
			if (curRecipePage < 0) {
				curRecipePage = 5;
			}
		}
		
		RefreshRecipe();
	}
	
	/// <summary>
	/// Counts the nonzero unlock flags among the 12 entries in row a.
	/// </summary>
	int GetRecipesUnlocked0(int a) {
		int count = 0;
		for (int i = 0; i < 12; i++) {
			if (recipeUnlocked0[a, i] != 0) {
				count++;
			}
		}
		return count;
	}
	
	int GetRecipesUnlocked1(int a) {
		int count = 0;
		for (int i = 0; i < 12; i++) {
			if (recipeUnlocked1[a, i] != 0) {
				count++;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Sets the page title and page label, replays their animations and copies both texts to the
	/// second labels. It then loads the page's material by name, for example "mat/r2t1" for page 2
	/// of craftType 1, and finishes with RefreshRecipeUnlock.
	/// </summary>
	void RefreshRecipe ()
	{
		if (craftType == 0) {   
		   //melee
			txtRecipeName[0].text = "" + GetRecipeName0(curRecipePage);
			txtRecipeUnlocked[0].text = "Page " + (curRecipePage + 1) + "/6";
		} else if (craftType == 1) {
			//mana
			txtRecipeName[0].text = "" + GetRecipeName1(curRecipePage);
			txtRecipeUnlocked[0].text = "Page " + (curRecipePage + 1) + "/2";
		}else if (craftType == 2) {
			//heavy
			txtRecipeName[0].text = "" + GetRecipeName2(curRecipePage);
			txtRecipeUnlocked[0].text = "Page " + (curRecipePage + 1) + "/6";
		}
		
		txtRecipeUnlocked[0].gameObject.GetComponent<Animation>().Play();
		txtRecipeName[0].gameObject.GetComponent<Animation>().Play();
		txtRecipeName[1].text = txtRecipeName[0].text;
		txtRecipeUnlocked[1].text = txtRecipeUnlocked[0].text;
		
		menuRecipe.GetComponent<Renderer>().material = (Material)Resources.Load("mat/r" + curRecipePage + "t" + craftType);
		RefreshRecipeUnlock();
	}
	
	/// <summary>
	/// Only indices 0 and 1 are reachable through paging in craftType 1. Any index without a case
	/// returns an empty string.
	/// </summary>
	string GetRecipeName1 (int a)
	{		
		string text = string.Empty;
		switch(a) 
		{
				case 0:
					text = "Health/Mana Recipes";
					break;
				case 1:
					text = "Stamina/Misc. Recipes";
					break;
				case 2:
					text = "Stamina Recipes";
					break;
				case 3:
					text = "Misc Recipes";
					break;
		}
		
		return text;
	}
	
	/// <summary>
	/// Titles for the six craftType 0 pages. Indices 6–9 and unknown indices return an empty
	/// string.
	/// </summary>
	string GetRecipeName0 (int a)
	{		
		string text = string.Empty;
		switch(a) 
		{
				case 0:
					text = "Sword/Lance Recipes";
					break;
				case 1:
					text = "Gun/Cannon Recipes";
					break;
				case 2:
					text = "Gauntlet/Staff Recipes";
					break;
				case 3:
					text = "Shield/Droid Recipes";
					break;
				case 4:
					text = "Helm Recipes";
					break;
				case 5:
					text = "Armor Recipes";
					break;
				case 6:
					text = "";
					break;
				case 7:
					text = "";
					break;
				case 8:
					text = "";
					break;
				
				case 9:
					text = "";
					break;
		}
		
		return text;
	}
	
	
	/// <summary>
	/// Titles for the six craftType 2 pages, with the same empty fallback.
	/// </summary>
	string GetRecipeName2 (int a)
	{		
		string text = string.Empty;
		switch(a) 
		{
				case 0:
					text = "Ultimate Swords/Lances";
					break;
				case 1:
					text = "Ultimate Guns/Cannons";
					break;
				case 2:
					text = "Ultimate Gauntlets/Staffs";
					break;
				case 3:
					text = "Ultimate Shields/Droids ";
					break;
				case 4:
					text = "Ultimate Helms";
					break;
				case 5:
					text = "Ultimate Armors ";
					break;
				case 6:
					text = "";
					break;
				case 7:
					text = "";
					break;
				case 8:
					text = "";
					break;
				
				case 9:
					text = "";
					break;
		}
		
		return text;
	}
	
	
	/// <summary>
	/// Charges the cost of the current level on this peer, then has the server raise the level:
	/// directly when this peer is the server, by RPC otherwise. Too few credits gives Error(3).
	/// </summary>
	void ChallengeUp ()
	{
		// At level 3 the cost is 0, so the check passes and ChallengeUp2 leaves the level
		// unchanged.
		int cost = GetChallengeCost(challengeLevel);
		if (GetCredits() >= cost) {
			RemoveCredits(cost);
			if (Network.isServer) {
				ChallengeUp2();
			} else {
				GetComponent<NetworkView>().RPC("ChallengeUp2", RPCMode.Server);
			}
		} else {
			Error(3);	
		}
	}
	
	/// <summary>
	/// Shows the level the next purchase reaches (challengeLevel + 1) and its price, or "MAX" with
	/// no price at level 3.
	/// </summary>
	void RefreshChallengeButton () 
	{
		print ("RefreshChallengeButton");
		if (challengeLevel == 3) {
			txtChallengeLevel[0].text = "Challenge Lv.MAX";
			txtChallengeCost[0].text = "";
		} else {
			txtChallengeLevel[0].text = "Challenge Lv." + (challengeLevel + 1);
			txtChallengeCost[0].text = "" + GetChallengeCost(challengeLevel);
		}
		txtChallengeLevel[1].text = txtChallengeLevel[0].text;
		txtChallengeCost[1].text = txtChallengeCost[0].text;
	}
	
	/// <summary>
	/// Raises challengeLevel only while it is below 3, so 3 is the ceiling. It updates the labels
	/// the same way RefreshChallengeButton does, then sends the new level to the other peers.
	/// </summary>
	[RPC]
	void ChallengeUp2 ()
	{
		if (challengeLevel < 3) {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/purchaseDif"), Menuu.soundLevel / 10f); 
			challengeLevel++;
			if (challengeLevel == 3) {
				txtChallengeLevel[0].text = "Challenge Lv.MAX";
				txtChallengeCost[0].text = "";
			} else {
				txtChallengeLevel[0].text = "Challenge Lv." + (challengeLevel + 1);
				txtChallengeCost[0].text = "" + GetChallengeCost(challengeLevel);
			}
			txtChallengeLevel[1].text = txtChallengeLevel[0].text;
			txtChallengeCost[1].text = txtChallengeCost[0].text;
			
			GetComponent<NetworkView>().RPC("ChallengeUp3", RPCMode.Others, challengeLevel);
		}
	}
	
	[RPC]
	void ChallengeUp3 (int level)
	{
		// Other peers take the server's level as given, so their value always follows the server.
		challengeLevel = level;
		RefreshChallengeButton ();
	}
	
	/// <summary>
	/// Price of moving up from level a: 0→5000, 1→10000, 2→15000. Any other level gives 0.
	/// </summary>
	int GetChallengeCost(int a)  
	{
		int cost = 0;
		switch(a) {
			case 0:
				cost = 5000;
				break;
			case 1:
				cost = 10000;
				break;
			case 2: 
				cost = 15000;
				break;
		}
		return cost;
	}
	
	
	
}
