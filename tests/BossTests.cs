/*
 * Checks the boss stages by building objects with new GameObject, which puts them straight into
 * the host's scene, then stepping frames and reporting contacts through Host. The tests assert on
 * the positions, HP, clips, animator triggers and clones that follow. Clones are found by the
 * "(Clone)" suffix that Instantiate adds to a template's name. A contact takes effect at once,
 * because Host.Contact ends the frame itself. LastBossStage builds the shared last-boss object
 * with its chain of bullet templates. Each template is made with Host.Prefab, so it stays out of
 * the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Stage {

	[Fact]
	public void DoorsLeadToTheBossStages () {
		// Each pair is a door script and the level it must load. Host.Reset clears the scene and
		// sets loadedLevelName to null between pairs, so the null checks see only this door's
		// effect.
		foreach ((System.Type door, string level) in new[] { (typeof (MainStageDoor), "Boss_UFO"), (typeof (Door), "LastBoss") }) {
			Host.Reset ();
			GameObject entrance = new GameObject ("door", door, typeof (AudioSource));
			// A shot touching the door must do nothing: eight frames later no level has loaded and
			// no clip has played.
			Host.Contact (entrance, Tagged ("Shoot"));
			Frames (8);
			Assert.Null (Application.loadedLevelName);
			Assert.Empty (entrance.GetComponent<AudioSource> ().played);
			// The player's touch plays the clip at once, inside the contact. The level changes on
			// the fourth frame after it, not the third.
			Host.Contact (entrance, Tagged ("Player"));
			Assert.Single (entrance.GetComponent<AudioSource> ().played);
			Frames (3);
			Assert.Null (Application.loadedLevelName);
			Frames (1);
			Assert.Equal (level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void UfoGlidesFiresBouncesDiesAndLeavesADoor () {
		GameObject player = new GameObject ("KesigomuChan");
		player.transform.position = new Vector3 (-8, -3, 0);
		GameObject ufo = new GameObject ("UFO", typeof (UFO1), typeof (Animator), typeof (AudioSource), typeof (Renderer));
		UFO1 boss = ufo.GetComponent<UFO1> ();
		boss.KesigomuChan = player;
		boss.areaTopLeft = new GameObject ("TopLeft").transform;
		boss.areaTopLeft.position = new Vector3 (-4, 3, 0);
		boss.areaBottomRight = new GameObject ("BottomRight").transform;
		boss.areaBottomRight.position = new Vector3 (4, -1, 0);
		boss.UFOBack = Host.Prefab ("UFOBack", typeof (UFOBack1));
		boss.BoundBarrage = Host.Prefab ("BoundBarrage", typeof (BoundBarrage), typeof (AudioSource), typeof (Rigidbody2D));
		boss.Door = Host.Prefab ("Door", typeof (Door));
		// HP 4 with ToNextHP values 3, 2 and 1. The four counted hits below walk it through each
		// value down to zero.
		boss.HP = 4;
		boss.ToNextHP = 3;
		boss.ToNextHP2 = 2;
		boss.ToNextHP3 = 1;
		boss.pat2BarrageNum = 2;
		boss.pat2BarrageWait = 0.5f;
		boss.boundBarrage = new AudioClip ();
		boss.EnemyAttacked = new AudioClip ();
		CreateUFOBarrage1 point = new GameObject ("point", typeof (CreateUFOBarrage1)).GetComponent<CreateUFOBarrage1> ();
		point.UFO = ufo;
		point.Barrage = Host.Prefab ("UFOBarrage");
		point.WaitTime = 1;
		point.BarrageCreateTimeMin = point.BarrageCreateTimeMax = 0.5f;
		// One wall for each of BoundWallN, BoundWallS, BoundWallE and BoundWallW; all of them are
		// expected gone once the UFO dies.
		foreach (char side in "NSEW") {
			new GameObject ("wall", typeof (BoundWall1)) { tag = "BoundWall" + side }.GetComponent<BoundWall1> ().UFO = ufo;
		}
		AudioSource audio = ufo.GetComponent<AudioSource> ();

		// With the player at x = -8, the UFO stays at the origin. Once the player moves to -7 the
		// fight starts, yet a shot four frames later still leaves HP at 4.
		Frames (2);
		Assert.Equal (new Vector3 (), ufo.transform.position);
		player.transform.position = new Vector3 (-7, -3, 0);
		Frames (4);
		Host.Contact (ufo, Tagged ("Shoot"));
		Assert.Equal (4, boss.HP);
		Frames (5);
		Assert.NotEqual (new Vector3 (), ufo.transform.position);
		// The glide stays inside the rectangle set by areaTopLeft (-4, 3) and areaBottomRight (4,
		// -1).
		Assert.InRange (ufo.transform.position.x, -4, 4);
		Assert.InRange (ufo.transform.position.y, -1, 3);
		Assert.True (boss.aura && boss.BarrageFlag);
		Vector3 before = ufo.transform.position;
		Frames (1);
		// The UFOBack clone sits where the UFO was before the last frame.
		Assert.Equal (before, GameObject.Find ("UFOBack(Clone)").transform.position);
		Frames (7);
		// Counting from that shot, there is no UFOBarrage clone for 13 frames, one on the 14th,
		// and two five frames later.
		Assert.Empty (All ("UFOBarrage(Clone)"));
		Frames (1);
		Assert.Single (All ("UFOBarrage(Clone)"));
		Frames (5);
		Assert.Equal (2, All ("UFOBarrage(Clone)").Length);

		Host.Contact (ufo, Tagged ("Shoot"));
		Assert.Equal (3, boss.HP);
		// The first counted hit sets alpha to 0.5 and plays EnemyAttacked as the only clip so far;
		// alpha is back to 1 two frames later.
		Assert.Equal (0.5f, Alpha (ufo));
		Assert.Equal (new[] { boss.EnemyAttacked }, audio.played);
		Frames (2);
		Assert.Equal (1f, Alpha (ufo));
		Assert.False (boss.BarrageFlag);
		Frames (32);
		// After 32 more frames the UFO is back at the origin. The two UFOBarrage clones remain,
		// and pat2BarrageNum 2 shows as two BoundBarrage clones with two boundBarrage clips.
		Assert.Equal (new Vector3 (), ufo.transform.position);
		Assert.Equal (2, All ("UFOBarrage(Clone)").Length);
		Assert.Equal (2, All ("BoundBarrage(Clone)").Length);
		Assert.Equal (2, audio.played.Count (clip => clip == boss.boundBarrage));

		// Two more hits, one frame apart, bring HP to 1 and turn BarrageFlag on again with a third
		// UFOBarrage clone.
		Host.Contact (ufo, Tagged ("Shoot"));
		Frames (1);
		Host.Contact (ufo, Tagged ("Shoot"));
		Frames (1);
		Assert.True (boss.BarrageFlag);
		Assert.Equal (3, All ("UFOBarrage(Clone)").Length);

		// The last hit kills it: aura goes off, the death bool is set, and the back and all walls
		// are gone a frame later.
		Host.Contact (ufo, Tagged ("Shoot"));
		Frames (1);
		Assert.False (boss.aura);
		Assert.True (ufo.GetComponent<Animator> ().GetBool ("death"));
		Assert.Empty (All ("UFOBack(Clone)"));
		Assert.Empty (All ("wall"));
		// The dead UFO sinks 0.02 per frame. The Door clone is still absent 26 frames after the
		// fatal hit and stands at (7.4, -4.2) seven frames after that.
		Frames (24);
		float y = ufo.transform.position.y;
		Frames (1);
		Assert.Equal (y - 0.02f, ufo.transform.position.y, 4);
		Assert.Empty (All ("Door(Clone)"));
		Frames (7);
		Assert.Equal (new Vector3 (7.4f, -4.2f, 0), GameObject.Find ("Door(Clone)").transform.position);
	}

	[Fact]
	public void BounceBulletsStartEveryWayAndArePushedBackOffWallsAndThePlayer () {
		GameObject template = Host.Prefab ("BoundBarrage", typeof (BoundBarrage), typeof (AudioSource), typeof (Rigidbody2D));
		template.GetComponent<BoundBarrage> ().Force = 5;
		// Eight clones of one template. Each copy has started set to false, so Start runs for all
		// of them in the next frame.
		Rigidbody2D[] bodies = Enumerable.Range (0, 8).Select (i => ((GameObject)Object.Instantiate (template, new Vector3 (), Quaternion.identity)).GetComponent<Rigidbody2D> ()).ToArray ();
		Frames (1);
		Assert.Contains (bodies, body => body.velocity.x < 0);
		Assert.Contains (bodies, body => body.velocity.y < 0);
		Rigidbody2D bullet = bodies[0];
		// Each row is a contact tag and the velocity change it must cause. The Rigidbody2D stub
		// adds an impulse straight to velocity, so a wall pushes by 5 on one axis and the player
		// by 5 on both.
		foreach ((string tag, float x, float y) in new[] { ("BoundWallN", 0, -5f), ("BoundWallS", 0, 5f), ("BoundWallE", -5f, 0), ("BoundWallW", 5f, 0), ("Player", 5f, 5f) }) {
			Vector2 before = bullet.velocity;
			Host.Contact (bullet.gameObject, Tagged (tag));
			Assert.Equal (before.x + x, bullet.velocity.x, 4);
			Assert.Equal (before.y + y, bullet.velocity.y, 4);
		}
		// One clip per contact: five contacts give five clips.
		Assert.Equal (5, bullet.GetComponent<AudioSource> ().played.Count);
	}

	[Fact]
	public void LastBossChangesPatternsAsItsHpFallsAndClearsAtZero () {
		LastBoss boss = LastBossStage ();
		Animator animator = boss.GetComponent<Animator> ();
		AudioSource audio = boss.GetComponent<AudioSource> ();
		boss.HP = 4;
		boss.Patern1to2 = 3;
		boss.Patern2to3 = 2;
		boss.Patern3to4 = 1;
		boss.Attack = new AudioClip ();
		boss.Attacked = new AudioClip ();
		boss.destroy = new AudioClip ();
		// As with the UFO, the boss does nothing while the player stays at x = -8 and starts
		// attacking after the move to -7.
		Frames (2);
		Assert.Empty (animator.triggers);
		boss.KesigomuChan.transform.position = new Vector3 (-7, -3, 0);
		Frames (4);
		Assert.Equal (new[] { "Attack" }, animator.triggers);
		Assert.Equal (new[] { boss.Attack }, audio.played);
		Assert.Single (All ("Fire(Clone)"));
		Frames (9);
		Assert.Empty (All ("Fire(Clone)"));
		GameObject[] ring = All ("FireBarrage(Clone)");
		// The fire ring is eight bullets 45 degrees apart, starting at 15, read back from each
		// bullet's rotation.
		Assert.Equal (new[] { 15, 60, 105, 150, 195, 240, 285, 330 }, ring.Select (fire => (int)System.Math.Round (Angle (fire.transform.rotation))).OrderBy (angle => angle));
		Assert.InRange (ring[0].transform.position.x, -7.3f, 5);
		Assert.InRange (ring[0].transform.position.y, 0, 4);
		Frames (4);
		Assert.Equal (2, animator.triggers.Count (trigger => trigger == "Attack"));
		Assert.Empty (All ("Thunder(Clone)"));

		Host.Contact (boss.gameObject, Tagged ("Shoot"));
		Assert.Equal (3, boss.HP);
		Assert.Equal (0.5f, Alpha (boss.gameObject));
		Assert.Equal (boss.Attacked, audio.played.Last ());
		Frames (2);
		Assert.Equal (1f, Alpha (boss.gameObject));
		Assert.Contains ("Attacked", animator.triggers);
		// The Thunder pattern's first clone appears on the 17th frame after the hit, not earlier.
		Frames (14);
		Assert.Empty (All ("Thunder(Clone)"));
		Frames (1);
		Assert.Single (All ("Thunder(Clone)"));
		Host.Contact (boss.gameObject, Tagged ("Shoot"));
		// Thirteen frames after the next hit a Wind clone stands. Twenty-four frames later it is
		// gone, leaving one WindBarrage.
		Frames (13);
		Assert.Single (All ("Wind(Clone)"));
		Frames (24);
		Assert.Empty (All ("Wind(Clone)"));
		Assert.Single (All ("WindBarrage(Clone)"));
		Host.Contact (boss.gameObject, Tagged ("Shoot"));
		Frames (1);
		Host.Contact (boss.gameObject, Tagged ("Shoot"));
		Frames (1);
		// Attack triggers are set aside. The four hits must give four Attacked triggers, then
		// Death.
		Assert.Equal (new[] { "Attacked", "Attacked", "Attacked", "Attacked", "Death" }, animator.triggers.Where (trigger => trigger != "Attack"));
		Assert.Contains (boss.destroy, audio.played);
		// ClearFlag turns on exactly on the 42nd frame after the fatal hit.
		Frames (40);
		Assert.False (boss.ClearFlag);
		Frames (1);
		Assert.True (boss.ClearFlag);
		Frames (1);
		Assert.Empty (All ("WindBarrage(Clone)"));
	}

	[Fact]
	public void LastBossBulletsStrikeBlowAndDrift () {
		LastBoss boss = LastBossStage ();
		// Two thunder clones: one is sent into the Destroy tag, the other into the player.
		GameObject thunder = (GameObject)Object.Instantiate (boss.ThunderCharBarrage, new Vector3 (), Quaternion.identity);
		GameObject fallen = (GameObject)Object.Instantiate (boss.ThunderCharBarrage, new Vector3 (), Quaternion.identity);
		Object.Instantiate (boss.WindCharBarrage, new Vector3 (), Quaternion.identity);
		Frames (9);
		// After nine frames the thunder clone is at y 6, somewhere within x -8..8. The wind clone
		// has already turned into a WindBarrage at (3, -2).
		Assert.Equal (6, thunder.transform.position.y);
		Assert.InRange (thunder.transform.position.x, -8, 8);
		Assert.Empty (All ("Wind(Clone)"));
		GameObject wind = GameObject.Find ("WindBarrage(Clone)");
		Assert.Equal (new Vector3 (3, -2, 0), wind.transform.position);
		Frames (1);
		// It then falls 0.125 in one frame: 6 - 0.125 = 5.875.
		Assert.Equal (5.875f, thunder.transform.position.y);
		Host.Contact (fallen, Tagged ("Destroy"));
		// Contact ends the frame at once, so the destroyed clone is already missing from
		// Host.objects.
		Assert.DoesNotContain (fallen, Host.objects);
		Host.Contact (thunder, Tagged ("Player"));
		GameObject bolt = GameObject.Find ("Bolt(Clone)");
		// The player contact drops a Bolt 1.35 below the thunder clone, and the thunder stops
		// falling.
		Assert.Equal (5.875f - 1.35f, bolt.transform.position.y, 4);
		Frames (1);
		Assert.Equal (5.875f, thunder.transform.position.y);
		Frames (2);
		Assert.DoesNotContain (thunder, Host.objects);
		Assert.DoesNotContain (bolt, Host.objects);

		Frames (1);
		GameObject leaf = GameObject.Find ("Leaf(Clone)");
		Vector3 dropped = leaf.transform.position;
		// The leaf drops at the wind's x and at y -4.2.
		Assert.Equal (new Vector3 (wind.transform.position.x, -4.2f, 0), dropped);
		Frames (12);
		Assert.Equal (-2.1f, wind.transform.position.y, 4);
		Assert.InRange (wind.transform.position.x, -3, 6);
		// Over 12 frames the leaf rises more than 1 and moves right more than 2, while the wind
		// sits at y -2.1.
		Assert.True (leaf.transform.position.y > dropped.y + 1);
		Assert.True (leaf.transform.position.x > dropped.x + 2);
		Frames (47);
		// Its scale shrinks to between 0.3 and 0.4, then grows again.
		float smallest = leaf.transform.localScale.x;
		Assert.InRange (smallest, 0.3f, 0.4f);
		Frames (30);
		Assert.True (leaf.transform.localScale.x > smallest);
		// A Barrage contact leaves the leaf; a Shoot contact removes it.
		Host.Contact (leaf, Tagged ("Barrage"));
		Assert.Contains (leaf, Host.objects);
		Host.Contact (leaf, Tagged ("Shoot"));
		Assert.DoesNotContain (leaf, Host.objects);
		// Setting ClearFlag removes the WindBarrage within one frame.
		boss.ClearFlag = true;
		Frames (1);
		Assert.DoesNotContain (wind, Host.objects);
	}

	// The last stage: the boss "EnpituChan" with its bullet templates, and the player far left.
	static LastBoss LastBossStage () {
		LastBoss boss = new GameObject ("EnpituChan", typeof (LastBoss), typeof (Animator), typeof (AudioSource), typeof (Renderer)).GetComponent<LastBoss> ();
		boss.KesigomuChan = new GameObject ("KesigomuChan");
		boss.KesigomuChan.transform.position = new Vector3 (-8, -3, 0);
		boss.FireCharBarrage = Host.Prefab ("Fire", typeof (FireCharBarrage));
		boss.FireCharBarrage.GetComponent<FireCharBarrage> ().FireBarrage = Host.Prefab ("FireBarrage");
		boss.ThunderCharBarrage = Host.Prefab ("Thunder", typeof (ThunderCharBarrage));
		boss.ThunderCharBarrage.GetComponent<ThunderCharBarrage> ().Thunder = Host.Prefab ("Bolt", typeof (Thunder));
		boss.WindCharBarrage = Host.Prefab ("Wind", typeof (WindCharBarrage));
		boss.WindCharBarrage.GetComponent<WindCharBarrage> ().WindBarrage = Host.Prefab ("WindBarrage", typeof (WindBarrage));
		// WindBarrage carries the Leaf template, so a wind clone can drop leaves. Each link in the
		// chain is kept out of the scene by Host.Prefab.
		boss.WindCharBarrage.GetComponent<WindCharBarrage> ().WindBarrage.GetComponent<WindBarrage> ().LeafBarrage = Host.Prefab ("Leaf", typeof (LeafBarrage));
		return boss;
	}
}
