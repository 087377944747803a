/*
 * Runs one shop stand in a networked game. The server picks either an item or a chip, and a price
 * for it. It sends both to every peer through the buffered Set RPC, which sets the icon, the name
 * and the cost shown on the stand. Trigger enter and exit show or hide a hover marker. Request
 * checks the local player's balance, which is trophies, badges or credits depending on the stand
 * flags. On the server, Request completes the sale directly. On a client, it sends RequestN to the
 * server, which spawns the drop, broadcasts Deactivate and replies with Success, where the buyer
 * pays. The server-side purchased flag limits each stand to one sale.
 */
using UnityEngine;

public class ItemStandScript : MonoBehaviour 
{
	bool isBadges = false;
	/// <summary>
	/// Picks both the pools GetItem and GetChip draw from and the currency. An advanced item stand
	/// charges trophies, an advanced chip stand charges badges, and any other stand charges
	/// credits. Request and Success both use this mapping.
	/// </summary>
	public bool isAdvanced = false;
	/// <summary>
	/// Chooses between the chip pools, costs, names and "cc/cc" icons and the item ones with "i/i"
	/// icons. It also decides whether a purchase sends the "Chip" RPC with a bare id or the "Init"
	/// RPC with an eleven-int item record.
	/// </summary>
	public bool isChipStand = false;
	/// <summary>
	/// Each array holds two meshes. Set writes index 0 and copies the same text into index 1, so
	/// both always show the same string.
	/// </summary>
	public TextMesh[] txtName = new TextMesh[2];
	public TextMesh[] txtCost = new TextMesh[2];
	public GameObject icon;
	public GameObject hover;
	public GameObject currency;
	/// <summary>
	/// Stays 0 until Set runs on this peer, and Set is the only place it is written. Request
	/// compares funds against it, and both purchase paths deduct it.
	/// </summary>
	int cost;
	int itemID;
	/// <summary>
	/// Found lazily in Request from the main camera. Success uses this cached reference, which
	/// works because a client only receives Success after its own Request has run and set it.
	/// </summary>
	GameScript gameScript;
	/// <summary>
	/// Set on every peer by the Deactivate RPC. It stops OnTriggerEnter from showing the hover
	/// marker again after the stand is sold.
	/// </summary>
	bool deactivated = false;
	/// <summary>
	/// Changed only on the server, in Request and RequestN. It ensures only the first accepted
	/// purchase spawns a drop, even if several players ask at once.
	/// </summary>
	bool purchased = false;

	/// <summary>
	/// Only the host rolls the stand contents. Clients do nothing here and wait for the buffered
	/// Set call, so every peer shows the same id and price.
	/// </summary>
	void Awake()
	{
		if(Network.isServer)
		{
			// The rolled price lives only in this local variable. The cost field is filled by Set,
			// the same as on clients.
			int price = 0;
			if(isChipStand)
			{
				itemID = GetChip();
				price = GetChipCost(itemID);
			}
			
			else
			{
				itemID = GetItem();
				price = GetItemCost(itemID);
			}

			// AllBuffered delivers Set to every connected peer and also replays it to players who
			// join later. Both values travel as one int array in the order id, then price, which
			// Set reads back by index.
			GetComponent<NetworkView>().RPC("Set", RPCMode.AllBuffered, new int[2]{itemID, price});
		}
	}

	/// <summary>
	/// Applies the server's roll on this peer. It loads the icon material from a resource path made
	/// of a prefix and the id, for example item 733 loads "i/i733" and chip 22 loads "cc/cc22". It
	/// then fills both name meshes and both cost meshes.
	/// </summary>
	[RPC]
	void Set(int[] idAndCost)
	{
		// The array layout must match the sender in Awake: element 0 is the id and element 1 is
		// the price.
		itemID = idAndCost[0];
		cost = idAndCost[1];

		if(isChipStand)
		{
			icon.GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + itemID);
		}

		else
		{
			icon.GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + itemID);
		}

		// Concatenating with an empty string turns the integer into text, so a cost of 5000
		// displays as "5000".
		txtCost[0].text = "" + cost;
		txtCost[1].text = txtCost[0].text;

		if(isChipStand)
		{
			// Every id that GetChip can return has a non-empty name in GetChipName, and every id
			// GetItem can return has a non-empty name in GetItemName. A stand rolled by Awake
			// therefore always shows a name.
			txtName[0].text = "" + GetChipName(itemID);
		}

		else
		{
			txtName[0].text = "" + GetItemName(itemID);
		}

		txtName[1].text = txtName[0].text;
	}

	/// <summary>
	/// Shows the hover marker only for colliders on layer 8, and only while the stand is unsold.
	/// </summary>
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.layer == 8 && !deactivated)
		{
			hover.SetActive(true);
		}
	}

	/// <summary>
	/// Arrives on every peer, and later joiners receive it too because it is buffered. Turning off
	/// the collider stops further trigger events, and hiding the icon and the hover marker leaves
	/// the stand visibly empty.
	/// </summary>
	[RPC]
	void Deactivate()
	{
		print("deactivated");
		GetComponent<Collider>().enabled = false;
		deactivated = true;
		icon.SetActive(false);
		hover.SetActive(false);
	}

	/// <summary>
	/// Hides the hover marker when a layer 8 collider leaves. It does not check deactivated,
	/// because Deactivate already hides the marker and disables the collider.
	/// </summary>
	void OnTriggerExit(Collider c)
	{
		if(c.gameObject.layer == 8)
		{
			hover.SetActive(false);
		}
	}

	/// <summary>
	/// Starts a purchase for the local player. If funds cover the cost, the server player completes
	/// the sale here and pays immediately. A client only asks the server through RequestN and pays
	/// later in Success, and only if the server accepts. If funds fall short, GameScript reports an
	/// error and nothing is sent.
	/// </summary>
	void Request()
	{
		// Caches the component on first use. Success depends on this field already being set on
		// the buying client.
		if(!gameScript)
		{
			gameScript = (GameScript)Camera.main.GetComponent("GameScript");
		}

		int funds = 0;

		// Reads the same currency that is later deducted: trophies for an advanced item stand,
		// badges for an advanced chip stand, and credits otherwise.
		if(isAdvanced)
		{
			if(!isChipStand)
			{
				funds = gameScript.GetTrophies();
			}

			else
			{
				funds = gameScript.GetBadges();
			}
		}
		
		else
		{
			funds = gameScript.GetCredits();
		}
		
		// The comparison allows exact payment. For example, with 5000 credits and a cost of 5000,
		// the purchase goes ahead.
		if(funds >= cost)
		{
			if(Network.isServer)
			{
				// If the stand has already been sold, a server-side Request does nothing further.
				// There is no sound, no charge and no error.
				if(!purchased)
				{
					purchased = true;
					// The server player is the buyer here, so it updates its own stat and plays
					// the sound itself. For a client buyer, the same steps run in Success instead.
					Menuu.characterStat[10]++;
					// The volume scales the sound level setting down by ten, so a setting of 7
					// plays at 0.7.
					GetComponent<AudioSource>().PlayOneShot(((AudioClip)Resources.Load("Au/purchase")), Menuu.soundLevel / 10f);

					if(isAdvanced)
					{
						if(isChipStand)
						{
							gameScript.RemoveBadges(cost);
						}

						else
						{
							gameScript.RemoveTrophies(cost);
						}
					}
					
					else
					{
						gameScript.RemoveCredits(cost);
					}
					
					GameObject drop;
					
					// The drop is a network-instantiated copy of the "i" resource placed at the
					// stand's position, so every peer sees it. A chip drop is then configured with
					// just the chip id through the buffered "Chip" RPC.
					if(isChipStand)
					{
						drop = (GameObject)Network.Instantiate((GameObject)Resources.Load("i"), transform.position, Quaternion.identity, 0);
						drop.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, itemID);
					}
					
					else
					{
						// Packs the item into eleven ints in a fixed order: id, q, exp, tier,
						// corrupted, the three aspect values, then the three aspect levels. The
						// receiving "Init" must unpack them in this same order. The tier comes
						// from GetRandomTier.
						int[] itemData = new int[11];
						Item item = new Item(itemID, 1, 0, GetRandomTier(), 0, new int[3], new int[3]);					
						itemData[0] = item.id; itemData[1] = item.q; itemData[2] = item.exp; itemData[3] = item.tier; itemData[4] = item.corrupted; itemData[5] = item.aspect[0]; itemData[6] = item.aspect[1]; itemData[7] = item.aspect[2]; itemData[8] = item.aspectLvl[0]; itemData[9] = item.aspectLvl[1]; itemData[10] = item.aspectLvl[2];
						drop = (GameObject)Network.Instantiate((GameObject)Resources.Load("i"), transform.position, Quaternion.identity, 0);	  
						drop.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, itemData);
					}
					
					// Broadcast last, after the drop exists, so every peer disables the stand
					// whichever path made the sale.
					GetComponent<NetworkView>().RPC("Deactivate", RPCMode.AllBuffered);				
				}
			}
			
			else
			{
				// Passes Network.player so the server can send Success back to this client alone.
				// No currency changes here. If the server finds the stand already sold, no reply
				// comes and the client keeps its funds.
				GetComponent<NetworkView>().RPC("RequestN", RPCMode.Server, Network.player);
			}
		}
		
		else
		{
			// The error is shown only on this peer. The server is not contacted.
			gameScript.Error(7);
		}
	}

	/// <summary>
	/// Runs on the server for a client's purchase request and repeats the drop creation from
	/// Request. It then disables the stand everywhere and tells only the buyer to pay. If purchased
	/// is already true, the request is dropped silently and the buyer never receives Success.
	/// </summary>
	[RPC]
	void RequestN(NetworkPlayer buyer)
	{
		if(!purchased)
		{
			purchased = true;

			GameObject drop;
			
			if(isChipStand)
			{
				drop = (GameObject)Network.Instantiate((GameObject)Resources.Load("i"), transform.position, Quaternion.identity, 0);
				drop.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, itemID);
			}
			
			else
			{
				// Each sale rolls its own tier, so the tier is not decided when the stand is
				// created and is not shown on it.
				Item item = new Item(itemID, 1, 0, GetRandomTier(), 0, new int[3], new int[3]);				
				int[] itemData = new int[11];
				itemData[0] = item.id; itemData[1] = item.q; itemData[2] = item.exp; itemData[3] = item.tier; itemData[4] = item.corrupted; itemData[5] = item.aspect[0]; itemData[6] = item.aspect[1]; itemData[7] = item.aspect[2]; itemData[8] = item.aspectLvl[0]; itemData[9] = item.aspectLvl[1]; itemData[10] = item.aspectLvl[2];
				drop = (GameObject)Network.Instantiate((GameObject)Resources.Load("i"), transform.position, Quaternion.identity, 0);			
				drop.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, itemData);
			}
			
			// Deactivate goes to everyone and is buffered, while Success goes only to the buyer.
			// As a result, only the buyer's balance and stat change.
			GetComponent<NetworkView>().RPC("Deactivate", RPCMode.AllBuffered);
			GetComponent<NetworkView>().RPC("Success", buyer);
		}
	}

	/// <summary>
	/// Rolls 0 to 99 and maps the result to a tier. A roll of 0 gives tier 3 (1%), 1 to 5 gives
	/// tier 2 (5%), 6 to 15 gives tier 1 (10%), and 16 to 99 gives tier 0 (84%). For example, a
	/// roll of 12 fails the first two checks and returns 1.
	/// </summary>
	int GetRandomTier()
	{
		int roll = Random.Range(0, 100);
		int tier = 0;
		
		if(roll < 1)
		{
			tier = 3;
		}
		
		else if(roll < 6)
		{
			tier = 2;
		}
		
		else if(roll < 16)
		{
			tier = 1;
		}
		
		else
		{
			tier = 0;
		}
		
		return tier;
	}

	/// <summary>
	/// Runs only on the client that RequestN named as the buyer. It repeats the stat update, the
	/// sound and the deduction that a server buyer does inside Request. The deduction uses the cost
	/// from Set and the currency chosen by the stand flags.
	/// </summary>
	[RPC]
	void Success()
	{
		Menuu.characterStat[10]++;
		GetComponent<AudioSource>().PlayOneShot(((AudioClip)Resources.Load("Au/purchase")), Menuu.soundLevel / 10f);

		if(isAdvanced)
		{
			if(isChipStand)
			{
				gameScript.RemoveBadges(cost);
			}

			else
			{
				gameScript.RemoveTrophies(cost);
			}
		}

		else
		{
			gameScript.RemoveCredits(cost);
		}
	}

	/// <summary>
	/// Picks the item id for a non-chip stand. Integer Random.Range excludes its upper bound, so
	/// Random.Range(1, 3) yields 1 or 2.
	/// </summary>
	int GetItem()
	{
		int id = 0;

		if(isAdvanced)
		{
			// Yields 730 to 738. Because 734 is turned into 733, id 733 comes up with probability
			// 2/9 and 734 never appears.
			id = Random.Range(730, 739);

			if(id == 734)
			{
				id = 733;
			}			
		}

		else
		{
			// When the challenge level is above zero, a stand first has a chance to hold one of
			// ids 201 to 224. If that chance fails, it uses the same district tables as the
			// non-challenge branch further down.
			if(GameScript.challengeLevel > 0)
			{
				// The challenge level shifts the 0 to 99 roll upward. At level 1 a roll of 85 or
				// more succeeds (15%), at level 2 a roll of 75 or more (25%), and from level 10
				// every roll succeeds.
				if(Random.Range(0, 100) + (GameScript.challengeLevel * 10) >= 95)
				{
					id = Random.Range(201, 225);
				}
				
				else
				{				
					if(GameScript.districtLevel < 5)
					{
						// Below district level 5, each of the ten cases has a 10% chance. Cases 0
						// to 7 pick one of the first two ids in a block of ten, so case 4 gives
						// 101 or 102. Cases 8 and 9 give the fixed ids 60 and 61.
						int roll = Random.Range(0, 10);
						
						switch(roll)
						{
							case 0:
							id = Random.Range(1, 3);
							break;
							
							case 1:
							id = Random.Range(11, 13);
							break;
							
							case 2:
							id = Random.Range(21, 23);
							break;
							
							case 3:
							id = Random.Range(31, 33);
							break;
							
							case 4:
							id = Random.Range(101, 103);
							break;
							
							case 5:
							id = Random.Range(111, 113);
							break;
							
							case 6:
							id = Random.Range(121, 123);
							break;
							
							case 7:
							id = Random.Range(131, 133);
							break;
							
							case 8:
							id = 60;
							break;
							
							case 9:
							id = 61;
							break;
						}
					}
					
					else if(GameScript.districtLevel < 15)
					{
						// For district levels 5 to 14, cases 0 to 7 widen to four ids per block,
						// so case 0 gives 1 to 4. The fixed cases become 65 and 66.
						int roll = Random.Range(0, 10);
						
						switch(roll)
						{
							case 0:
							id = Random.Range(1, 5);
							break;
							
							case 1:
							id = Random.Range(11, 15);
							break;
							
							case 2:
							id = Random.Range(21, 25);
							break;
							
							case 3:
							id = Random.Range(31, 35);
							break;
							
							case 4:
							id = Random.Range(101, 105);
							break;
							
							case 5:
							id = Random.Range(111, 115);
							break;
							
							case 6:
							id = Random.Range(121, 125);
							break;
							
							case 7:
							id = Random.Range(131, 135);
							break;
							
							case 8:
							id = 65;
							break;
							
							case 9:
							id = 66;
							break;
						}
					}
					
					else
					{
						// From district level 15 upward, the blocks stay four ids wide and the
						// fixed cases become 70 and 71.
						int roll = Random.Range(0, 10);
						
						switch(roll)
						{
							case 0:
							id = Random.Range(1, 5);
							break;
							
							case 1:
							id = Random.Range(11, 15);
							break;
							
							case 2:
							id = Random.Range(21, 25);
							break;
							
							case 3:
							id = Random.Range(31, 35);
							break;
							
							case 4:
							id = Random.Range(101, 105);
							break;
							
							case 5:
							id = Random.Range(111, 115);
							break;
							
							case 6:
							id = Random.Range(121, 125);
							break;
							
							case 7:
							id = Random.Range(131, 135);
							break;
							
							case 8:
							id = 70;
							break;
							
							case 9:
							id = 71;
							break;
						}
					}
				}
			}
		
			else
			{
				// Without a challenge level, the stand draws only from these district tables,
				// which are the same three tiers used when the challenge roll fails.
				if(GameScript.districtLevel < 5)
				{
					int roll = Random.Range(0, 10);
					
					switch(roll)
					{
						case 0:
						id = Random.Range(1, 3);
						break;
						
						case 1:
						id = Random.Range(11, 13);
						break;
						
						case 2:
						id = Random.Range(21, 23);
						break;
						
						case 3:
						id = Random.Range(31, 33);
						break;
						
						case 4:
						id = Random.Range(101, 103);
						break;
						
						case 5:
						id = Random.Range(111, 113);
						break;
						
						case 6:
						id = Random.Range(121, 123);
						break;
						
						case 7:
						id = Random.Range(131, 133);
						break;
						
						case 8:
						id = 60;
						break;
						
						case 9:
						id = 61;
						break;
					}
				}
				
				else if(GameScript.districtLevel < 15)
				{
					int roll = Random.Range(0, 10);
					
					switch(roll)
					{
						case 0:
						id = Random.Range(1, 5);
						break;
						
						case 1:
						id = Random.Range(11, 15);
						break;
						
						case 2:
						id = Random.Range(21, 25);
						break;
						
						case 3:
						id = Random.Range(31, 35);
						break;
						
						case 4:
						id = Random.Range(101, 105);
						break;
						
						case 5:
						id = Random.Range(111, 115);
						break;
						
						case 6:
						id = Random.Range(121, 125);
						break;
						
						case 7:
						id = Random.Range(131, 135);
						break;
						
						case 8:
						id = 65;
						break;
						
						case 9:
						id = 66;
						break;
					}
				}
				
				else
				{
					int roll = Random.Range(0, 10);
					
					switch(roll)
					{
						case 0:
						id = Random.Range(1, 5);
						break;
						
						case 1:
						id = Random.Range(11, 15);
						break;
						
						case 2:
						id = Random.Range(21, 25);
						break;
						
						case 3:
						id = Random.Range(31, 35);
						break;
						
						case 4:
						id = Random.Range(101, 105);
						break;
						
						case 5:
						id = Random.Range(111, 115);
						break;
						
						case 6:
						id = Random.Range(121, 125);
						break;
						
						case 7:
						id = Random.Range(131, 135);
						break;
						
						case 8:
						id = 70;
						break;
						
						case 9:
						id = 71;
						break;
					}
				}
			}
		}

		return id;
	}

	/// <summary>
	/// Chooses a chip id from one roll of 0 to 99. The upper bound of each integer range is
	/// excluded.
	/// </summary>
	int GetChip()
	{
		int chip = 0;
		int roll = Random.Range(0, 100);

		// An advanced stand gives a chip from 18 to 27 90% of the time and a chip from 102 to 107
		// otherwise.
		if(isAdvanced)
		{
			if(roll < 90)
			{
				chip = Random.Range(18, 28);
			}
			
			else
			{
				chip = Random.Range(102, 108);
			}
		}

		else
		{
			// A regular stand gives 1 to 17 for rolls below 70 (70%), 52 to 57 for rolls from 70
			// to 89 (20%), and 102 to 107 for the remaining 10%. For example, a roll of 75 draws
			// from 52 to 57.
			if(roll < 70)
			{
				chip = Random.Range(1, 18);
			}
			
			else if(roll < 90)
			{
				chip = Random.Range(52, 58);
			}
			
			else
			{
				chip = Random.Range(102, 108);
			}
		}

		return chip;
	}

	/// <summary>
	/// Prices an item id. Advanced stands ignore the id and charge 10 to 20 trophies. For regular
	/// stands, the checks run in order, and that order matters: the 201 to 229 range must be tested
	/// before the broader test for ids under 300.
	/// </summary>
	int GetItemCost(int id)
	{
		int price = 0;

		if(isAdvanced)
		{
			price = Random.Range(10, 21);
		}

		else
		{
			// Fixed price for the ids the challenge roll produces. For example, id 210 costs 5000
			// even though it would also pass the later test for ids under 300.
			if(id > 200 && id < 230)
			{
				price = 5000;
			}

			else if(id < 100)
			{			
				// For example, id 60 costs between 20 and 49 credits and id 101 costs between 50
				// and 199. Ids of 300 and above match no branch and keep a price of 0.
				price = Random.Range(20, 50);
			}

			else if(id < 300)
			{
				price = Random.Range(50, 200);
			}
		}

		return price;
	}

	/// <summary>
	/// Prices a chip id. Advanced stands charge 5 to 10 badges whatever the id. Regular stands band
	/// the price by id: below 51 costs 200 to 299, 51 to 100 costs 1000 to 1499, and everything
	/// higher costs 4500 to 5499. For example, chip 55 falls in the middle band.
	/// </summary>
	int GetChipCost(int id)
	{
		int price = 0;

		if(isAdvanced)
		{
			price = Random.Range(5, 11);
		}

		else
		{
			if(id < 51)
			{
				price = Random.Range(200, 300);
			}
			
			else if(id < 101)
			{
				price = Random.Range(1000, 1500);
			}
			
			else
			{
				price = Random.Range(4500, 5500);
			}
		}

		return price;
	}

	/// <summary>
	/// Maps an item id to display text. Ids are grouped in blocks, mostly by hundreds. Several
	/// listed ids, and every id not listed, return an empty string, and Set then shows a blank
	/// name.
	/// </summary>
	string GetItemName(int id)
	{
		switch(id)
		{
			case 1:
			return "Planet Stone";
			
			case 2:
			return "Orichalcum";
			
			case 3:
			return "Galacticite";
			
			case 4:
			return "Zephyr";
			
			case 5:
			return "Flamethyst";
			
			case 6:
			return "Existence Gem";
			
			case 11:
			return "Tasty Herb";
			
			case 12:
			return "Glowshroom";
			
			case 13:
			return "Spicy Seed";
			
			case 14:
			return "Star Fruit";
			
			case 15:
			return "Aether Bulb";
			
			case 16:
			return "Chaos Leaf";
			
			case 21:
			return "Creature Eyeball";
			
			case 22:
			return "Monster Claw";
			
			case 23:
			return "Chitin Fragment";
			
			case 24:
			return "Beast Heart";
			
			case 25:
			return "Shiny Scale";
			
			case 26:
			return "Ectoplasm";
			
			case 31:
			return "Flutterfly";
			
			case 32:
			return "Dung Beetle";
			
			case 33:
			return "Ghast Bug";
			
			case 34:
			return "Thunderworm";
			
			case 35:
			return "Glowfly";
			
			case 36:
			return "Plasma Moth";
			
			case 48:
			return "Remembrance Ticket";
			
			case 49:
			return "Champion Badge";
			
			case 50:
			return "Glob of Aether";
			
			case 51:
			return "World Fragment";
			
			case 52:
			return "Credit";
			
			case 53:
			return "Ashen Dust";
			
			case 54:
			return "Mystery Gift";
			
			case 55:
			return "Ion Ticket";
			
			case 56:
			return "Lightsworn Crystal";
			
			case 57:
			return "Scrap Metal";
			
			case 58:
			return "Quest Prize";
			
			case 59:
			return "Wealth Trophy";
			
			case 60:
			return "Health Pack I";
			
			case 61:
			return "Mana Pack I";
			
			case 62:
			return "Energy Pack I";
			
			case 63:
			return "Droid Fuel";
			
			case 64:
			return "Anti-Poison";
			
			case 65:
			return "Health Pack II";
			
			case 66:
			return "Mana Pack II";
			
			case 67:
			return "Energy Pack II";
			
			case 68:
			return "Anti-Frost";
			
			case 69:
			return "Anti-Heat";
			
			case 70:
			return "Health Pack III";
			
			case 71:
			return "Mana Pack III";
			
			case 72:
			return "Energy Pack III";
			
			case 73:
			return "Elixir";
			
			case 74:
			return "Demonbrew";
			
			case 86:
			return "Aetherlite Shard";
			
			case 87:
			return "Darkened Shard";
			
			case 88:
			return "Omega Shard";
			
			case 89:
			return "Aetherlite Prism";
			
			case 90:
			return "Darkened Prism";
			
			case 91:
			return "Omega Prism";
			
			case 92:
			return "";
			
			case 93:
			return "";
			
			case 94:
			return "";
			
			case 95:
			return "";
			
			case 96:
			return "";
			
			case 97:
			return "";
			
			case 98:
			return "";
			
			case 99:
			return "";
			
			case 100:
			return "";
			
			case 101:
			return "Planet Emblem";
			
			case 102:
			return "Orichalcum Emblem";
			
			case 103:
			return "Galacticite Emblem";
			
			case 104:
			return "Zephyr Emblem";
			
			case 105:
			return "Flame Emblem";
			
			case 106:
			return "Existence Emblem";
			
			case 111:
			return "Herb Emblem";
			
			case 112:
			return "Shroom Emblem";
			
			case 113:
			return "Seed Emblem";
			
			case 114:
			return "Star Emblem";
			
			case 115:
			return "Aether Emblem";
			
			case 116:
			return "Chaos Emblem";
			
			case 121:
			return "Eyeball Emblem";
			
			case 122:
			return "Claw Emblem";
			
			case 123:
			return "Fragment Emblem";
			
			case 124:
			return "Beast Emblem";
			
			case 125:
			return "Shiny Emblem";
			
			case 126:
			return "Ectoplasm Emblem";
			
			case 131:
			return "Flutterfly Emblem";
			
			case 132:
			return "Beetle Emblem";
			
			case 133:
			return "Ghast Emblem";
			
			case 134:
			return "Thunderworm Emblem";
			
			case 135:
			return "Glowfly Emblem";
			
			case 136:
			return "Plasma Emblem";
			
			case 201:
			return "BonusVIT+";
			
			case 202:
			return "BonusSTR+";
			
			case 203:
			return "BonusDEX+";
			
			case 204:
			return "BonusTEC+";
			
			case 205:
			return "BonusMAG+";
			
			case 206:
			return "BonusFTH+";
			
			case 207:
			return "ResistHeat+";
			
			case 208:
			return "ResistFrost+";
			
			case 209:
			return "ResistPoison+";
			
			case 210:
			return "ProjectileRange+";
			
			case 211:
			return "CritRate+";
			
			case 212:
			return "CritDmg+";
			
			case 213:
			return "HealthRegen+";
			
			case 214:
			return "ManaRegen+";
			
			case 215:
			return "StaminaRegen+";
			
			case 216:
			return "MoveSpeed+";
			
			case 217:
			return "DashSpeed+";
			
			case 218:
			return "JumpHeight+";
			
			case 219:
			return "OreHarvest+";
			
			case 220:
			return "PlantHarvest+";
			
			case 221:
			return "MonsterDrops+";
			
			case 222:
			return "BugHarvest+";
			
			case 223:
			return "ExpBoost+";
			
			case 224:
			return "CreditBoost+";
			
			case 300:
			return "Aetherblade";
			
			case 301:
			return "Bolt Edge";
			
			case 302:
			return "Colossus";
			
			case 303:
			return "Doomguard";
			
			case 304:
			return "Gadget Saber";
			
			case 305:
			return "Ragnarok";
			
			case 306:
			return "";
			
			case 307:
			return "";
			
			case 308:
			return "";
			
			case 309:
			return "";
			
			case 310:
			return "";
			
			case 311:
			return "";
			
			case 312:
			return "Magemasher";
			
			case 313:
			return "Fractured Soul";
			
			case 314:
			return "Arcwind";
			
			case 315:
			return "Trigoddess";
			
			case 316:
			return "Flamberge";
			
			case 317:
			return "Key of Hearts";
			
			case 318:
			return "Excalibur";
			
			case 319:
			return "Zweihander";
			
			case 320:
			return "Heaven's Cloud";
			
			case 321:
			return "Death Exalted";
			
			case 322:
			return "Dark Messenger";
			
			case 323:
			return "Ruin";
			
			case 324:
			return "Claymore";
			
			case 325:
			return "Forgeblade";
			
			case 326:
			return "Lost Voice";
			
			case 327:
			return "Valflame";
			
			case 328:
			return "Helswath";
			
			case 329:
			return "Awakened Force";
			
			case 346:
			return "Ringabolt's Axe";
			
			case 347:
			return "Caius' Demonblade";
			
			case 348:
			return "Glitterblade";
			
			case 349:
			return "4th Age Sword";
			
			case 350:
			return "Aetherlance";
			
			case 351:
			return "Runelance";
			
			case 352:
			return "The Highwind";
			
			case 353:
			return "Gallatria's Spire";
			
			case 354:
			return "Abraxas";
			
			case 355:
			return "Cain's Lance";
			
			case 356:
			return "";
			
			case 357:
			return "";
			
			case 358:
			return "";
			
			case 359:
			return "";
			
			case 360:
			return "";
			
			case 361:
			return "";
			
			case 362:
			return "Galaxy Lance";
			
			case 363:
			return "World's End";
			
			case 364:
			return "Emblem Fates";
			
			case 365:
			return "Doombringer";
			
			case 366:
			return "Darkforce";
			
			case 367:
			return "World Reborn";
			
			case 368:
			return "King's Lance";
			
			case 369:
			return "Gungnir";
			
			case 370:
			return "Spirit Lance";
			
			case 371:
			return "Firestorm";
			
			case 372:
			return "Heartseeker";
			
			case 373:
			return "Longinus";
			
			case 374:
			return "Stormbringer";
			
			case 375:
			return "Devilsbane";
			
			case 376:
			return "Rampart Golem";
			
			case 377:
			return "Dragon Whisker";
			
			case 378:
			return "Vengeful Spirit";
			
			case 379:
			return "Dragoon Lance";
			
			case 397:
			return "Wallace's Lance";
			
			case 398:
			return "Urugorak's Tooth";
			
			case 399:
			return "4th Age Lance";
			
			case 400:
			return "Aethergun Mk.IV";
			
			case 401:
			return "Arcfire";
			
			case 402:
			return "Frost";
			
			case 403:
			return "Vengeance";
			
			case 404:
			return "Judgement";
			
			case 405:
			return "Golden Eye";
			
			case 406:
			return "Thrasher";
			
			case 407:
			return "Athena XVI";
			
			case 408:
			return "";
			
			case 409:
			return "";
			
			case 410:
			return "";
			
			case 411:
			return "";
			
			case 412:
			return "Star Destroyer";
			
			case 413:
			return "Quicksilver";
			
			case 414:
			return "Repeater";
			
			case 415:
			return "Magma";
			
			case 416:
			return "Chaingun";
			
			case 417:
			return "Oblivion";
			
			case 418:
			return "Avalanche";
			
			case 419:
			return "Atma Weapon";
			
			case 420:
			return "Coldsnap";
			
			case 421:
			return "Sirius";
			
			case 422:
			return "Sonicsteel";
			
			case 423:
			return "Death Penalty";
			
			case 424:
			return "Fomalhaut";
			
			case 425:
			return "Cataclysm";
			
			case 426:
			return "Betrayer";
			
			case 427:
			return "Golden Suns";
			
			case 428:
			return "Cerberus";
			
			case 429:
			return "Peacemaker";
			
			case 448:
			return "Plaguesteel";
			
			case 449:
			return "4th Age Gun";
			
			case 450:
			return "Aethercannon";
			
			case 451:
			return "Typhoon IX";
			
			case 452:
			return "Auto Rifle";
			
			case 453:
			return "Viking XXVII";
			
			case 454:
			return "Bazooka";
			
			case 455:
			return "The Wyvern";
			
			case 456:
			return "Aqualung";
			
			case 457:
			return "Heat Cannon";
			
			case 462:
			return "Commando";
			
			case 463:
			return "Hypercannon";
			
			case 464:
			return "Missile RPG";
			
			case 465:
			return "Vorpal RPG";
		
			case 466:
			return "The Dominator";
			
			case 467:
			return "The Zapper";
			
			case 468:
			return "Stormcannon";
			
			case 469:
			return "The Machine";
			
			case 470:
			return "Volt Sniper";
			
			case 471:
			return "War-Forged Gun";
			
			case 472:
			return "Carbine";
			
			case 473:
			return "Gadget RPG";
			
			case 474:
			return "Tropic Thunder";
			
			case 475:
			return "Hand Cannon";
			
			case 476:
			return "Flak Cannon";
			
			case 477:
			return "Dragon Cannon";
			
			case 478:
			return "Flame Swathe";
			
			case 479:
			return "Wyvern Bone";
			
			case 497:
			return "GALACTIC FLAMEBLASTER";
			
			case 498:
			return "Pirate Musket";
			
			case 499:
			return "4th Age Cannon";
			
			case 500:
			return "Mage Gauntlet";
			
			case 501:
			return "Soul Reaver";
			
			case 502:
			return "Flame Lash";
			
			case 503:
			return "Wolt's Thunder";
			
			case 504:
			return "Gaia's Gale";
			
			case 505:
			return "Decimator";
			
			case 506:
			return "Dargon Idol";
			
			case 507:
			return "Red Lightning";
			
			case 512:
			return "Mystic Arrow";
			
			case 513:
			return "Elementalizer";
			
			case 514:
			return "Flareblade";
			
			case 515:
			return "Ice Whip";
			
			case 516:
			return "Wrath Aura";
			
			case 517:
			return "Nether Torrent";
			
			case 518:
			return "Bolganone";
			
			case 519:
			return "Caius' Pyre";
			
			case 520:
			return "Elfire";
			
			case 521:
			return "Gafgard's Maelstrom";
			
			case 522:
			return "Maalurk Totem";
			
			case 523:
			return "Monk Gauntlet";
			
			case 524:
			return "Tornado";
			
			case 525:
			return "Airsplitter";
			
			case 526:
			return "Gruu's Talisman";
			
			case 527:
			return "Destruction Wave";
			
			case 528:
			return "Annihilation";
			
			case 529:
			return "Banana";
			
			case 547:
			return "Moloch's Wrath";
			
			case 548:
			return "Shroomhazzard";
			
			case 549:
			return "4th Age Gauntlet";
			
			case 550:
			return "Aetherstaff";
			
			case 551:
			return "Pyroclasm";
			
			case 552:
			return "Astra";
			
			case 553:
			return "Thornwall";
			
			case 554:
			return "Seraphim";
			
			case 555:
			return "Nirvana";
			
			case 556:
			return "";
			
			case 557:
			return "";
			
			case 558:
			return "";
			
			case 559:
			return "";
			
			case 560:
			return "";
			
			case 561:
			return "";
			
			case 562:
			return "Twilight Staff";
			
			case 563:
			return "Enigma";
			
			case 564:
			return "Summoner's Staff";
			
			case 565:
			return "Armageddon";
			
			case 566:
			return "Doomsayer";
			
			case 567:
			return "Merciless Gladiator";
			
			case 568:
			return "Bubblegum Staff";
			
			case 569:
			return "Cherry Blossom";
			
			case 570:
			return "The Whitemage";
			
			case 571:
			return "Vinewhip";
			
			case 572:
			return "Jungle King";
			
			case 573:
			return "Sage's Staff";
			
			case 574:
			return "Lightning Rod";
			
			case 575:
			return "Caster Sword";
			
			case 576:
			return "Seeker of Stars";
			
			case 577:
			return "Maelstrom";
			
			case 578:
			return "Darkness";
			
			case 579:
			return "The Blackmage";
			
			case 597:
			return "Perceval's Wand";
			
			case 598:
			return "Hivemind Rod";
			
			case 599:
			return "4th Age Staff";
			
			case 600:
			return "Aethershield";
			
			case 601:
			return "Cadet Buckler";
			
			case 602:
			return "Aegis";
			
			case 603:
			return "Bolt Shield";
			
			case 604:
			return "Gallatria Sigil";
			
			case 605:
			return "Force Guard";
			
			case 612:
			return "Eagle Shield";
			
			case 613:
			return "Leader's Crest";
			
			case 614:
			return "Twilight Shield";
			
			case 615:
			return "Arc's Buckler";
		
			case 616:
			return "Soul Infusion";
			
			case 617:
			return "Supernova";
			
			case 618:
			return "Purifier";
			
			case 619:
			return "Oathkeeper";
			
			case 620:
			return "Tower Aegis";
			
			case 621:
			return "King's Crest";
			
			case 622:
			return "Champion Shield";
			
			case 623:
			return "Spiked Lightning";
			
			case 624:
			return "Blood Shield";
			
			case 625:
			return "Heater Shield";
			
			case 626:
			return "Fungi Shield";
			
			case 627:
			return "Sunlight";
			
			case 628:
			return "Blood Shield";
			
			case 629:
			return "Peacekeeper";
			
			case 648:
			return "Scarab Shell";
			
			case 700:
			return "Recruit Helm";
			
			case 701:
			return "Dunerider Hood";
			
			case 702:
			return "Nautilus Helm";
			
			case 703:
			return "Vorpal Hood";
			
			case 704:
			return "Titan Helm";
			
			case 705:
			return "Isaac Helm";
			
			case 706:
			return "Ultrom Helm";
			
			case 707:
			return "Brute Helm";
			
			case 708:
			return "Yoshimitsu Helm";
			
			case 709:
			return "Ghost Helm";
			
			case 710:
			return "Vigilante Helm";
			
			case 711:
			return "Wraith Helm";
			
			case 712:
			return "4th Age Helm [STR]";
			
			case 713:
			return "4th Age Helm [DEX]";
			
			case 714:
			return "4th Age Helm [MAG]";
			
			case 725:
			return "Captain's Hat";
			
			case 726:
			return "Urugorak's Hat";
			
			case 730:
			return "Bolgon's Helm";
			
			case 731:
			return "Broccoli Helm";
			
			case 732:
			return "Dredger Helm";
			
			case 733:
			return "Overworld Helm";
			
			case 734:
			return "Scourge Helm";
			
			case 735:
			return "Wallace's Helm";
			
			case 736:
			return "Gromwell'S Helm";
			
			case 737:
			return "Ringabolt's Helm";
			
			case 738:
			return "Perceval's Helm";
			
			case 750:
			return "Elite Helm";
			
			case 751:
			return "Voyager Helm";
			
			case 752:
			return "Siege Helm";
			
			case 753:
			return "Krabshell Helm";
			
			case 754:
			return "Dunecloth Helm";
			
			case 755:
			return "Drifter Helm";
			
			case 756:
			return "Leviathan Helm";
			
			case 757:
			return "Kraken Helm";
			
			case 758:
			return "Chaos Helm";
			
			case 759:
			return "Ultima Helm";
			
			case 760:
			return "Destruction Helm";
			
			case 761:
			return "Ithaca's Helm";
			
			case 762:
			return "Champion Helm";
			
			case 763:
			return "Heroic Helm";
			
			case 764:
			return "Deathgod Helm";
			
			case 765:
			return "Shatterspell Helm";
			
			case 766:
			return "Towermage Helm";
			
			case 767:
			return "Deus Helm";
			
			case 768:
			return "Plasma Helm";
			
			case 769:
			return "Rapture Helm";
			
			case 770:
			return "Firegod Helm";
			
			case 771:
			return "Bruiser Helm";
			
			case 772:
			return "Inferno Helm";
			
			case 773:
			return "Ironforge Helm";
			
			case 774:
			return "Yojimbo Helm";
			
			case 775:
			return "Oni Helm";
			
			case 776:
			return "Aku Helm";
			
			case 777:
			return "Recon Helm";
			
			case 778:
			return "Force Helm";
			
			case 779:
			return "Helloworld Helm";
			
			case 780:
			return "Darknight Helm";
			
			case 781:
			return "Onslaught Helm";
			
			case 782:
			return "Whitewhorl Helm";
			
			case 783:
			return "Maelstrom Helm";
			
			case 784:
			return "Ruin Helm";
			
			case 785:
			return "Pyroclasm Helm";
			
			case 800:
			return "Recruit Armor";
			
			case 801:
			return "Dunerider Armor";
			
			case 802:
			return "Nautilus Armor";
			
			case 803:
			return "Vorpal Armor";
			
			case 804:
			return "Titan Armor";
			
			case 805:
			return "Isaac Armor";
			
			case 806:
			return "Ultrom Armor";
			
			case 807:
			return "Brute Armor";
			
			case 808:
			return "Yoshimitsu Armor";
			
			case 809:
			return "Ghost Armor";
			
			case 810:
			return "Vigilante Armor";
			
			case 811:
			return "Wraith Armor";
			
			case 812:
			return "4th Age Armor";
			
			case 830:
			return "Bolgon's Armor";
			
			case 831:
			return "Broccoli Armor";
			
			case 832:
			return "Dredger Armor";
			
			case 850:
			return "Elite Armor";
			
			case 851:
			return "Voyager Armor";
			
			case 852:
			return "Siege Armor";
			
			case 853:
			return "Krabshell Armor";
			
			case 854:
			return "Dunecloth Armor";
			
			case 855:
			return "Drifter Armor";
			
			case 856:
			return "Leviathan Armor";
			
			case 857:
			return "Kraken Armor";
			
			case 858:
			return "Chaos Armor";
			
			case 859:
			return "Ultima Armor";
			
			case 860:
			return "Destruction Armor";
			
			case 861:
			return "Ithaca's Armor";
			
			case 862:
			return "Champion Armor";
			
			case 863:
			return "Heroic Armor";
			
			case 864:
			return "Deathgod Armor";
			
			case 865:
			return "Shatterspell Armor";
			
			case 866:
			return "Towermage Armor";
			
			case 867:
			return "Deus Armor";
			
			case 868:
			return "Plasma Armor";
			
			case 869:
			return "Rapture Armor";
			
			case 870:
			return "Firegod Armor";
			
			case 871:
			return "Bruiser Armor";
			
			case 872:
			return "Inferno Armor";
			
			case 873:
			return "Ironforge Armor";
			
			case 874:
			return "Yojimbo Armor";
			
			case 875:
			return "Oni Armor";
			
			case 876:
			return "Aku Armor";
			
			case 877:
			return "Recon Armor";
			
			case 878:
			return "Force Armor";
			
			case 879:
			return "Helloworld Armor";
			
			case 880:
			return "Darknight Armor";
			
			case 881:
			return "Onslaught Armor";
			
			case 882:
			return "Whitewhorl Armor";
			
			case 883:
			return "Maelstrom Armor";
			
			case 884:
			return "Ruin Armor";
			
			case 885:
			return "Pyroclasm Armor";
			
			case 900:
			return "Gallahad Ring";
			
			case 901:
			return "Ezerius Ring";
			
			case 902:
			return "Anelice Ring";
			
			case 903:
			return "Gromwell Ring";
			
			case 904:
			return "Brym Ring";
			
			case 905:
			return "Falstadt Ring";
			
			case 906:
			return "Roehn Ring";
			
			case 907:
			return "Perceval Ring";
			
			case 908:
			return "Owain Ring";
			
			case 909:
			return "Tydus Ring";
			
			case 910:
			return "Vaati Ring";
			
			case 1000:
			return "RCK 22";
			
			case 1001:
			return "FLWR 08";
			
			case 1002:
			return "BAT 17";
			
			case 1003:
			return "OBSIDIAN 64";
			
			case 1004:
			return "HELPR 55";
			
			case 1005:
			return "GUARDIAN 07";
			
			case 1012:
			return "SOLAR 05";
			
			case 1013:
			return "PRISM 88";
			
			case 1014:
			return "MONOLTH 25";
			
			case 1015:
			return "FARMHAND 78";
			
			case 1016:
			return "BULB 88";
			
			case 1017:
			return "BTTRFLY 8";
			
			case 1018:
			return "DRAGON 67";
			
			case 1019:
			return "WYVRN 77";
			
			case 1020:
			return "MEGAZORD 36";
			
			case 1021:
			return "STEEL 65";
			
			case 1022:
			return "DIAMND 66";
			
			case 1023:
			return "BOGBOT 67";
			
			case 1024:
			return "AIDBOT 56";
			
			case 1025:
			return "HELLBOT 57";
			
			case 1026:
			return "iBOT 58";
			
			case 1027:
			return "WHITEMAG 09";
			
			case 1028:
			return "OVERSEER 06";
			
			case 1029:
			return "MRGRGRR 05";
			
			case 2000:
			return "Scrap Metal Block";
			
			case 2001:
			return "Glass Block";
			
			case 2002:
			return "Firesteel Block";
			
			case 2100:
			return "Storage Block";
			
			case 2101:
			return "Forge Block";
			
			case 2102:
			return "Emblem Block";
			
			case 2103:
			return "Combat Block";
			
			case 2104:
			return "Alchemy Block";
			
			case 2105:
			return "Computer Block";
			
			case 2106:
			return "Portal Block";
			
			case 2107:
			return "Ship Droid Block";
			
			case 2108:
			return "Door Block";
			
			case 2200:
			return "Scrap Metal Wall";
			
			case 2300:
			return "Scrap Metal Platform";
			
			case 2400:
			return "Engine Block";
			
			case 2401:
			return "Blue Light";
			
			case 2402:
			return "Red Light";
			
			case 2403:
			return "Spawn Location";
			
			case 2501:
			return "Shmoo Card";
			
			case 2502:
			return "Eyepod Card";
			
			case 2503:
			return "Dunebug Card";
			
			case 2504:
			return "Worm Card";
			
			case 2505:
			return "Wasp Card";
			
			case 2506:
			return "Urugorak Card";
			
			case 2507:
			return "Sluglord Card";
			
			case 2508:
			return "Slugmother Card";
			
			case 2509:
			return "Chamcham Card";
			
			case 2510:
			return "Rhinobug Card";
			
			case 2511:
			return "Hivemind Card";
			
			case 2512:
			return "Glibglob Card";
			
			case 2513:
			return "Slime Card";
			
			case 2514:
			return "Rock Spider Card";
			
			case 2515:
			return "Sploopy Card";
			
			case 2516:
			return "Rock Scarab Card";
			
			case 2517:
			return "Shroom Card";
			
			case 2518:
			return "Blue Shroom Card";
			
			case 2519:
			return "Shroom Bully Card";
			
			case 2520:
			return "Relicfish Card";
			
			case 2521:
			return "Ancient Guard Card";
			
			case 2522:
			return "Ancient Beast Card";
			
			case 2523:
			return "Roach Card";
			
			case 2524:
			return "Ancient Golem Card";
			
			case 2525:
			return "Squirm Card";
			
			case 2526:
			return "Plague Caster Card";
			
			case 2527:
			return "Glitterbug Card";
			
			case 2528:
			return "Plaguebeast Card";
			
			case 2529:
			return "Space Pirate Card";
			
			case 2530:
			return "Wicked Card";
			
			case 2531:
			return "Wisp Card";
			
			case 2532:
			return "Yeti Card";
			
			case 2533:
			return "Mammoth Card";
			
			case 2534:
			return "Wyvern Card";
			
			case 2535:
			return "Lava Blob Card";
			
			case 2536:
			return "Fire Slime Card";
			
			case 2537:
			return "Lava Dragon Card";

			case 2538:
			return "";
		}

		// The fallback for ids with no case, so the method always returns a non-null string.
		return "";
	}

	/// <summary>
	/// Maps a chip id to display text, with an empty string for ids that have no case. Names are
	/// not unique: for example, 8 and 28 both give "Photon Blade", and 51 and 101 both give
	/// "Alacrity". The shown name alone therefore does not identify the chip.
	/// </summary>
	string GetChipName(int id)
	{
		string chipName = "";

		switch(id)
		{
			case 1:
			chipName = "Swiftness";
			break;
			
			case 2:
			chipName = "Vitality I";
			break;
			
			case 3:
			chipName = "Strength I";
			break;
			
			case 4:
			chipName = "Dexterity I";
			break;
			
			case 5:
			chipName = "Tech I";
			break;
			
			case 6:
			chipName = "Intelligence I";
			break;
			
			case 7:
			chipName = "Faith I";
			break;
			
			case 8:
			chipName = "Photon Blade";
			break;
			
			case 9:
			chipName = "Dancing Slash";
			break;
			
			case 10:
			chipName = "Triple Shot";
			break;
			
			case 11:
			chipName = "Atalanta's Eye";
			break;
			
			case 12:
			chipName = "Plasma Grenade";
			break;
			
			case 13:
			chipName = "Gadget Turret";
			break;
			
			case 14:
			chipName = "Blaze";
			break;
			
			case 15:
			chipName = "Shock";
			break;
			
			case 16:
			chipName = "Healing Ward";
			break;
			
			case 17:
			chipName = "Bubble";
			break;
			
			case 18:
			chipName = "Berserk";
			break;
			
			case 19:
			chipName = "Megaslash";
			break;
			
			case 20:
			chipName = "Hyperbeam";
			break;
			
			case 21:
			chipName = "Trickster";
			break;
			
			case 22:
			chipName = "Quadracopter";
			break;
			
			case 23:
			chipName = "Cluster Bomber";
			break;
			
			case 24:
			chipName = "Inferno";
			break;
			
			case 25:
			chipName = "Enhanced Mind";
			break;
			
			case 26:
			chipName = "Angelic Augur";
			break;
			
			case 27:
			chipName = "Prism";
			break;
			
			case 28:
			chipName = "Photon Blade";
			break;
			
			case 29:
			chipName = "Dancing Slash";
			break;
			
			case 30:
			chipName = "Triple Shot";
			break;
			
			case 31:
			chipName = "Atalanta's Eye";
			break;
			
			case 32:
			chipName = "Plasma Grenade";
			break;
			
			case 33:
			chipName = "Gadget Turret";
			break;
			
			case 34:
			chipName = "Blaze";
			break;
			
			case 35:
			chipName = "Shock";
			break;
			
			case 36:
			chipName = "Healing Ward";
			break;
			
			case 37:
			chipName = "Bubble";
			break;
			
			case 51:
			chipName = "Alacrity";
			break;
			
			case 52:
			chipName = "Vitality II";
			break;
			
			case 53:
			chipName = "Strength II";
			break;
			
			case 54:
			chipName = "Dexterity II";
			break;
			
			case 55:
			chipName = "Tech II";
			break;
			
			case 56:
			chipName = "Intelligence II";
			break;
			
			case 57:
			chipName = "Faith II";
			break;
			
			case 101:
			chipName = "Alacrity";
			break;
			
			case 102:
			chipName = "Vitality X";
			break;
			
			case 103:
			chipName = "Strength X";
			break;
			
			case 104:
			chipName = "Dexterity X";
			break;
			
			case 105:
			chipName = "Tech X";
			break;
			
			case 106:
			chipName = "Intelligence X";
			break;
			
			case 107:
			chipName = "Faith X";
			break;
		}

		return chipName;
	}

	/// <summary>
	/// Returns a six-element array of stats for ids 730 to 738, which is the advanced item range
	/// GetItem draws from. The index order is fixed per array position. Any other id gets six
	/// zeros, so callers always receive an array of length six.
	/// </summary>
	int[] GetGearBaseStats(int id)
	{
		int[] stats = new int [6];
		
		// Every branch replaces the array created above with a new one, so callers never share an
		// array between calls.
		switch(id)
		{
			case 730:
			stats = new int[6]{0, 5, 0, 0, 0, 0};
			break;
			
			case 731:
			stats = new int[6]{0, 0, 0, 4, 4, 0};
			break;
			
			case 732:
			stats = new int[6]{0, 0, 0, 4, 0, 4};
			break;
			
			case 733:
			stats = new int[6]{3, 3, 3, 3, 3, 3};
			break;
			
			case 734:
			stats = new int[6]{0, 0, 0, 4, 0, 4};
			break;
			
			case 735:
			stats = new int[6]{7, 2, 0, 2, 0, 0};
			break;
			
			case 736:
			stats = new int[6]{0, 0, 5, 0, 0, 0};
			break;
			
			case 737:
			stats = new int[6]{0, 5, 0, 0, 0, 0};
			break;
			
			case 738:
			stats = new int[6]{0, 0, 0, 0, 4, 4};
			break;
			
			default:
			stats = new int [6];
			break;
		}

		return stats;
	}
}
