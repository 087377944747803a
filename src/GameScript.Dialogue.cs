/*
 * Runs every NPC conversation screen through one method, one call per page. The speaker id a picks
 * the character and portrait, b picks a topic or quest stage, and c is the page index. Each call
 * either pushes one page of text to menuTalking with a "Set" message and stores the next page in
 * curA, curB and curC, or starts the ExitTalking coroutine when the pages run out. Some pages also
 * change game state: allegiance quest steps through LevelUpAllegiance, one-time gifts gated by
 * SpawnerScript counters, item drops, arena unlocks saved with PreviewLabs.PlayerPrefs, and a
 * networked item spawn. At the end of every call the speaker's name goes into the first name label
 * and is copied to the second.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// Shows page c of conversation b with speaker a. It leaves curA, curB and curC pointing at the
    /// page after it, so passing them back in continues the same talk.
    /// </summary>
    public void Talk(int a, int b, int c) {
        // The hover tooltip is hidden on every call, page turns included.
        hoverItem.SetActive(false);
        // Passing a == -1 leaves an open inventory open; any other speaker id closes it before the
        // dialogue shows.
        if (inventoryOpen && a!=-1) {
            inventoryMain.SetActive(false);
            inventoryOpen = false;
        }
		// Portraits are picked by speaker id, except 16, which borrows portrait 8 (that branch
		// also shows the name Lenny). Example: a=16 loads "mat/por/portrait8" and a=99 loads
		// "mat/por/portrait99".
		int portraitID = a;
		if(a == 16){
            portraitID = 8;
        }
		talkingPortrait.GetComponent<Renderer>().material = (Material)Resources.Load("mat/por/portrait"+portraitID);
        // The arguments are stored before any branch runs. Branches then only advance curC, or
        // reset curC and curB on quest hand-ins, so a branch that touches neither leaves the
        // stored values equal to the arguments.
        curA = a;
        curB = b;
        curC = c;
        // Speaker 99 is a Lenny alert. b picks one of 22 warnings (0 to 21), and only warning 21
        // has a second page.
        if (a == 99) {
            txtTalkingName[0].text = "Lenny";
            if (c == 0) {
                // curC is advanced before b is checked. A b outside 0 to 21 therefore shows no new
                // text but still moves on to page 1, where it exits.
                curC++;
                if (b == 0) {
                    menuTalking.SendMessage("Set","LOOK OUT! Urugorak is heading your way and he looks\nhungry!!!");
                }

                if (b == 1) {
                    menuTalking.SendMessage("Set","I'd be careful touching those vines if I were you.");
                }

                if (b == 2) {
                    menuTalking.SendMessage("Set","I'm picking up a massive heat source in the area. Be\ncareful.");
                }

                if (b == 3) {
                    menuTalking.SendMessage("Set","Oh no, it's a Hivemind! RUN TO THE PORTALS!!!");
                }

                if (b == 4) {
                    menuTalking.SendMessage("Set","Some say these caverns are home to Rock Scarabs.");
                }

                if (b == 5) {
                    menuTalking.SendMessage("Set","Don't mine the ore deposits. Rock Scarabs don't like\nthat.");
                }

                if (b == 6) {
                    menuTalking.SendMessage("Set","A Rock Scarab! GET OUTTA THERE!!!");
                }

                if (b == 7) {
                    menuTalking.SendMessage("Set","Shroomys may seem nice, but I wouldn't get too close.\nCan you believe some folks keep em as pets?");
                }
				
				if (b == 8) {
                    menuTalking.SendMessage("Set","Oh no... Report's coming in now about a Bully Shroom in\nthe area. Quit killing his friends!");
                }
				
				if (b == 9) {
                    menuTalking.SendMessage("Set","YOU'RE DONE FOR!!! GET TO THE PORTALS NOW!");
                }
				
				if (b == 10) {
                    // Menuu.curName is read when the page is shown, so the alert uses the player's
                    // current name.
                    menuTalking.SendMessage("Set","Hey "+Menuu.curName+", something doesn't feel right...");
                }
				
				if (b == 11) {
                    menuTalking.SendMessage("Set","Space Pirates! They've come to steal your loot!!!");
                }
				
				if (b == 12) {
                    menuTalking.SendMessage("Set","My sensors show there's a GLITTERBUG in the area. Try\nto catch it for some great resources!");
                }
				
				if (b == 13) {
                    menuTalking.SendMessage("Set","Incoming Meteor Shower! Get outta there, cadet!");
                }
				
				if (b == 14) {
                    menuTalking.SendMessage("Set","Touching those Plague Hives makes the Plague Beast\nvunerable!");
                }
				
				if (b == 15) {
                    menuTalking.SendMessage("Set","He's vulnerable! Attack him now!");
                }
				
				if (b == 16) {
                    menuTalking.SendMessage("Set","Careful, cadet. The Infernal Watcherdemon is insanely powerful!");
                }
				
				if (b == 17) {
                    menuTalking.SendMessage("Set","The Destroyer has been weakened! He can now be\ndamaged by any weapon!");
                }
				
				if (b == 18) {
                    menuTalking.SendMessage("Set","The Destroyer's shields are back up! Shoot it again\nwith the MEGA WEAPON.");
                }
				
				if (b == 19) {
                    menuTalking.SendMessage("Set","Oh no!! The Destroyer is wreaking havoc on Mech City!\nShoot at its head with the MEGA WEAPON to weaken it!");
                }
				
				if (b == 20) {
                    menuTalking.SendMessage("Set","The Destroyer... He killed Atlas...");
                }
				
				if (b == 21) {
                    menuTalking.SendMessage("Set","Atlas defeated the Destroyer, but he died in the process...");
                }
            } else if(c == 1){
                curC++;
				if (b == 21) {
                    menuTalking.SendMessage("Set","I never got to tell him how I felt. I... I won't let YOU\nsabotage the Galactic Fleet, TRAITOR!");
                }else{
					StartCoroutine(ExitTalking());
				}
            } else {
                StartCoroutine(ExitTalking());
            }
        }

        // HelpBot has three fixed pages and exits on c == 3 or higher.
        if (a == 0) {
            txtTalkingName[0].text = "HelpBot XVII";
            if (c == 0) {
                menuTalking.SendMessage("Set","GOOD EVENING, MASTER. HELPBOT IS HERE TO HELP.");
                curC++;
            }else if(c == 1){
                menuTalking.SendMessage("Set","YOU CAN OPEN YOUR INVENTORY WITH THE (TAB) KEY. TO\nACCESS THE MENU AND VIEW OTHER CONTROLS, JUST HIT\nTHE (ESC) KEY.");
                curC++;
            }else if(c == 2){
                menuTalking.SendMessage("Set","PLZ DON'T DIE LIKE THE OTHERS, MASTER.");
                curC++;
            } else {
                StartCoroutine(ExitTalking());
            }
        }
		
		// Captain Atlas runs the quest only for allegiance 0; any other allegiance gets a
		// three-page refusal. In the quest branch b is the current stage, and stages 1, 3 and 5
		// each move allegianceQuest on to the next stage (2, 4, 6) while one of their pages is
		// shown.
		if (a == 1) {
            txtTalkingName[0].text = "Captain Atlas";
            if (Menuu.curAllegiance == 0) {
				if(b == 1){
					if (c == 0) {
						menuTalking.SendMessage("Set","This damn Aether Reactor ain't workin' anymore. Looks\nlike I'll need a brand new Aethercrystal to get this\nup and running again.");
						curC++;
					} else if(c == 1){
						menuTalking.SendMessage("Set","Hey you're a strong and smart cadet. Why don't ya grab\nme one in the Desolate Canyon. I hear they drop off of\nthose big round Tyrannog monsters.");
						curC++;
						// The stage advances on this page, not at exit, so allegianceQuest is
						// already 2 before page 2 of this talk appears.
						allegianceQuest = 2;
						LevelUpAllegiance();
					}else if(c == 2){
						menuTalking.SendMessage("Set","Just uhh don't get bit.");
						curC++;
					} else {
						StartCoroutine(ExitTalking());
					}
				}else if (b == 2) {
					if (c == 0) {
						menuTalking.SendMessage("Set","Just uhh don't get bit.");
						curC++;
					} else {
						StartCoroutine(ExitTalking());
					}
				}else if(b == 3){
					if (c == 0) {
						menuTalking.SendMessage("Set","Good job getting the Aethercrystal, cadet!\n");
						curC++;
					} else if(c == 1){
						menuTalking.SendMessage("Set","With our reactor back online we'll be able to see the\nDestroyer's whereabouts.");
						curC++;
					} else if(c == 2){
						menuTalking.SendMessage("Set","Lucky for us, our scientists have begun research on a\nMEGA WEAPON that might be able to defeat the Destroyer.\nI'll get back to you when they've developed something.");
						curC++;
					} else if(c == 3){
						menuTalking.SendMessage("Set","In any case, it seems there's a pretty huge disturbance\ncoming from the Ancient Ruins system. Why don't you go\ncheck it out and report back to me.");
						curC++;
						// Stage 3 advances on its last page, so the following talk opens the stage
						// 4 reminder.
						allegianceQuest = 4;
						LevelUpAllegiance();
					} else {
						StartCoroutine(ExitTalking());
					}
				}else if(b == 4){
					if (c == 0) {
						menuTalking.SendMessage("Set","Go check out the Ancient Ruins and report back to me.");
						curC++;
					} else {
						StartCoroutine(ExitTalking());
					}
				}else if(b == 5){
					if (c == 0) {
						menuTalking.SendMessage("Set","I can't believe you came face to face with the Destroyer\nand lived to tell the tale.");
						curC++;
					} else if(c == 1){
						menuTalking.SendMessage("Set","The Destroyer is eating up planet cores at an astounding\nrate. We don't have much time to save what's left\nof this galaxy.");
						curC++;
					} else if(c == 2){
						menuTalking.SendMessage("Set","I'll be sending out cadets and scientists to gather the\nrequired materials for our MEGA WEAPON, and you\nneed to be out there helping!");
						curC++;
					} else if(c == 3){
						menuTalking.SendMessage("Set","Reports say there's a wild Celestial Slug roaming the\nHollow Caverns. Go gather some resources off of it\nand bring em back here.");
						// Stage 5 hands over to stage 6, where the next talk starts checking the
						// inventory for the hand-in.
						curC++;
						allegianceQuest = 6;
						LevelUpAllegiance();
					} else {
						StartCoroutine(ExitTalking());
					}
				}else if(b == 6){
					// Stage 6 is a hand-in. ItemExistsSlot gives a slot index, or -1 when item 45
					// is not held. The check runs before c is looked at, so whenever the item is
					// held, the whole slot is emptied and the stage moves to 7 on that call.
					int magiciteSlot = ItemExistsSlot(45);
					if(magiciteSlot != -1){
						inventory[magiciteSlot] = EmptyItem();
						RefreshSlot(magiciteSlot);
						allegianceQuest = 7;
						LevelUpAllegiance();
						if(c == 0){
							menuTalking.SendMessage("Set","Thanks for the Magicite. This stuff seems pretty odd;\nit's not even from our galaxy.");
							// Resetting curC to 0 and curB to the new stage makes the next call
							// open stage 7 at its first page, chaining straight into the next
							// request.
							curC = 0;
							curB = allegianceQuest;
						}else{
							StartCoroutine(ExitTalking());
						}
					}else if(c == 0){
						menuTalking.SendMessage("Set","Bring me some resources from the Celestial Slug in the\nHollow Caverns!");
						curC++;
					}else{
						StartCoroutine(ExitTalking());
					}
				}else if(b == 7){
					// Stage 7 needs all three stacks at once: items 1, 2 and 5 must each be found,
					// holding at least 100, 50 and 20.
					int stoneSlot = ItemExistsSlot(1);
					int orichalcumSlot = ItemExistsSlot(2);
					int flamethystSlot = ItemExistsSlot(5);
					// Example: 120 stones, 50 orichalcum and 19 flamethysts fail the last test.
					// Nothing is taken, and the two request pages are shown instead.
					if(stoneSlot != -1 && orichalcumSlot != -1 && flamethystSlot != -1 && inventory[stoneSlot].q >= 100 && inventory[orichalcumSlot].q >= 50 && inventory[flamethystSlot].q >= 20){
						// Only the required amounts are subtracted, and each slot is refreshed
						// after its change. With 120 stones, 20 remain.
						inventory[stoneSlot].q -= 100;
						RefreshSlot(stoneSlot);
						inventory[orichalcumSlot].q -= 50;
						RefreshSlot(orichalcumSlot);
						inventory[flamethystSlot].q -= 20;
						RefreshSlot(flamethystSlot);
						allegianceQuest = 8;
						LevelUpAllegiance();
						if(c == 0){
							menuTalking.SendMessage("Set","Fantastic! We've got all the required materials in\norder for the MEGA WEAPON to function properly\nthanks to you.");
							// Same chaining as stage 6: the next call opens stage 8 at page 0.
							curC = 0;
							curB = allegianceQuest;
						}else{
							StartCoroutine(ExitTalking());
						}
					}else if(c == 0){
						menuTalking.SendMessage("Set","The last bit of materials needed are 100 Planet Stones,\n50 Oricalcum, and 20 Flamethysts.");
						curC++;
					}else if(c == 1){
						menuTalking.SendMessage("Set","Hurry back with these materials so we can launch a full\nscale assault on the Destroyer!");
						curC++;
					}else{
						StartCoroutine(ExitTalking());
					}
				}else if(b == 8){
					if(c == 0){
						menuTalking.SendMessage("Set","This weapon... We could defeat the Destroyer and then\nrule the galaxy...");
						curC++;
					}else if(c == 1){
						menuTalking.SendMessage("Set","NO ONE CAN STAND IN OUR WAY. ");
						curC++;
					}else{
						// StartCoroutine runs ExitTalking up to its first yield and then returns.
						// MenuStory is therefore called in the same call, right after the close
						// has begun.
						StartCoroutine(ExitTalking());
						MenuStory();
					}
				}else if(b == 9){
					// Stages 9 and 10 branch on the choice field, and values 1, 2 and 3 each have
					// their own lines.
					if(choice == 1){
						if(c == 0){
							menuTalking.SendMessage("Set","You better hurry up. The Destroyer is about to swallow\nMech City's planet core.");
							curC++;
						}else if(c == 1){
							menuTalking.SendMessage("Set","Good luck, cadet. I believe in you.");
							curC++;
						}else{
							StartCoroutine(ExitTalking());
						}
					}else if(choice == 2){
						if(c == 0){
							menuTalking.SendMessage("Set","You fool! I'll go to Mech City myself and rid the\ngalaxy of the Destroyer myself!");
							curC++;
						}else if(c == 1){
							menuTalking.SendMessage("Set","So much power... No one will ever stand in my way!");
							curC++;
						}else{
							StartCoroutine(ExitTalking());
						}
					}else if(choice == 3){
						if(c == 0){
							menuTalking.SendMessage("Set","WHAT!? How could you...");
							curC++;
						}else if(c == 1){
							menuTalking.SendMessage("Set","You were my favorite cadet. You had such potential...");
							curC++;
						}else if(c == 2){
							menuTalking.SendMessage("Set","Guess I'll have to kill the Destroyer myself. Out\nof my way, traitor!");
							curC++;
						}else{
							StartCoroutine(ExitTalking());
						}
					}
				}else if(b == 10){
					// At stage 10, choice 1 ends with the arena unlock, while choices 2 and 3
					// repeat stage 9's lines word for word.
					if(choice == 1){
						if(c == 0){
							menuTalking.SendMessage("Set","The galaxy is saved because of you, cadet.");
							curC++;
						}else if(c == 1){
							menuTalking.SendMessage("Set","Not only is the galaxy free of the Destroyer, but the\nGalactic Fleet now has the strongest weapon of all.\nWe'll be putting it to good use.");
							curC++;
						}else{
							// The arena unlock is one-time. arenaUnlocked[0] is checked in memory,
							// then set both in memory and in saved prefs under "arena0". A "txtF"
							// object spawns at the player and the glitter sound plays at
							// soundLevel/10, so a soundLevel of 7 plays at 0.7. The talk exits
							// either way.
							if(arenaUnlocked[0] == 0){
                                Instantiate(Resources.Load("txtF"), MenuScript.player.transform.position,Quaternion.identity);
                                PreviewLabs.PlayerPrefs.SetInt("arena0", 1);
                                arenaUnlocked[0] = 1;
                                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
                            }
							StartCoroutine(ExitTalking());
						}
					}else if(choice == 2){
						if(c == 0){
							menuTalking.SendMessage("Set","You fool! I'll go to Mech City myself and rid the\ngalaxy of the Destroyer myself!");
							curC++;
						}else if(c == 1){
							menuTalking.SendMessage("Set","So much power... No one will ever stand in my way!");
							curC++;
						}else{
							StartCoroutine(ExitTalking());
						}
					}else if(choice == 3){
						if(c == 0){
							menuTalking.SendMessage("Set","WHAT!? How could you...");
							curC++;
						}else if(c == 1){
							menuTalking.SendMessage("Set","You were my favorite cadet. You had such potential...");
							curC++;
						}else if(c == 2){
							menuTalking.SendMessage("Set","Guess I'll have to kill the Destroyer myself. Out\nof my way, traitor!");
							curC++;
						}else{
							StartCoroutine(ExitTalking());
						}
					}
				}else{
					// Any stage number without a branch, 0 included, exits at once.
					StartCoroutine(ExitTalking());
				}
            } else {
                if (c == 0) {
                    menuTalking.SendMessage("Set","HEY! Who allowed you to enter my headquarters?");
                    curC++;
                }else if(c == 1){
                    menuTalking.SendMessage("Set","I only speak to cadets of the Galactic Fleet.");
                    curC++;
                }else if(c == 2){
                    menuTalking.SendMessage("Set","So... Get up on outta here. NOW!");
                    curC++;
                } else {
                    StartCoroutine(ExitTalking());
					c=0;
                }
            }
		}

        // WorkBot has three tip pages, then exit.
        if (a == 2) {
            txtTalkingName[0].text = "WorkBot MMXII";
            if (c == 0) {
				menuTalking.SendMessage("Set","HELLO, MASTER. WORKBOT IS HERE TO WORK.");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","TIP: YOU CAN VIEW YOUR UNLOCKED RECIPES BY CLICKING\nON THE BUTTON IN THE TOP RIGHT CORNER OF THE CRAFTING\nMENU.");
                curC++;
            }else if(c == 2){
                menuTalking.SendMessage("Set","ALSO, YOU CAN QUICK CRAFT ITEMS AND GEAR THAT YOU'VE\nALREADY UNLOCKED BY CLICKING ON THEIR RECIPES.");
                curC++;
            } else {
                StartCoroutine(ExitTalking());
            }
        }

        // Gafgard has three pages of control tips, then exit.
        if (a == 3) {
            txtTalkingName[0].text = "Gafgard";
			if (c == 0) {
				menuTalking.SendMessage("Set","So you wanna be a Galactic Cadet, huh?");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","Here's a tip for ya, newbie. Jump with SPACE and\ndash with E or Q. Jump Dashing is a lot faster than \nwalkin' around everywhere.");
                curC++;
            }else if(c == 2){
                menuTalking.SendMessage("Set","And don't forget to enter combat mode. Right click\nto pull out your weapon, and hit the 1-6 keys to use your\nCombat Chips.");
                curC++;
            } else {
                StartCoroutine(ExitTalking());
            }
        }

        // Flora's gift depends on questline[1] being 0. In that case page 2 offers health packs
        // and page 3 hands them over. Once the flag is 1, the talk ends at c == 2, after two
        // pages.
        if (a == 4) {
            txtTalkingName[0].text = "Flora";
			if (c == 0) {
				menuTalking.SendMessage("Set","Being a Cadet is tough work, are you sure this is\nthe life for you?");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","Just be sure to put your items in the Storage Chest.\nEven if you get killed out there, other cadets will\nbe able to access anything you've stored.");
                curC++;
            }else if(c == 2){
				if (questline[1] == 0) {
					menuTalking.SendMessage("Set","Here, have some Health Packs. Maybe they will save you\none day.");
					curC++;
                }else{
                    StartCoroutine(ExitTalking());
                }
            }else if(c == 3){
				if (questline[1] == 0) {
                    // The flag is set in memory and in saved prefs under "quest1" before the drop,
                    // so later talks skip the gift pages.
                    questline[1] = 1;
                    PreviewLabs.PlayerPrefs.SetInt("quest1", 1);
					// The drop array is 11 ints long, like the one built from Item fields in
					// speaker 17's branch, where index 0 is id and 1 is quantity. Read that way,
					// {60,5,...} is item 60 with quantity 5. It spawns at this object's x and y
					// with z forced to 0.
					int[] r = new int[]{60,5,0,0,0,0,0,0,0,0,0};
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
                    StartCoroutine(ExitTalking());
                }else{
                    StartCoroutine(ExitTalking());
                }
            } else {

            }
        }

        // Odin's lines depend on Menuu.curAllegiance == 1; every other allegiance gets the
        // outsider lines. Each version has two pages.
        if (a == 5) {
            txtTalkingName[0].text = "Minister Odin";
            if (Menuu.curAllegiance == 1) {
                if (c == 0) {
                    menuTalking.SendMessage("Set","Greetings, true believer.");
                    curC++;
                }else if(c == 1){
                    menuTalking.SendMessage("Set","The Divine prophet himself seeks your audience.\nSearch for him in the Hollow Caverns system.");
                    curC++;
                } else {
                    StartCoroutine(ExitTalking());
                }
            }else{
                if (c == 0) {
                    menuTalking.SendMessage("Set","Oh you poor soul. You do not seem to be a follower of\nFaust.");
                    curC++;
                }else if(c == 1){
                    menuTalking.SendMessage("Set","He has seen them. We are closer now more than ever to\nthe Grand Ascension.");
                    curC++;
                } else {
                    StartCoroutine(ExitTalking());
                }
            }
        }

        // Kylocke has three fixed pages, then exit.
        if (a == 6) {				
            txtTalkingName[0].text = "Kylocke";
            if (c == 0) {
                menuTalking.SendMessage("Set","HOWDY HO, FELLOW TRAVELER. YOU SURE LOOK TASTY\nTODAY.");
                curC++;
            }else if(c == 1){
                menuTalking.SendMessage("Set","COME TRY YOUR LUCK AT SOME MYSTERY GIFTS AND OOH\nWOW I'D SURE LOVE TO EAT YOU UP.");
                curC++;
            }else if(c == 2){
                menuTalking.SendMessage("Set","THERE'S A 1/100 CHANCE YOU'LL GET THE RAREST\nARMOR IN ALL OF THE GALAXY. THE FABLED 4TH AGE ARMOR!");
                curC++;
            } else {
                StartCoroutine(ExitTalking());
            }
        }

        // Card Collector Zax has three fixed pages, then exit.
        if (a == 7) {
            txtTalkingName[0].text = "Card Collector Zax";
            if (c == 0) {
                menuTalking.SendMessage("Set","Hello Cadet. Have you heard about those Collector Cards\npeople are collecting?");
                curC++;
            }else if(c == 1){
                menuTalking.SendMessage("Set","All Monsters have a 1/75 chance at dropping their\nunique Collector Card, which you can place in your ship\nfor decoration and prestige.");
                curC++;
            }else if(c == 2){
                menuTalking.SendMessage("Set","MY collection's almost complete.");
                curC++;
            } else {
                StartCoroutine(ExitTalking());
            }
        }
		
		if (a == 8) {
            txtTalkingName[0].text = "Lenny";
			// Speaker 8 plays an ending variant only when allegiance is 0, allegianceQuest is at
			// least 10 and choice is 2. Otherwise the three-page introduction plays.
			if(Menuu.curAllegiance == 0 && allegianceQuest >= 10 && choice == 2){
				if (c == 0) {
					menuTalking.SendMessage("Set","I'm gonna miss him a lot...");
					curC++;
				}
				else if (c == 1) {
					menuTalking.SendMessage("Set","But I must say that was a great call. He ran in there\nlike an IDIOT and got himself killed!");
					curC++;
				}
				else if (c == 2) {
					menuTalking.SendMessage("Set","Now the entire fleet belongs to us. AND we kept his\nmega weapon.");
					curC++;
				}
				else if (c == 3) {
					menuTalking.SendMessage("Set","Together... You and I... We will rule this galaxy!");
					curC++;
				}else{
					// This is the same one-time arena unlock as in Atlas's stage 10 ending. Either
					// path can grant arena 0, and whichever runs first sets the flag that the
					// other then finds set.
					if(arenaUnlocked[0] == 0){
                        Instantiate(Resources.Load("txtF"), MenuScript.player.transform.position,Quaternion.identity);
                        PreviewLabs.PlayerPrefs.SetInt("arena0", 1);
                        arenaUnlocked[0] = 1;
                        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
                    }
					StartCoroutine(ExitTalking());
				}
			}else{
				if (c == 0) {
					menuTalking.SendMessage("Set","HELLO good friend!!!");
					curC++;
				}else if(c == 1){
					menuTalking.SendMessage("Set","My name is LENNY and I'll be your personal navigator\nduring missions.");
					curC++;
				}else if(c == 2){
					menuTalking.SendMessage("Set","Together we will conquer the galaxy and... UHH I mean\ndefeat the monstrous Destroyer.");
					curC++;
				} else {
					StartCoroutine(ExitTalking());
				}
			}
		}

        // Speakers 9 to 15 share one pattern built around a static SpawnerScript counter. There
        // are three pages, and page 3 shows only while the counter is below 2, which sets it to 2.
        // The following call grants the gift only when the counter is exactly 2 and moves it to 3.
        // At 3, page 3 is skipped and the talk exits with no gift.
        if (a == 9) {
            txtTalkingName[0].text = "Shroomknight Wallace";
			if (c == 0) {
				menuTalking.SendMessage("Set","Hello traveler!");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","I'm afraid I've forgotten the whereabouts of Shroom\nCastle.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","Lady Portobella will surely have my head for this!");
				curC++;
			}else if(c == 3 && SpawnerScript.wallace < 2){
				// The counter moves to 2 before the text is sent, so the gift is owed from this
				// call on even if page 4 comes later.
				SpawnerScript.wallace = 2;
                menuTalking.SendMessage("Set","Well... I should lessen my burden of treasures if I\nhope to continue my journey.");
                curC++;
			}else{
				if(SpawnerScript.wallace == 2){
					SpawnerScript.wallace = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					int[] r;
					// Random.Range with ints excludes the upper bound. Range(0,30) gives 0 to 29,
					// so < 29 is a 29-in-30 chance. The common prize is Range(213,219), one of ids
					// 213 to 218; the rare one is 397 with a tier from GetRandomTier.
					if(Random.Range(0,30) < 29){
						r = new int[]{Random.Range(213,219),1,0,0,0,0,0,0,0,0,0};
					}else{
						r = new int[]{397,1,0,GetRandomTier(),0,0,0,0,0,0,0};
					}
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
				}
				StartCoroutine(ExitTalking());
			}
        } 
        if (a == 10) {
            txtTalkingName[0].text = "Gromwell";
			if (c == 0) {
				menuTalking.SendMessage("Set","Shh! You can hear her through the vines.");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","I, the great Gromwell, BOUNTY HUNTER OF THE JUNGLE, will\nslay the beastly Hivemind.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","She stands no match against my GALACTIC FLAMEBLASTER.");
				curC++;
			}else if(c == 3 && SpawnerScript.gromwell < 2){
				SpawnerScript.gromwell = 2;
                menuTalking.SendMessage("Set","In case you run into her before I do, why don't you take\nthis!");
                curC++;
			}else{
				if(SpawnerScript.gromwell == 2){
					SpawnerScript.gromwell = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					int[] r;
					if(Random.Range(0,30) < 29){
						// The common prize is item 65 in a stack of Range(1,6), which is 1 to 5.
						// The 1-in-30 prize is 497 with a random tier.
						r = new int[]{65,Random.Range(1,6),0,0,0,0,0,0,0,0,0};
					}else{
						r = new int[]{497,1,0,GetRandomTier(),0,0,0,0,0,0,0};
					}
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
				}
				StartCoroutine(ExitTalking());
			}
        } 
        if (a == 11) {
            txtTalkingName[0].text = "Cobalt Mage Perceval";
			if (c == 0) {
				menuTalking.SendMessage("Set","Meow.");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","I'm on a pilgrimage to the Cobalt Citadel.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","I don't have time to hobnob with adventurers like\nyou.");
				curC++;
			}else if(c == 3 && SpawnerScript.perceval < 2){
				SpawnerScript.perceval = 2;
				menuTalking.SendMessage("Set","But alas, I admire your cause. Here's something I found\non the ground a second ago.");
				curC++;
			}else{
				if(SpawnerScript.perceval == 2){
					SpawnerScript.perceval = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					// Perceval's 29-in-30 prize is one of ids 50 to 55; otherwise 597 drops with a
					// random tier.
					if(Random.Range(0,30) < 29){
						int[] r = new int[]{Random.Range(50,56),1,0,0,0,0,0,0,0,0,0};
						GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
						g.SendMessage("InitL",r);
					}else{
						int[] r = new int[]{597,1,0,GetRandomTier(),0,0,0,0,0,0,0};
						GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
						g.SendMessage("InitL",r);
					}
				}
				StartCoroutine(ExitTalking());
			}
        } 
        if (a == 12) {
            txtTalkingName[0].text = "Dragonslayer Ringabolt";
			if (c == 0) {
				menuTalking.SendMessage("Set","Greetings.");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","My Combat Squad was ordered to hunt down the fabled\nLava Dragon.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","But it seems as though I've beamed to the wrong planet...");
				curC++;
			}else if(c == 3 && SpawnerScript.ringabolt < 2){
				SpawnerScript.ringabolt = 2;
				menuTalking.SendMessage("Set","In any case, I'd like to grant you this gift, fellow\ntraveler! Send my regards to that big oaf Wallace.");
				curC++;
			}else{
				if(SpawnerScript.ringabolt == 2){
					SpawnerScript.ringabolt = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					// One roll from 0 to 29 splits four ways: 0 to 14 gives 60 (15 in 30), 15 to
					// 21 gives 65 (7 in 30), 22 to 28 gives 70 (7 in 30), and 29 gives 346 (1 in
					// 30). Unlike the speakers above, every outcome here carries a tier from
					// GetRandomTier.
					int roll = Random.Range(0,30);
					int rewardID;
					if(roll < 15){
						rewardID = 60;
					} else if (roll < 22){
						rewardID = 65;
					}else if(roll < 29){
						rewardID = 70;
					}else{
						rewardID = 346;
					}
					int quantity = 3;
					// Item ids above 300 are handed out one at a time; lower ids come in stacks of
					// quantity (3 here).
					if(rewardID > 300){
						quantity = 1;
					}
					int[] r = new int[]{rewardID,quantity,0,GetRandomTier(),0,0,0,0,0,0,0};
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
				}
				StartCoroutine(ExitTalking());
			}
        } 
        if (a == 13) {
            txtTalkingName[0].text = "Dune Dredger Winston";
			if (c == 0) {
				menuTalking.SendMessage("Set","Oh, you startled me!");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","I long to travel to other\nplaces like you, but this desert is my prison.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","Maybe one day I could follow you into that portal...");
				curC++;
			}else if(c == 3 && SpawnerScript.winston < 2){
				SpawnerScript.winston = 2;
				menuTalking.SendMessage("Set","Oh what's this hidden in the sand!?");
				curC++;
			}else{
				if(SpawnerScript.winston == 2){
					SpawnerScript.winston = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					int roll = Random.Range(0,30);
					int rewardID;
					// A second roll runs only when the first roll is 29. Its 0 to 8 gives 832 and
					// its 9 gives 732, so overall 832 comes 9 in 300 times and 732 1 in 300.
					// Either one drops as a single item, while 57 drops in a stack of 500.
					if(roll < 29){
						rewardID = 57;
					} else if (Random.Range(0,10) < 9){
						rewardID = 832;
					}else {
						rewardID = 732;
					}
					int quantity = 500;
					if(rewardID > 300){
						quantity = 1;
					}
					int[] r = new int[]{rewardID,quantity,0,GetRandomTier(),0,0,0,0,0,0,0};
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
				}
				StartCoroutine(ExitTalking());
			}
        } 
        if (a == 14) {
            txtTalkingName[0].text = "Broccolius Seizer";
			if (c == 0) {
				menuTalking.SendMessage("Set","Hmmmmmmm?");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","I know, this is a rather cold planet for a Veggyknight.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","What? You've seen Dragonslayer Ringabolt!? That\nhammer-headed buffoon owes me a rematch.");
				curC++;
			}else if(c == 3 && SpawnerScript.seizer < 2){
				SpawnerScript.seizer = 2;
				menuTalking.SendMessage("Set","I've managed to salvage this from the junk I bought\nin Mech City. Take it!");
				curC++;
			}else{
				if(SpawnerScript.seizer == 2){
					SpawnerScript.seizer = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					int roll = Random.Range(0,30);
					int rewardID;
					// Same two-roll split as Winston: item 50 in a stack of 5 at 29 in 30, else
					// 831 (9 in 300) or 731 (1 in 300), each singly.
					if(roll < 29){
						rewardID = 50;
					} else if (Random.Range(0,10) < 9){
						rewardID = 831;
					}else {
						rewardID = 731;
					}
					int quantity = 5;
					if(rewardID > 300){
						quantity = 1;
					}
					int[] r = new int[]{rewardID,quantity,0,GetRandomTier(),0,0,0,0,0,0,0};
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
				}
				StartCoroutine(ExitTalking());
			}
        } 
        if (a == 15) {
            txtTalkingName[0].text = "Djinnsmith Bolgon";
			if (c == 0) {
				menuTalking.SendMessage("Set","BLUH BLUH.");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","Bolgon craft BIG WEAPON. Just need BIG MATERIAL to make.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","Find me material. I make weapon for you.");
				curC++;
			}else if(c == 3 && SpawnerScript.bolgon < 2){
				SpawnerScript.bolgon = 2;
				menuTalking.SendMessage("Set","you Bolgon's friend.");
				curC++;
			}else{
				if(SpawnerScript.bolgon == 2){
					SpawnerScript.bolgon = 3;
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
					int roll = Random.Range(0,30);
					int rewardID;
					// Same split again: item 52 in a stack of 1000, else 830 or 730 as single
					// items.
					if(roll < 29){
						rewardID = 52;
					} else if (Random.Range(0,10) < 9){
						rewardID = 830;
					}else {
						rewardID = 730;
					}
					int quantity = 1000;
					if(rewardID > 300){
						quantity = 1;
					}
					int[] r = new int[]{rewardID,quantity,0,GetRandomTier(),0,0,0,0,0,0,0};
					GameObject g = (GameObject)Instantiate(Resources.Load("i3"),new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity);
					g.SendMessage("InitL",r);
				}
				StartCoroutine(ExitTalking());
			}
        }
		
		 // Speaker 16 shows Lenny's name and portrait 8 over four pages, then exits.
		 if (a == 16) {
            txtTalkingName[0].text = "Lenny";
			if (c == 0) {
				menuTalking.SendMessage("Set","I wouldnt talk to him if I were you...");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","We're not really sure where he came from. He doesn't\nseem to speak very much.");
				curC++;
			}else if(c == 2){
				menuTalking.SendMessage("Set","And what the heck kind of tool is that in his hands?\nSeems primitive.");
				curC++;
			}else if(c == 3){
				menuTalking.SendMessage("Set","Hmm... He's selling some sort of ticket. But who in their\nright mind would pay so many credits!? What a scam.");
				curC++;
			} else{
				StartCoroutine(ExitTalking());
			}
        }
		
		// Atlas's body has two pages; on page 2 and any later page the reward drops and the talk
		// exits.
		if (a == 17) {
            txtTalkingName[0].text = "Atlas";
			if (c == 0) {
				menuTalking.SendMessage("Set","(Atlas' cold body is nearly torn apart.)");
				curC++;
			}else if(c == 1){
				menuTalking.SendMessage("Set","(You find something next to him...)");
				curC++;
			}else{
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"),Menuu.soundLevel/10f);
                // The Item is built only to be flattened into the 11-int array, read back field by
                // field in the order id, q, exp, tier, corrupted, three aspects, three aspect
                // levels.
                Item reward = new Item(496, 1, 99999999, 3, 0, new int[3], new int[3]);
                int[] r = new int[] {reward.id,reward.q,reward.exp,reward.tier,reward.corrupted,reward.aspect[0],reward.aspect[1],reward.aspect[2],reward.aspectLvl[0],reward.aspectLvl[1],reward.aspectLvl[2]};
                // The host creates the drop with Network.Instantiate and sends Init with
                // RPCMode.AllBuffered, so clients that connect later also receive it. A client
                // instead asks the server through the SpawnItem RPC, passing the array and the
                // player position.
                if (Network.isServer) {
                    GameObject g = (GameObject)Network.Instantiate(Resources.Load("i"),MenuScript.player.transform.position, Quaternion.identity,0);
                    g.GetComponent<NetworkView>().RPC("Init",RPCMode.AllBuffered,r);
                }else{
                    GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server,r, MenuScript.player.transform.position);
                }
				StartCoroutine(ExitTalking());
			}
        }
		
        // This runs after every branch, exits included. If a matches no speaker, the first label
        // keeps its old text and that text is copied.
        txtTalkingName[1].text = txtTalkingName[0].text;
    }
}
