/*
 * Checks the main stage's enemies, spawners and bullets. Each object is put straight into the
 * scene, stepped a few frames, then hit with contacts whose tags decide the effect. An alpha of
 * 0.5 marks a first hit, and leaving Host.objects marks death. Because Host.Contact ends the frame
 * itself, each removal can be asserted right after the contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainStageTests : Stage {

	[Fact]
	public void SquidWeakEnemyAndCloudsMoveAndFallToShots () {
		GameObject ika = new GameObject ("ika", typeof (Ika), typeof (Renderer));
		ika.GetComponent<Ika> ().MinSpeed = 0.1f;
		ika.GetComponent<Ika> ().MaxSpeed = 0.2f;
		GameObject week = new GameObject ("week", typeof (WeekEnemy));
		GameObject cloud = new GameObject ("cloud", typeof (Colowd));
		Frames (2);
		// Over two frames ika moves left by 0.2 to 0.4, so its speed of 0.1 to 0.2 per frame lies
		// within MinSpeed..MaxSpeed. The cloud has moved 0.02 left.
		Assert.InRange (-ika.transform.position.x / 2, 0.1f, 0.2f);
		Assert.Equal (-0.02f, cloud.transform.position.x, 5);
		// None of these tags may harm the weak enemy or the cloud.
		foreach (string tag in new[] { "Enemy", "Barrage", "Player" }) {
			Host.Contact (week, Tagged (tag));
			Host.Contact (cloud, Tagged (tag));
		}
		// Ika ignores Enemy and Barrage, and takes a first Shoot as a hit without dying.
		Host.Contact (ika, Tagged ("Enemy"));
		Host.Contact (ika, Tagged ("Barrage"));
		Assert.Equal (1f, Alpha (ika));
		Host.Contact (ika, Tagged ("Shoot"));
		Assert.Equal (0.5f, Alpha (ika));
		Host.Contact (ika, Tagged ("Enemy"));
		Assert.Equal (3, Host.objects.Count (obj => obj.name == "ika" || obj.name == "week" || obj.name == "cloud"));
		// Each one dies to its own tag: Field for ika, Shoot for week, ClowdDestroy for cloud.
		Host.Contact (ika, Tagged ("Field"));
		Host.Contact (week, Tagged ("Shoot"));
		Host.Contact (cloud, Tagged ("ClowdDestroy"));
		Assert.DoesNotContain (Host.objects, obj => obj.name == "ika" || obj.name == "week" || obj.name == "cloud");
		foreach (string tag in new[] { "Destroy", "Player" }) {
			// A fresh squid for each tag, since the first contact removes it.
			GameObject squid = new GameObject ("squid", typeof (Ika), typeof (Renderer));
			Host.Contact (squid, Tagged (tag));
			Assert.DoesNotContain (squid, Host.objects);
		}
	}

	[Fact]
	public void OctopusTurnsSpitsInkAndInkBlotsTheScreen () {
		GameObject player = new GameObject ("KesigomuChan");
		GameObject octopus = new GameObject ("tako", typeof (Tako), typeof (Renderer));
		Tako tako = octopus.GetComponent<Tako> ();
		// Fixed turn and fire times make the frame counts below exact.
		tako.TakoDirectionTimeMin = tako.TakoDirectionTimeMax = 1;
		tako.CreateShootTimeMin = tako.CreateShootTimeMax = 0.5f;
		tako.TakoShoot = Host.Prefab ("TakoShoot", typeof (TakoShoot), typeof (Renderer));
		tako.TakoShoot.tag = "TakoShoot";
		GameObject holder = new GameObject ("TakoSumi", typeof (TakoSumi), typeof (TakoSumiFollow));
		holder.GetComponent<TakoSumi> ().TakoAttacked = Host.Prefab ("TakoAttacked", typeof (TakoAttacked), typeof (Renderer));
		Frames (4);
		Assert.Equal (-0.4f, octopus.transform.position.x, 4);
		Assert.Empty (All ("TakoShoot(Clone)"));
		Frames (2);
		GameObject ink = All ("TakoShoot(Clone)").Single ();
		Assert.Equal (-0.5f - 0.6f - 0.05f, ink.transform.position.x, 4);
		Frames (3);
		// After the turn, localScale.x is -1 and the octopus heads back to -0.7. The new ink
		// carries the flip and moves right 0.05 per frame.
		Assert.Equal (-1, octopus.transform.localScale.x);
		Frames (2);
		Assert.Equal (-0.7f, octopus.transform.position.x, 4);
		GameObject ink2 = All ("TakoShoot(Clone)").Last ();
		float x = ink2.transform.position.x;
		Frames (1);
		Assert.Equal (x + 0.05f, ink2.transform.position.x, 4);
		Assert.Equal (-1, ink2.transform.localScale.x);

		player.transform.position = new Vector3 (3, -2, 0);
		Frames (1);
		// The TakoSumi holder touching the ink drops a TakoAttacked blot at the player's x, with y
		// 0.
		Host.Contact (holder, ink);
		GameObject blot = GameObject.Find ("TakoAttacked(Clone)");
		Assert.Equal (new Vector3 (3, 0, 0), blot.transform.position);
		// The blot stays opaque for 16 frames, then fades, and is gone within 98 frames of the
		// contact.
		Frames (16);
		Assert.Equal (1f, Alpha (blot));
		Frames (2);
		Assert.True (Alpha (blot) < 1);
		Frames (80);
		Assert.DoesNotContain (blot, Host.objects);

		// Octopus and ink each ignore Barrage, reach half alpha on the first shot, and are removed
		// on the second.
		foreach (GameObject target in new[] { octopus, ink }) {
			Host.Contact (target, Tagged ("Barrage"));
			Host.Contact (target, Tagged ("Shoot"));
			Assert.Equal (0.5f, Alpha (target));
			Host.Contact (target, Tagged ("Shoot"));
			Assert.DoesNotContain (target, Host.objects);
		}
	}

	[Fact]
	public void SpawnerFiresWhileThePlayerIsInItsStretchAndBulletsFly () {
		GameObject player = new GameObject ("KesigomuChan");
		player.transform.position = new Vector3 (-1, 0, 0);
		Createbarrage spawner = new GameObject ("spawner", typeof (Createbarrage)).GetComponent<Createbarrage> ();
		spawner.Player = player;
		spawner.CreateLastPoint = 10;
		spawner.BarrageAngleMax = 90;
		spawner.BarrageCreateTimeMin = spawner.BarrageCreateTimeMax = 0.5f;
		spawner.Barrage = Host.Prefab ("Barrage", typeof (MoveBarrage), typeof (Renderer));
		spawner.Barrage.GetComponent<MoveBarrage> ().BarrageSpeed = 2;
		// At x = -1 the player is outside the stretch that ends at CreateLastPoint 10, so nothing
		// fires.
		Frames (2);
		Assert.Empty (All ("Barrage(Clone)"));
		player.transform.position = new Vector3 (0, 0, 0);
		Frames (4);
		GameObject bullet = All ("Barrage(Clone)").Single ();
		Assert.InRange (Angle (bullet.transform.rotation), 0, 90);
		// The bullet has flown 0.75 along its own rotated down axis.
		Vector3 flown = bullet.transform.rotation * new Vector3 (0, -0.75f, 0);
		Assert.Equal (flown.x, bullet.transform.position.x, 4);
		Assert.Equal (flown.y, bullet.transform.position.y, 4);
		Frames (4);
		Assert.Equal (2, All ("Barrage(Clone)").Length);
		// At x = 10.5, past CreateLastPoint, firing stops: the count stays at two.
		player.transform.position = new Vector3 (10.5f, 0, 0);
		Frames (8);
		Assert.Equal (2, All ("Barrage(Clone)").Length);

		GameObject star = new GameObject ("star", typeof (StarBarrage), typeof (Renderer));
		star.GetComponent<StarBarrage> ().SlideSpeedMin = star.GetComponent<StarBarrage> ().SlideSpeedMax = 2;
		GameObject spin = new GameObject ("spin", typeof (SetSpeedBarrage), typeof (Renderer));
		spin.GetComponent<SetSpeedBarrage> ().Speed = 1;
		Frames (2);
		// With slide speed 2, the star is at x 0.5 after two frames, and it also turns.
		Assert.Equal (0.5f, star.transform.position.x, 4);
		Assert.NotEqual (0, star.transform.rotation.x);
		Frames (198);
		Quaternion spun = spin.transform.rotation;
		Vector3 at = spin.transform.position;
		Frames (8);
		Assert.Equal (spun, spin.transform.rotation);
		Assert.Equal (at.x + (float)System.Math.Sin (40 * System.Math.PI / 180), spin.transform.position.x, 3);
		Assert.Equal (at.y - (float)System.Math.Cos (40 * System.Math.PI / 180), spin.transform.position.y, 3);

		// Each bullet ignores Barrage, loses alpha on a shot and is removed by Field.
		foreach (GameObject target in new[] { bullet, star, spin }) {
			Host.Contact (target, Tagged ("Barrage"));
			Assert.Equal (1f, Alpha (target));
			Host.Contact (target, Tagged ("Shoot"));
			Assert.True (Alpha (target) < 1);
			Host.Contact (target, Tagged ("Field"));
			Assert.DoesNotContain (target, Host.objects);
		}
	}
}
