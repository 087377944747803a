using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Enemies put into the game scene as their prefab would be (the script with NetworkR2), touched
// by the player at (4, 2, 0). No physics solver: velocities, facing and spawned objects are read.
public class EnemyTests : World {
	static GameObject Foe(string script, float x = 0, bool touch = true, bool client = false){
		Run("click bPlay", "click bs0", "click bCreate", "wait 1");
		// A client skips bSingleplayer, so the player comes from the connection instead.
		if(client) Network.Connect("127.0.0.1", 7777);
		else Run("click bSingleplayer");
		Run("wait 3");
		// Seeded after the scene is up and before the enemy is added, so the enemy's random draws
		// repeat from run to run.
		UnityEngine.Random.InitState(3);
		Run("add Foe NetworkR2 " + script);
		GameObject foe = Engine.Find("Foe");
		// Moves x only; y goes to 0 and the z the object was added with is kept.
		foe.transform.position = new Vector3(x, 0, foe.transform.position.z);
		if(touch) Run("touch Foe");
		return foe;
	}

	static Vector3 V(GameObject g){ return g.GetComponent<Rigidbody>().velocity; }
	/// <summary>
	/// Rounding turns small float error into whole degrees, so facing compares exactly with 0 or
	/// 180: with the player at x 4, a foe at x 0 faces 180 and one at x 10 faces 0.
	/// </summary>
	static float Facing(GameObject g){ return (float)Math.Round(((EnemyScript)g.GetComponent("EnemyScript")).e.transform.rotation.eulerAngles.y); }
	static int Count(string name){ return Engine.All().Count(o => o.name == name); }

	// Runs frames until the condition holds, at most the given seconds.
	static bool Until(Func<bool> done, float seconds){
		// Checks before each frame and once more after the last, so one second is about 50 frames
		// of 0.02.
		for(float t = 0; t < seconds; t += Time.frame){
			if(done()) return true;
			Engine.Frame();
		}
		return done();
	}

	[Fact]
	public void SlimeyHopsTowardThePlayer(){
		GameObject foe = Foe("Slimey");
		Run("wait 1.1");
		// Player at +x, so the hop is +3 across and 20 up.
		Assert.Equal(new Vector3(3, 20, 0), V(foe));
		Assert.Equal(180, Facing(foe));
		Assert.Equal(50, foe.GetComponent<Slimey>().drops[0]);
		NoErrors();
	}

	[Fact]
	public void BehemothChargesThenDashesEverySixSeconds(){
		GameObject foe = Foe("Behemoth");
		Run("wait 1.1");
		Assert.Equal(new Vector3(4, 20, 0), V(foe));
		Run("wait 3");
		// Three seconds after the hop comes a flat dash at 20.
		Assert.Equal(new Vector3(20, 0, 0), V(foe));
		Run("wait 2");
		// After 1.1 + 3 + 2 seconds of waits, the hop at x 4 must come back within one more
		// second.
		Assert.True(Until(() => V(foe).x == 4, 1));
		NoErrors();
	}

	[Fact]
	public void BullySpitsThreeShotsAndRecoilsAway(){
		GameObject foe = Foe("Bully");
		Assert.True(Until(() => Count("proj/bully(Clone)") == 1, 60));
		// As the first shot appears, the bully is pushed to −x, away from the player.
		Assert.Equal(-20, V(foe).x);
		Assert.Equal(180, Facing(foe));
		Run("wait 0.6");
		// 0.6 s later, three shots exist in all.
		Assert.Equal(3, Count("proj/bully(Clone)"));
		NoErrors();
	}

	[Fact]
	public void ShmooWandersWithoutATarget(){
		GameObject foe = Foe("ShmooScript", touch: false);
		NetworkR2 n = foe.GetComponent<NetworkR2>();
		// Untouched, it has no target; waits up to 30 s for mode 5.
		Assert.True(Until(() => n.mode == 5, 30));
		Run("wait 0.1");
		// The sideways speed of 2 points the way the foe faces.
		Assert.Equal(Facing(foe) == 180 ? 2 : -2, V(foe).x);
		Assert.True(foe.GetComponent<Rigidbody>().useGravity);
		NoErrors();
	}

	[Fact]
	public void ShroomwizardCastsMeteorsAtThePlayer(){
		GameObject foe = Foe("Shroomwizard");
		Assert.True(Until(() => Count("haz/meteorS(Clone)") + Count("meteor(Clone)") > 0, 20));
		Assert.Equal("a", foe.GetComponent<Shroomwizard>().b.GetComponent<Animation>().playing);
		// Stays at 0 even though the player is toward +x.
		Assert.Equal(0, Facing(foe));
		NoErrors();
	}

	[Fact]
	public void Shroomy2SpitsAndRecoilsFromThePlayer(){
		GameObject foe = Foe("Shroomy2");
		// Shroomy2 is added at z 0.1.
		Assert.Equal(0.1f, foe.transform.position.z);
		Assert.True(Until(() => Count("proj/shroomProj(Clone)") == 1, 10));
		Assert.Equal(-20, V(foe).x);
		NoErrors();
	}

	[Fact]
	public void SlugmotherLungesAtThePlayerThenRests(){
		GameObject foe = Foe("SlugmotherScript");
		// Direction from (0, 0, 0) to the player's (4, 2, 0), scaled to length 2: about (1.789,
		// 0.894, 0).
		Vector3 toward = new Vector3(4, 2, 0).normalized * 2;
		Assert.True((V(foe) - toward).magnitude < 1e-4f);
		Assert.Equal(180, Facing(foe));
		Run("wait 1");
		Assert.True((V(foe) - toward).magnitude < 1e-4f);
		NoErrors();
	}

	[Fact]
	public void BossFacesThePlayerAndDashesAtItsSpeed(){
		GameObject foe = Foe("BossBase", x: 10);
		foe.transform.position = new Vector3(10, 0, 5);
		Run("wait 0.1");
		// The boss was put at z 5; a tenth of a second later it is back at z 0.
		Assert.Equal(0, foe.transform.position.z);
		Assert.Equal(0, Facing(foe));
		Assert.True(Until(() => V(foe) != Vector3.zero, 90));
		float s = V(foe).magnitude;
		// Either of two dash speeds, 3 or 8, may come first.
		Assert.True(Math.Abs(s - 3) < 1e-3f || Math.Abs(s - 8) < 1e-3f, "speed " + s);
		Assert.DoesNotContain(Engine.Log, l => l.Contains("'aud'"));
		NoErrors();
	}

	[Fact]
	public void SlimeShooterFiresSlimeballsThatFlyAtThePlayer(){
		((GameObject)Resources.Load("haz/slimeball")).AddComponent<Slimeball>();
		GameObject foe = Foe("SlimeShooter");
		Assert.Equal("default", foe.GetComponent<SlimeShooter>().b.GetComponent<Animation>().playing);
		Assert.True(Until(() => Count("haz/slimeball(Clone)") == 1, 0.6f));
		GameObject ball = Engine.Find("haz/slimeball(Clone)");
		Run("wait 1");
		Vector3 p = ball.transform.position;
		// Shot from x 0 toward (4, 2), the ball stays on the line y = x / 2.
		Assert.True(p.x > 0 && Math.Abs(p.y * 2 - p.x) < 1e-3f, "ball at " + p);
		Run("wait 2.6");
		// A second ball appears 3.6 s after the first was read.
		Assert.Equal(2, Count("haz/slimeball(Clone)"));
		Run("wait 1.5");
		Assert.Equal("slimeded", ball.GetComponent<Slimeball>().b.GetComponent<Animation>().playing);
		Run("wait 1");
		// The spent ball is parked far off before it goes.
		Assert.Equal(new Vector3(200, 200, 200), ball.transform.position);
		Run("wait 3");
		// A destroyed UnityEngine.Object tests false.
		Assert.False(ball);
		NoErrors();
	}

	[Theory]
	[InlineData("Behemoth")]
	[InlineData("Bully")]
	[InlineData("Shroomwizard")]
	[InlineData("Shroomy2")]
	[InlineData("Slimey")]
	public void FallSpeedIsCappedAtMinus20OnTheServer(string script){
		GameObject foe = Foe(script, touch: false);
		Rigidbody r = foe.GetComponent<Rigidbody>();
		// Exactly −20 survives the cap unchanged.
		r.velocity = new Vector3(1, -20, 0);
		Run("wait 0.1");
		Assert.Equal(-20, r.velocity.y);
		r.velocity = new Vector3(1, -35, 0);
		Engine.Frame();
		// One frame from −35 ends at −19, with x kept at 1.
		Assert.Equal(new Vector3(1, -19, 0), r.velocity);
		NoErrors();
	}

	[Theory]
	[InlineData("Behemoth")]
	[InlineData("Bully")]
	[InlineData("Shroomy2")]
	[InlineData("Slimey")]
	[InlineData("SlugmotherScript")]
	public void EnemiesRightOfThePlayerFaceAndMoveLeft(string script){
		GameObject foe = Foe(script, x: 10);
		// Placed at x 10, to the right of the player at x 4.
		Assert.True(Until(() => Facing(foe) == 0 && V(foe).x < 0, 3), "velocity " + V(foe));
		NoErrors();
	}

	// A target destroyed while an attack waits on it ends that attack; the enemy goes on at the next.
	[Theory]
	[InlineData("Behemoth")]
	[InlineData("BossBase")]
	[InlineData("Bully")]
	[InlineData("Shroomy2")]
	public void AnEnemyWhoseTargetIsDestroyedMidAttackTakesTheNext(string script){
		GameObject foe = Foe(script, x: 10, touch: false);
		EnemyScript enemy = (EnemyScript)foe.GetComponent("EnemyScript");
		UnityEngine.Random.InitState(1);
		// A layer-8 object is touched first, so it becomes the target instead of the player.
		GameObject decoy = new GameObject("decoy"){ layer = 8 };
		Engine.Touch(decoy, foe);
		// Behemoth is in its first charge wait, the boss in its move wait, Bully between two shots
		// and Shroomy2 in its spit wait.
		if(script == "Bully") Assert.True(Until(() => Count("proj/bully(Clone)") == 1, 60));
		else if(script == "Shroomy2") Assert.True(Until(() => enemy.knocking, 10));
		else Run(script == "BossBase" ? "wait 1.25" : "wait 0.4");
		// Destroyed while the chosen attack is still waiting on it.
		UnityEngine.Object.Destroy(decoy);
		Run("wait 1", "touch Foe");
		// Nothing may be logged while the attack ends on a missing target.
		NoErrors();
		// Shroomy2 proves it acts by spitting one shot, the boss by moving at all, the others by
		// moving to −x.
		Func<bool> acts = script == "Shroomy2" ? () => Count("proj/shroomProj(Clone)") == 1 : script == "BossBase" ? () => V(foe) != Vector3.zero : () => V(foe).x < 0;
		Assert.True(Until(acts, 30));
	}

	[Fact]
	public void OnAClientEnemiesTakeNoTargetAndLeaveFallsToTheServer(){
		GameObject slug = Foe("SlugmotherScript", client: true);
		Assert.True(Network.isClient);
		// Slimey and the turret are added on the client too.
		Run("add Sli NetworkR2 Slimey", "touch Sli", "add Turret SlimeShooter", "touch Turret");
		GameObject slimey = Engine.Find("Sli");
		slimey.GetComponent<Rigidbody>().velocity = new Vector3(0, -35, 0);
		Run("wait 2");
		Assert.Equal(Vector3.zero, V(slug));
		// No cap on a client: the fall stays at −35.
		Assert.Equal(new Vector3(0, -35, 0), V(slimey));
		Assert.Equal(0, Count("haz/slimeball(Clone)"));
		NoErrors();
	}

	[Fact]
	public void OnlyALayer8ColliderBecomesTheTarget(){
		GameObject foe = Foe("Slimey", touch: false);
		GameObject crate = new GameObject("crate");
		// The crate keeps the default layer 0, so touching it gives no target.
		Engine.Touch(crate, foe);
		Run("wait 1.5");
		Assert.Equal(Vector3.zero, V(foe));
		Run("touch Foe", "wait 1.1");
		// Touched by the player, it hops toward +x.
		Assert.Equal(3, V(foe).x);
		GameObject other = new GameObject("other"){ layer = 8 };
		other.transform.position = new Vector3(-10, 0, 0);
		Engine.Touch(other, foe);
		Run("wait 2");
		// A later layer-8 object at x −10 does not replace the player as target.
		Assert.Equal(3, V(foe).x);
		NoErrors();
	}

	[Fact]
	public void TargetsPastTheirRangeAreLostOrSpared(){
		GameObject slug = Foe("SlugmotherScript");
		MenuScript.player.transform.position = new Vector3(41, 2, 0);
		// The player is 41 away for a second.
		Run("wait 1");
		MenuScript.player.transform.position = new Vector3(-4, 2, 0);
		Run("wait 2");
		// Back at x −4, the slug still faces 180, toward +x, so it no longer follows the player.
		Assert.Equal(180, Facing(slug));

		MenuScript.player.transform.position = new Vector3(30, 2, 0);
		Run("add Turret SlimeShooter", "touch Turret", "wait 8");
		// The player at x 30; in 8 s the turret fires one ball.
		Assert.Equal(1, Count("haz/slimeball(Clone)"));

		Run("add Wiz NetworkR2 Shroomwizard", "touch Wiz", "wait 20");
		Assert.Equal("a", Engine.Find("Wiz").GetComponent<Shroomwizard>().b.GetComponent<Animation>().playing);
		// At 30 away, the wizard keeps its "a" animation and casts nothing in 20 s.
		Assert.Equal(0, Count("haz/meteorS(Clone)") + Count("meteor(Clone)"));
		NoErrors();
	}
}
