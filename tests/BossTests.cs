using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Stage {

	[Fact]
	public void DoorsLeadToTheBossStages () {
		foreach ((System.Type door, string level) in new[] { (typeof (MainStageDoor), "Boss_UFO"), (typeof (Door), "LastBoss") }) {
			Host.Reset ();
			GameObject entrance = new GameObject ("door", door, typeof (AudioSource));
			Host.Contact (entrance, Tagged ("Shoot"));
			Frames (8);
			Assert.Null (Application.loadedLevelName);
			Assert.Empty (entrance.GetComponent<AudioSource> ().played);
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
		foreach (char side in "NSEW") {
			new GameObject ("wall", typeof (BoundWall1)) { tag = "BoundWall" + side }.GetComponent<BoundWall1> ().UFO = ufo;
		}
		AudioSource audio = ufo.GetComponent<AudioSource> ();

		Frames (2);
		Assert.Equal (new Vector3 (), ufo.transform.position);
		player.transform.position = new Vector3 (-7, -3, 0);
		Frames (4);
		Host.Contact (ufo, Tagged ("Shoot"));
		Assert.Equal (4, boss.HP);
		Frames (5);
		Assert.NotEqual (new Vector3 (), ufo.transform.position);
		Assert.InRange (ufo.transform.position.x, -4, 4);
		Assert.InRange (ufo.transform.position.y, -1, 3);
		Assert.True (boss.aura && boss.BarrageFlag);
		Vector3 before = ufo.transform.position;
		Frames (1);
		Assert.Equal (before, GameObject.Find ("UFOBack(Clone)").transform.position);
		Frames (7);
		Assert.Empty (All ("UFOBarrage(Clone)"));
		Frames (1);
		Assert.Single (All ("UFOBarrage(Clone)"));
		Frames (5);
		Assert.Equal (2, All ("UFOBarrage(Clone)").Length);

		Host.Contact (ufo, Tagged ("Shoot"));
		Assert.Equal (3, boss.HP);
		Assert.Equal (0.5f, Alpha (ufo));
		Assert.Equal (new[] { boss.EnemyAttacked }, audio.played);
		Frames (2);
		Assert.Equal (1f, Alpha (ufo));
		Assert.False (boss.BarrageFlag);
		Frames (16);
		Assert.Equal (2, All ("UFOBarrage(Clone)").Length);
		Assert.Equal (2, All ("BoundBarrage(Clone)").Length);
		Assert.Equal (2, audio.played.Count (clip => clip == boss.boundBarrage));

		Host.Contact (ufo, Tagged ("Shoot"));
		Frames (1);
		Host.Contact (ufo, Tagged ("Shoot"));
		Frames (1);
		Assert.True (boss.BarrageFlag);
		Assert.Equal (3, All ("UFOBarrage(Clone)").Length);

		Host.Contact (ufo, Tagged ("Shoot"));
		Frames (1);
		Assert.False (boss.aura);
		Assert.True (ufo.GetComponent<Animator> ().GetBool ("death"));
		Assert.Empty (All ("UFOBack(Clone)"));
		Assert.Empty (All ("wall"));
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
		Rigidbody2D[] bodies = Enumerable.Range (0, 8).Select (i => ((GameObject)Object.Instantiate (template, new Vector3 (), Quaternion.identity)).GetComponent<Rigidbody2D> ()).ToArray ();
		Frames (1);
		Assert.Contains (bodies, body => body.velocity.x < 0);
		Assert.Contains (bodies, body => body.velocity.y < 0);
		Rigidbody2D bullet = bodies[0];
		foreach ((string tag, float x, float y) in new[] { ("BoundWallN", 0, -5f), ("BoundWallS", 0, 5f), ("BoundWallE", -5f, 0), ("BoundWallW", 5f, 0), ("Player", 5f, 5f) }) {
			Vector2 before = bullet.velocity;
			Host.Contact (bullet.gameObject, Tagged (tag));
			Assert.Equal (before.x + x, bullet.velocity.x, 4);
			Assert.Equal (before.y + y, bullet.velocity.y, 4);
		}
		Assert.Equal (5, bullet.GetComponent<AudioSource> ().played.Count);
	}
}
