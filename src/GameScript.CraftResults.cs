/*
 * Turns the three craft slots into a result item and tracks which recipes have been unlocked.
 * GetAlchemyCrafted matches the ordered ids in slots 0 to 2 and picks a result id and a random
 * quantity. GetUltimateCrafted pairs slot 0 with slot 2 and copies tier and aspect from slot 0,
 * while GetCookingCrafted hands back the empty item. CheckRecipeStatus and RecipeCraftedAlready
 * both turn a crafted id into a page and slot of one of three grids chosen by craftType
 * (recipeUnlocked0, recipeUnlocked1 through GetAlchemyIndex, or ultLocksUnlocked); the first sets
 * the slot and plays RecipeVictory, the second only reads it. Because both repeat the same index
 * arithmetic, a change to one mapping has to be made in both or the check reads a different slot
 * than the unlock wrote.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour {
	//===========//

	private Item GetAlchemyCrafted(){
		// EmptyItem() supplies the starting item; the unmatched case at the end changes only its
		// id, so its quantity stays whatever EmptyItem set.
		Item item = EmptyItem();
		// Slot order matters: each recipe is an ordered triple from one group of three materials
		// (ids 1x, 2x and 3x with the same last digit), and each of a group's six orders gives its
		// own result.
		int mat1 = craft[0].id;
		int mat2 = craft[1].id;
		int mat3 = craft[2].id;

		print("a:"+mat1+" b:"+mat2+" c:"+mat3);
		
		// Unity's integer Random.Range excludes its upper bound, so Range(1, 4) gives 1 to 3 and
		// Range(4, 8) gives 4 to 7; GetAlchemyIndex relies on this split, sending q up to 3 to the
		// small slot and larger q to the next slot.
		if(mat1==11 && mat2==21 && mat3==31){
			item.id=60;
			item.q=Random.Range(1, 4);
		}else if(mat1==11 && mat2==31 && mat3==21){
			item.id=61;
			item.q=Random.Range(1, 4);
		}else if(mat1==21 && mat2==11 && mat3==31){
			item.id=62;
			item.q=Random.Range(1, 4);
		}else if(mat1==21 && mat2==31 && mat3==11){
			item.id=63;
			item.q=Random.Range(1, 4);
		}else if(mat1==31 && mat2==11 && mat3==21){
			// Id 53 is the result of exactly two orders in every group, with a quantity range that
			// grows by group: 3 to 9 here, then 10 to 24, 25 to 59, 60 to 99, 100 to 150 and 150
			// to 250.
			item.id=53;
			item.q=Random.Range(3, 10);
		}else if(mat1==31 && mat2==21 && mat3==11){
			item.id=53;
			item.q=Random.Range(3, 10);
		}else if(mat1==12 && mat2==22 && mat3==32){
			// The second group repeats results of the first (60, 61, 62) but in the 4 to 7 range,
			// which GetAlchemyIndex stores in the large-batch slot; 65 to 67 and 70 to 72 follow
			// the same pattern across later groups.
			item.id=60;
			item.q=Random.Range(4, 8);
		}else if(mat1==12 && mat2==32 && mat3==22){
			item.id=61;
			item.q=Random.Range(4, 8);
		}else if(mat1==22 && mat2==12 && mat3==32){
			item.id=62;
			item.q=Random.Range(4, 8);
		}else if(mat1==22 && mat2==32 && mat3==12){
			item.id=53;
			item.q=Random.Range(10, 25);
		}else if(mat1==32 && mat2==12 && mat3==22){
			item.id=53;
			item.q=Random.Range(10, 25);
		}else if(mat1==32 && mat2==22 && mat3==12){
			// 64, like 63, 68, 69, 73 and 74, is only ever made in the 1 to 3 range, matching its
			// single slot in GetAlchemyIndex.
			item.id=64;
			item.q=Random.Range(1, 4);
		}else if(mat1==13 && mat2==23 && mat3==33){
			item.id=65;
			item.q=Random.Range(1, 4);
		}else if(mat1==13 && mat2==33 && mat3==23){
			item.id=66;
			item.q=Random.Range(1, 4);
		}else if(mat1==23 && mat2==13 && mat3==33){
			item.id=53;
			item.q=Random.Range(25, 60);
		}else if(mat1==23 && mat2==33 && mat3==13){
			item.id=53;
			item.q=Random.Range(25, 60);
		}else if(mat1==33 && mat2==13 && mat3==23){
			item.id=67;
			item.q=Random.Range(1, 4);
		}else if(mat1==33 && mat2==23 && mat3==13){
			item.id=68;
			item.q=Random.Range(1, 4);
		}else if(mat1==14 && mat2==24 && mat3==34){
			item.id=65;
			item.q=Random.Range(4, 8);
		}else if(mat1==14 && mat2==34 && mat3==24){
			item.id=53;
			item.q=Random.Range(60, 100);
		}else if(mat1==24 && mat2==14 && mat3==34){
			item.id=53;
			item.q=Random.Range(60, 100);
		}else if(mat1==24 && mat2==34 && mat3==14){
			item.id=66;
			item.q=Random.Range(4, 8);
		}else if(mat1==34 && mat2==14 && mat3==24){
			item.id=67;
			item.q=Random.Range(4, 8);
		}else if(mat1==34 && mat2==24 && mat3==14){
			item.id=69;
			item.q=Random.Range(1, 4);
		}else if(mat1==15 && mat2==25 && mat3==35){
			item.id=53;
			item.q=Random.Range(100, 151);
		}else if(mat1==15 && mat2==35 && mat3==25){
			item.id=53;
			item.q=Random.Range(100, 151);
		}else if(mat1==25 && mat2==15 && mat3==35){
			item.id=70;
			item.q=Random.Range(1, 4);
		}else if(mat1==25 && mat2==35 && mat3==15){
			item.id=71;
			item.q=Random.Range(1, 4);
		}else if(mat1==35 && mat2==15 && mat3==25){
			item.id=72;
			item.q=Random.Range(1, 4);
		}else if(mat1==35 && mat2==25 && mat3==15){
			item.id=73;
			item.q=Random.Range(1, 4);
		}else if(mat1==16 && mat2==26 && mat3==36){
			item.id=53;
			item.q=Random.Range(150, 251);
		}else if(mat1==16 && mat2==36 && mat3==26){
			item.id=70;
			item.q=Random.Range(4, 8);
		}else if(mat1==26 && mat2==16 && mat3==36){
			item.id=71;
			item.q=Random.Range(4, 8);
		}else if(mat1==26 && mat2==36 && mat3==16){
			item.id=72;
			item.q=Random.Range(4, 8);
		}else if(mat1==36 && mat2==16 && mat3==26){
			item.id=74;
			item.q=Random.Range(1, 4);
		}else if(mat1==36 && mat2==26 && mat3==16){
			item.id=53;
			item.q=Random.Range(150, 251);
		}else{
			item.id=53;
		}
		return item;
	}

	//====================================//

	private Item GetUltimateCrafted(){
		// Only slots 0 and 2 decide the result; slot 1 is not read.
		Item item = EmptyItem();
		int mat1 = craft[0].id;
		int mat2 = craft[2].id;

		// Each base id in slot 0 pairs with 89, 90 or 91 in slot 2, giving start + 3 × (base −
		// block base) + (slot-2 id − 89), where start is block base + 12 for the 300 to 600 and
		// 1000 blocks and block base + 50 for 700 and 800. For example 302 with 90 gives 312 + 6 +
		// 1 = 319, and 705 with 91 gives 750 + 15 + 2 = 767. An unmatched pair leaves the id as
		// EmptyItem set it.
		if(mat1==300){
			if(mat2==89){
				item.id=312;
			}else if(mat2==90){
				item.id=313;
			}else if(mat2==91){
				item.id=314;
			}
		}else if(mat1==301){
			if(mat2==89){
				item.id=315;
			}else if(mat2==90){
				item.id=316;
			}else if(mat2==91){
				item.id=317;
			}
		}else if(mat1==302){
			if(mat2==89){
				item.id=318;
			}else if(mat2==90){
				item.id=319;
			}else if(mat2==91){
				item.id=320;
			}
		}else if(mat1==303){
			if(mat2==89){
				item.id=321;
			}else if(mat2==90){
				item.id=322;
			}else if(mat2==91){
				item.id=323;
			}
		}else if(mat1==304){
			if(mat2==89){
				item.id=324;
			}else if(mat2==90){
				item.id=325;
			}else if(mat2==91){
				item.id=326;
			}
		}else if(mat1==305){
			if(mat2==89){
				item.id=327;
			}else if(mat2==90){
				item.id=328;
			}else if(mat2==91){
				item.id=329;
			}
		}else if(mat1==350){
			if(mat2==89){
				item.id=362;
			}else if(mat2==90){
				item.id=363;
			}else if(mat2==91){
				item.id=364;
			}
		}else if(mat1==351){
			if(mat2==89){
				item.id=365;
			}else if(mat2==90){
				item.id=366;
			}else if(mat2==91){
				item.id=367;
			}
		}else if(mat1==352){
			if(mat2==89){
				item.id=368;
			}else if(mat2==90){
				item.id=369;
			}else if(mat2==91){
				item.id=370;
			}
		}else if(mat1==353){
			if(mat2==89){
				item.id=371;
			}else if(mat2==90){
				item.id=372;
			}else if(mat2==91){
				item.id=373;
			}
		}else if(mat1==354){
			if(mat2==89){
				item.id=374;
			}else if(mat2==90){
				item.id=375;
			}else if(mat2==91){
				item.id=376;
			}
		}else if(mat1==355){
			if(mat2==89){
				item.id=377;
			}else if(mat2==90){
				item.id=378;
			}else if(mat2==91){
				item.id=379;
			}
		}else if(mat1==400){
			if(mat2==89){
				item.id=412;
			}else if(mat2==90){
				item.id=413;
			}else if(mat2==91){
				item.id=414;
			}
		}else if(mat1==401){
			if(mat2==89){
				item.id=415;
			}else if(mat2==90){
				item.id=416;
			}else if(mat2==91){
				item.id=417;
			}
		}else if(mat1==402){
			if(mat2==89){
				item.id=418;
			}else if(mat2==90){
				item.id=419;
			}else if(mat2==91){
				item.id=420;
			}
		}else if(mat1==403){
			if(mat2==89){
				item.id=421;
			}else if(mat2==90){
				item.id=422;
			}else if(mat2==91){
				item.id=423;
			}
		}else if(mat1==404){
			if(mat2==89){
				item.id=424;
			}else if(mat2==90){
				item.id=425;
			}else if(mat2==91){
				item.id=426;
			}
		}else if(mat1==405){
			if(mat2==89){
				item.id=427;
			}else if(mat2==90){
				item.id=428;
			}else if(mat2==91){
				item.id=429;
			}
		}else if(mat1==450){
			if(mat2==89){
				item.id=462;
			}else if(mat2==90){
				item.id=463;
			}else if(mat2==91){
				item.id=464;
			}
		}else if(mat1==451){
			if(mat2==89){
				item.id=465;
			}else if(mat2==90){
				item.id=466;
			}else if(mat2==91){
				item.id=467;
			}
		}else if(mat1==452){
			if(mat2==89){
				item.id=468;
			}else if(mat2==90){
				item.id=469;
			}else if(mat2==91){
				item.id=470;
			}
		}else if(mat1==453){
			if(mat2==89){
				item.id=471;
			}else if(mat2==90){
				item.id=472;
			}else if(mat2==91){
				item.id=473;
			}
		}else if(mat1==454){
			if(mat2==89){
				item.id=474;
			}else if(mat2==90){
				item.id=475;
			}else if(mat2==91){
				item.id=476;
			}
		}else if(mat1==455){
			if(mat2==89){
				item.id=477;
			}else if(mat2==90){
				item.id=478;
			}else if(mat2==91){
				item.id=479;
			}
		}else if(mat1==500){
			if(mat2==89){
				item.id=512;
			}else if(mat2==90){
				item.id=513;
			}else if(mat2==91){
				item.id=514;
			}
		}else if(mat1==501){
			if(mat2==89){
				item.id=515;
			}else if(mat2==90){
				item.id=516;
			}else if(mat2==91){
				item.id=517;
			}
		}else if(mat1==502){
			if(mat2==89){
				item.id=518;
			}else if(mat2==90){
				item.id=519;
			}else if(mat2==91){
				item.id=520;
			}
		}else if(mat1==503){
			if(mat2==89){
				item.id=521;
			}else if(mat2==90){
				item.id=522;
			}else if(mat2==91){
				item.id=523;
			}
		}else if(mat1==504){
			if(mat2==89){
				item.id=524;
			}else if(mat2==90){
				item.id=525;
			}else if(mat2==91){
				item.id=526;
			}
		}else if(mat1==505){
			if(mat2==89){
				item.id=527;
			}else if(mat2==90){
				item.id=528;
			}else if(mat2==91){
				item.id=529;
			}
		}else if(mat1==550){
			if(mat2==89){
				item.id=562;
			}else if(mat2==90){
				item.id=563;
			}else if(mat2==91){
				item.id=564;
			}
		}else if(mat1==551){
			if(mat2==89){
				item.id=565;
			}else if(mat2==90){
				item.id=566;
			}else if(mat2==91){
				item.id=567;
			}
		}else if(mat1==552){
			if(mat2==89){
				item.id=568;
			}else if(mat2==90){
				item.id=569;
			}else if(mat2==91){
				item.id=570;
			}
		}else if(mat1==553){
			if(mat2==89){
				item.id=571;
			}else if(mat2==90){
				item.id=572;
			}else if(mat2==91){
				item.id=573;
			}
		}else if(mat1==554){
			if(mat2==89){
				item.id=574;
			}else if(mat2==90){
				item.id=575;
			}else if(mat2==91){
				item.id=576;
			}
		}else if(mat1==555){
			if(mat2==89){
				item.id=577;
			}else if(mat2==90){
				item.id=578;
			}else if(mat2==91){
				item.id=579;
			}
		}else if(mat1==600){
			if(mat2==89){
				item.id=612;
			}else if(mat2==90){
				item.id=613;
			}else if(mat2==91){
				item.id=614;
			}
		}else if(mat1==601){
			if(mat2==89){
				item.id=615;
			}else if(mat2==90){
				item.id=616;
			}else if(mat2==91){
				item.id=617;
			}
		}else if(mat1==602){
			if(mat2==89){
				item.id=618;
			}else if(mat2==90){
				item.id=619;
			}else if(mat2==91){
				item.id=620;
			}
		}else if(mat1==603){
			if(mat2==89){
				item.id=621;
			}else if(mat2==90){
				item.id=622;
			}else if(mat2==91){
				item.id=623;
			}
		}else if(mat1==604){
			if(mat2==89){
				item.id=624;
			}else if(mat2==90){
				item.id=625;
			}else if(mat2==91){
				item.id=626;
			}
		}else if(mat1==605){
			if(mat2==89){
				item.id=627;
			}else if(mat2==90){
				item.id=628;
			}else if(mat2==91){
				item.id=629;
			}
		}else if(mat1==700){
			if(mat2==89){
				item.id=750;
			}else if(mat2==90){
				item.id=751;
			}else if(mat2==91){
				item.id=752;
			}
		}else if(mat1==701){
			if(mat2==89){
				item.id=753;
			}else if(mat2==90){
				item.id=754;
			}else if(mat2==91){
				item.id=755;
			}
		}else if(mat1==702){
			if(mat2==89){
				item.id=756;
			}else if(mat2==90){
				item.id=757;
			}else if(mat2==91){
				item.id=758;
			}
		}else if(mat1==703){
			if(mat2==89){
				item.id=759;
			}else if(mat2==90){
				item.id=760;
			}else if(mat2==91){
				item.id=761;
			}
		}else if(mat1==704){
			if(mat2==89){
				item.id=762;
			}else if(mat2==90){
				item.id=763;
			}else if(mat2==91){
				item.id=764;
			}
		}else if(mat1==705){
			if(mat2==89){
				item.id=765;
			}else if(mat2==90){
				item.id=766;
			}else if(mat2==91){
				item.id=767;
			}
		}else if(mat1==706){
			if(mat2==89){
				item.id=768;
			}else if(mat2==90){
				item.id=769;
			}else if(mat2==91){
				item.id=770;
			}
		}else if(mat1==707){
			if(mat2==89){
				item.id=771;
			}else if(mat2==90){
				item.id=772;
			}else if(mat2==91){
				item.id=773;
			}
		}else if(mat1==708){
			if(mat2==89){
				item.id=774;
			}else if(mat2==90){
				item.id=775;
			}else if(mat2==91){
				item.id=776;
			}
		}else if(mat1==709){
			if(mat2==89){
				item.id=777;
			}else if(mat2==90){
				item.id=778;
			}else if(mat2==91){
				item.id=779;
			}
		}else if(mat1==710){
			if(mat2==89){
				item.id=780;
			}else if(mat2==90){
				item.id=781;
			}else if(mat2==91){
				item.id=782;
			}
		}else if(mat1==711){
			if(mat2==89){
				item.id=783;
			}else if(mat2==90){
				item.id=784;
			}else if(mat2==91){
				item.id=785;
			}
		}else if(mat1==800){
			if(mat2==89){
				item.id=850;
			}else if(mat2==90){
				item.id=851;
			}else if(mat2==91){
				item.id=852;
			}
		}else if(mat1==801){
			if(mat2==89){
				item.id=853;
			}else if(mat2==90){
				item.id=854;
			}else if(mat2==91){
				item.id=855;
			}
		}else if(mat1==802){
			if(mat2==89){
				item.id=856;
			}else if(mat2==90){
				item.id=857;
			}else if(mat2==91){
				item.id=858;
			}
		}else if(mat1==803){
			if(mat2==89){
				item.id=859;
			}else if(mat2==90){
				item.id=860;
			}else if(mat2==91){
				item.id=861;
			}
		}else if(mat1==804){
			if(mat2==89){
				item.id=862;
			}else if(mat2==90){
				item.id=863;
			}else if(mat2==91){
				item.id=864;
			}
		}else if(mat1==805){
			if(mat2==89){
				item.id=865;
			}else if(mat2==90){
				item.id=866;
			}else if(mat2==91){
				item.id=867;
			}
		}else if(mat1==806){
			if(mat2==89){
				item.id=868;
			}else if(mat2==90){
				item.id=869;
			}else if(mat2==91){
				item.id=870;
			}
		}else if(mat1==807){
			if(mat2==89){
				item.id=871;
			}else if(mat2==90){
				item.id=872;
			}else if(mat2==91){
				item.id=873;
			}
		}else if(mat1==808){
			if(mat2==89){
				item.id=874;
			}else if(mat2==90){
				item.id=875;
			}else if(mat2==91){
				item.id=876;
			}
		}else if(mat1==809){
			if(mat2==89){
				item.id=877;
			}else if(mat2==90){
				item.id=878;
			}else if(mat2==91){
				item.id=879;
			}
		}else if(mat1==810){
			if(mat2==89){
				item.id=880;
			}else if(mat2==90){
				item.id=881;
			}else if(mat2==91){
				item.id=882;
			}
		}else if(mat1==811){
			if(mat2==89){
				item.id=883;
			}else if(mat2==90){
				item.id=884;
			}else if(mat2==91){
				item.id=885;
			}
		}else if(mat1==1000){
			if(mat2==89){
				item.id=1012;
			}else if(mat2==90){
				item.id=1013;
			}else if(mat2==91){
				item.id=1014;
			}
		}else if(mat1==1001){
			if(mat2==89){
				item.id=1015;
			}else if(mat2==90){
				item.id=1016;
			}else if(mat2==91){
				item.id=1017;
			}
		}else if(mat1==1002){
			if(mat2==89){
				item.id=1018;
			}else if(mat2==90){
				item.id=1019;
			}else if(mat2==91){
				item.id=1020;
			}
		}else if(mat1==1003){
			if(mat2==89){
				item.id=1021;
			}else if(mat2==90){
				item.id=1022;
			}else if(mat2==91){
				item.id=1023;
			}
		}else if(mat1==1004){
			if(mat2==89){
				item.id=1024;
			}else if(mat2==90){
				item.id=1025;
			}else if(mat2==91){
				item.id=1026;
			}
		}else if(mat1==1005){
			if(mat2==89){
				item.id=1027;
			}else if(mat2==90){
				item.id=1028;
			}else if(mat2==91){
				item.id=1029;
			}
		}

		////must be quantity 1 (ult so shouldn't matter)
		item.q=1;
		// Tier and aspect values are copied from slot 0 even when no branch matched.
		item.tier=craft[0].tier;
		item.aspect=craft[0].aspect;
		item.aspectLvl=craft[0].aspectLvl;

		return item;
	}
	//===========================//
	
	
	private Item GetCookingCrafted(){
		// The three slot ids are read but no recipe is applied, so the caller always receives the
		// item EmptyItem built.
		Item item = EmptyItem();
		int mat1 = craft[0].id;
		int mat2 = craft[1].id;
		int mat3 = craft[2].id;

		return item;
	}
	//============================//

	private int GetRecipeUnlocked0(int p, int n){
		// Remaps page p and position n into recipeUnlocked0's own page numbering before the
		// lookup: positions above 5 move to another page with n reduced by 6, and pages 1 to 5
		// also move otherwise. The chain runs once, so a remapped page is not remapped again. For
		// example p=1, n=8 reads [3,2], p=2, n=4 reads [4,4], p=0, n=3 reads [0,3], and pages from
		// 6 up are read unchanged.
		if(p==0){
			if(n>5){
				p=1; n=n-6;
			}
		}else if(p==1){
			if(n>5){
				p=3; n=n-6;
			}else{
				p=2;
			}
		}else if(p==2){
			if(n>5){
				p=5; n=n-6;
			}else{
				p=4;
			}
		}else if(p==3){
			if(n>5){
				p=9; n=n-6;
			}else{
				p=6;
			}
		}else if(p==4){
			p=7;
		}else if(p==5){
			p=8;
		}

		// Returns 1 for a set slot and 0 otherwise; an index outside the array's bounds throws
		// IndexOutOfRangeException.
		if(recipeUnlocked0[p,n]==1){ return 1; }

		return 0;
	}
	//=====================//
	private void CheckRecipeStatus(int id, int q){
		// Unlocks the recipe for a crafted id in the grid chosen by craftType; q is used only by
		// the alchemy branch.
		int page=0;
		int location=0;
		
		//Items
		if(craftType==0){
			print("Item Crafting: "+id);
			
			// offset becomes id's position within its block of 50. The loop finds the highest hundred
			// not above id, capped at 1000, then 50 is removed from the upper half. For 362 that
			// is 362 - 300 = 62, then 12; for 1015 it is 15.
			int offset=1000;
			while(offset>id){
				offset-=100;
			}offset = id-offset;
			if(offset>=50){
				offset=offset-50;
			}
			

			// Page counts the steps taken to bring id below 350: most steps remove 50, ids from
			// 700 step by 100, and ids from 1000 begin with a 200 step. Traced: 312 stays page 0,
			// 412 goes 362 then 312 for page 2, 612 takes six steps for page 6, 712 goes 612 then
			// six more for page 7, and 1012 goes 812, 712, 612 and six more for page 9.
			if(id>=1000){
				id=id-200; page=1;
			}
			while(id>=700){
				id=id-100; page=page+1;
			}
			while(id>=350){
				id=id-50;  page=page+1;
			}
			
			location=offset;
			
			print("RecipeUnlocked["+page+","+location+"]");
			// The refresh and RecipeVictory run only when the slot changes from 0 to 1, so
			// crafting a known recipe again does nothing here.
			if(recipeUnlocked0[page,location]==0){
				print("Unlocked Recipe "+location+" on Page "+page);
				recipeUnlocked0[page,location]=1;
				RefreshRecipeUnlock();
				StartCoroutine(RecipeVictory());
			}
			
		}
		//Alchemy
		else if(craftType==1){
			// GetAlchemyIndex uses q to tell small and large batches of the same result apart, so
			// the quantity rolled in GetAlchemyCrafted decides which slot unlocks.
			int[] pageAndLocation = GetAlchemyIndex(id, q);
			page=pageAndLocation[0];
			location = pageAndLocation[1];
			if(recipeUnlocked1[page,location]==0){
				print("Unlocked Recipe "+location+" on Page "+page);
				recipeUnlocked1[page,location]=1;
				RefreshRecipeUnlock();
				StartCoroutine(RecipeVictory());
			}
		}
		//Ult
		else if(craftType==2){
			// upperHalf marks the upper half of the 300 to 599 hundreds (350-399, 450-499, 550-599),
			// which shares a page with the lower half of the same hundred.
			bool upperHalf=false;
			// The 600 and 1000 blocks share page 3, and an id of 1200 or more leaves page at 0.
			if(id<350){
				page=0;
			}else if(id<400){
				upperHalf=true;
				page=0;
			}else if(id<450){
				page=1;
			}else if(id<500){
				upperHalf=true;
				page=1;
			}else if(id<550){
				page=2;
			}else if(id<600){
				upperHalf=true;
				page=2;
			}else if(id<700){
				page=3;
			}else if(id<800){
				page=4;
			}else if(id<900){
				page=5;
			}else if(id<1200){
				page=3;
			}

			// Blocks 700 and 800 use id % 100 - 50, so 750 is slot 0 and 785 slot 35. Elsewhere
			// slots start at 12: 312 is slot 0 and 329 slot 17. Upper-half ids land after them, so 362 is
			// 62 - 12 - 32 = 18. Ids from 1000 add 6 instead, so 1012 is slot 18 on page 3, after
			// 612 to 629 in slots 0 to 17.
			if(id>=700 && id<=900){
				location=id%100;
				location -= 50;
			}else{
				location=id%100;
				if(id<1000){
					location -= 12;
				}else if(id>=1000){
					location +=6;
				}
				if(upperHalf){
					location -= 50;
					location += 18;
				}
			}
			print("temp: "+id+"  recipeNum: "+location);
			// The slot computed above decides the cell, e.g. 319 reads [0, 7] and 1015 reads [3,
			// 21].
			if(ultLocksUnlocked[page,location]==0){
				print("Unlocked Recipe "+location+" on Page "+page);
				ultLocksUnlocked[page,location]=1;
				RefreshRecipeUnlock();
				StartCoroutine(RecipeVictory());
			}
		}
	}

	//====================================//
	//Check if recipe unlocked already
	private bool RecipeCraftedAlready(int id, int q){
		// Reads, without changing, the slot CheckRecipeStatus would set for the same id and
		// craftType. Returns true when it is already 1, and false for any craftType other than 0,
		// 1 or 2.
		print("CRAFTTYPE "+craftType);
		int page=0;
		int location=0;
		
		//Items
		if(craftType==0){
			print("Item Crafting: "+id);
			
			// Same offset and page steps as in CheckRecipeStatus, so 1012 gives page 9, location
			// 12.
			int offset=1000;
			while(offset>id){
				offset-=100;
			}offset = id-offset;
			if(offset>=50){
				offset=offset-50;
			}
			
			
			if(id>=1000){
				id=id-200; page=1;
			}
			while(id>=700){
				id=id-100; page=page+1;
			}
			while(id>=350){
				id=id-50;  page=page+1;
			}
			
			location=offset;
			print("RecipeUnlocked["+page+","+location+"]");
			if(recipeUnlocked0[page,location]==0){
				print("not crafted");
				return false;
			}print("crafted already");
			return true;
		}
		//Alchemy
		else if(craftType==1){
			// q must be the crafted quantity, since a small and a large batch of one result map to
			// different slots.
			int[] pageAndLocation = GetAlchemyIndex(id, q);
			page=pageAndLocation[0];
			location = pageAndLocation[1];
			if(recipeUnlocked1[page,location]==0){
				return false;
			}return true;
		}
		//Ult
		else if(craftType==2){
			// Same page ladder and slot arithmetic as the ult branch of CheckRecipeStatus; for
			// example 465 falls in the upper half of page 1 and reads [1, 21].
			bool upperHalf=false;
			if(id<350){
				page=0;
			}else if(id<400){
				upperHalf=true;
				page=0;
			}else if(id<450){
				page=1;
			}else if(id<500){
				upperHalf=true;
				page=1;
			}else if(id<550){
				page=2;
			}else if(id<600){
				upperHalf=true;
				page=2;
			}else if(id<700){
				page=3;
			}else if(id<800){
				page=4;
			}else if(id<900){
				page=5;
			}else if(id<1200){
				page=3;
			}

			if(id>=700 && id<=900){
				location=id%100;
				location -= 50;
			}else{
				location=id%100;
				if(id<1000){
					location -= 12;
				}else if(id>=1000){
					location +=6;
				}
				if(upperHalf){
					location -= 50;
					location += 18;
				}
			}
			if(ultLocksUnlocked[page,location]==0){
				return false;
			}return true;
		}
		return false;
	}

	//Helper, get page and location for alchemy crafting
	private int[] GetAlchemyIndex(int id, int q){
		int page=0;
		int location=0;
		int[] pageAndLocation = new int[2];
		// Fills a new two-element array with page then location. Page 0 holds 60, 65 and 70 in
		// slots 0 to 5 and 61, 66 and 71 in slots 6 to 11, each as a small and large pair; page 1
		// holds 62, 67 and 72 in pairs at 0 to 5, with single slots for 63, 68 and 73 at 6, 8 and
		// 10 and for 64, 69 and 74 at 7, 9 and 11.
		switch(id){
		// Potions with two batch sizes take two neighbouring slots, small (q up to 3) then large.
		// Ids with no case return page 0, location 0.
		case 60: if(q<=3){page=0; location=0;}else{page=0; location=1;} break;
		// For example 61 rolled with q=5 from the order 12, 32, 22 lands on page 0, slot 7, while
		// q=2 from 11, 31, 21 lands on slot 6.
		case 61: if(q<=3){page=0; location=6;}else{page=0; location=7;} break;
		case 62: if(q<=3){page=1; location=0;}else{page=1; location=1;} break;
		case 63: page=1; location=6; break;
		case 64: page=1; location=7; break;
		case 65: if(q<=3){page=0; location=2;}else{page=0; location=3;} break;
		case 66: if(q<=3){page=0; location=8;}else{page=0; location=9;} break;
		case 67: if(q<=3){page=1; location=2;}else{page=1; location=3;} break;
		case 68: page=1; location=8; break;
		case 69: page=1; location=9; break;
		case 70: if(q<=3){page=0; location=4;}else{page=0; location=5;} break;
		case 71: if(q<=3){page=0; location=10;}else{page=0; location=11;} break;
		case 72: if(q<=3){page=1; location=4;}else{page=1; location=5;} break;
		case 73: page=1; location=10; break;
		case 74: page=1; location=11; break;
		}
		pageAndLocation[0]=page;	pageAndLocation[1]=location;
		return pageAndLocation;
	}


		
	/// <summary>
	/// Coroutine started by CheckRecipeStatus on each newly set slot.
	/// </summary>
	private IEnumerator RecipeVictory(){
		// Volume is Menuu.soundLevel divided by 10, so a soundLevel of 10 plays the clip at full
		// scale and 5 at half; the clip is loaded from Resources on every call.
		GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/recipeUnlock") as AudioClip, Menuu.soundLevel/10f);
		recipeVictory.SetActive(true);
		recipeVictory.GetComponent<Animation>().Play();
		// The banner stays for two seconds of scaled game time; overlapping calls each keep their
		// own timer, so the earliest one hides the object for all.
		yield return new WaitForSeconds(2);
		recipeVictory.SetActive(false);
	}

}
