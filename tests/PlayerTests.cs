/*
 * Tests drive the game through Host, stepping 1/8 s frames with given keys held, and check player
 * movement, jumps, shots, stamina, HP, scene changes and the camera. Stage resets the engine
 * before each test. Scenes come from Program.Build through Host.Load, so every scene here is built
 * by the same code the game starts with.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Stage {

	[Fact]
	public void TheStartPlaysTheTitleAndThePlayerFromStandardInput () {
		StringWriter output = new StringWriter ();
		// Each input line holds one frame's keys, and the empty line is a frame with no key, so
		// three lines give the three printed frames.
		System.Console.SetIn (new StringReader ("Space\n\nRightArrow\n"));
		System.Console.SetOut (output);
		Program.Main ();
		// Output ends each frame with a newline, so empty pieces from Split are dropped before
		// comparing.
		Assert.Equal (new[] {
			"frame 1 MainGame at (0.00, 0.00) HP 10 stamina 15",
			"frame 2 MainGame at (-7.50, -3.60) HP 10 stamina 15",
			"frame 3 MainGame at (-7.43, -3.60) HP 10 stamina 15" }, output.ToString ().Split ('\n').Where (line => line != ""));
	}

	[Fact]
	public void SpaceLeavesTheTitleAndTheGameOverScreen () {
		Host.BuildLevel = Program.Build;
		Host.Load ("Title");
		// Arrow keys on the title do nothing. Only Space loads MainGame.
		Frames (1, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow);
		Assert.Equal ("Title", Application.loadedLevelName);
		Frames (1, KeyCode.Space);
		Assert.Equal ("MainGame", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("Title"));
		Host.Load ("GameOver");
		Frames (1);
		Frames (1, KeyCode.Space);
		Assert.Equal ("Title", Application.loadedLevelName);
	}

	[Fact]
	public void KeyboardRunsTurnsJumpsTwiceAndShoots () {
		GameObject player = MainGame ();
		Animator animator = player.GetComponent<Animator> ();
		Rigidbody2D body = player.GetComponent<Rigidbody2D> ();
		Frames (1);
		Assert.Equal (new Vector3 (-7.5f, -3.6f, 0), player.transform.position);
		// Two frames of 0.125 s move the player from -7.5 to -6.5, which is 4 units per second.
		Frames (2, KeyCode.RightArrow);
		Assert.Equal (-6.5f, player.transform.position.x, 4);
		Assert.True (animator.GetBool ("PlayerRun"));
		// Turning left flips localScale.x to -1.3 and moves back one frame's 0.5, to -7.
		Frames (1, KeyCode.LeftArrow);
		Assert.Equal (-1.3f, player.transform.localScale.x);
		Assert.Equal (-7f, player.transform.position.x, 4);
		Frames (1);
		Assert.False (animator.GetBool ("PlayerRun"));

		// Each press is released for a frame. After three presses the vertical velocity is 20, and
		// only touching a Field-tagged object lets the next press reach 30.
		for (int i = 0; i < 3; i++) {
			Frames (1, KeyCode.UpArrow);
			Frames (1);
		}
		Assert.Equal (20, body.velocity.y);
		Host.Contact (player, Tagged ("Field"));
		Frames (1, KeyCode.UpArrow);
		Assert.Equal (30, body.velocity.y);

		Frames (1, KeyCode.Space);
		GameObject shot = GameObject.Find ("Shoot(Clone)");
		// The shot spawns 0.6 times scale.x ahead of the player: -7 + (-1.3 × 0.6) = -7.78.
		Assert.Equal (-7f - 1.3f * 0.6f, shot.transform.position.x, 4);
		Frames (2);
		// Shots move 0.13 per frame in the facing direction, so two frames reach about -8.04.
		Assert.Equal (-7f - 1.3f * 0.6f - 2 * 0.13f, shot.transform.position.x, 4);
		// Hitting the player or another Shoot keeps the shot. Only an Enemy removes it.
		Host.Contact (shot, player);
		Host.Contact (shot, Tagged ("Shoot"));
		Assert.Contains (shot, Host.objects);
		Host.Contact (shot, Tagged ("Enemy"));
		Assert.DoesNotContain (shot, Host.objects);
	}

	[Fact]
	public void ScreenButtonsRunJumpAndShoot () {
		GameObject player = new GameObject ("KesigomuChan", typeof (PlayerMoveBotton), typeof (PlayerStamina), typeof (Animator), typeof (Rigidbody2D));
		player.transform.localScale = new Vector3 (1.3f, 1.3f, 1);
		PlayerMoveBotton move = player.GetComponent<PlayerMoveBotton> ();
		move.PlayerSpeed = 4;
		move.Shoot = Host.Prefab ("Shoot");
		PlayerStamina stamina = player.GetComponent<PlayerStamina> ();
		stamina.RecoveryStaminaSpeed = 100;
		// All touches sit just below 13/18 of the screen height. Zones start at widths 1/24
		// (shoot), 3/16 (jump), 11/16 (left) and 5/6 (right).
		float y = Screen.height * 13 / 18 + 1;
		Host.touch = new Vector2 (Screen.width * 11 / 16 + 1, y);
		Frames (1);
		Assert.Equal (-0.5f, player.transform.position.x, 4);
		Assert.Equal (-1.3f, player.transform.localScale.x);
		Host.touch = new Vector2 (Screen.width * 5 / 6 + 1, y);
		Frames (2);
		Assert.Equal (0.5f, player.transform.position.x, 4);
		Assert.True (player.GetComponent<Animator> ().GetBool ("PlayerRun"));
		Host.touch = new Vector2 (Screen.width * 3 / 16 + 1, y);
		Frames (2);
		Assert.Equal (10, player.GetComponent<Rigidbody2D> ().velocity.y);
		Assert.False (player.GetComponent<Animator> ().GetBool ("PlayerRun"));
		// Three taps, each followed by a frame with no touch, make two shots and leave stamina at
		// -1.
		for (int i = 0; i < 3; i++) {
			Host.touch = new Vector2 (Screen.width / 24 + 1, y);
			Frames (1);
			Host.touch = null;
			Frames (1);
		}
		Assert.Equal (2, All ("Shoot(Clone)").Length);
		Assert.Equal (-1, stamina.Stamina);
	}

	[Fact]
	public void StaminaPaysForShotsAndComesBackOverTime () {
		PlayerStamina stamina = MainGame ().GetComponent<PlayerStamina> ();
		stamina.FrontLifeBar = new Texture ();
		stamina.Stamina = 1;
		stamina.RecoveryStaminaSpeed = 10;
		// With recovery 10, one frame raises stamina from 1 to 2, and the bar draws 3 yellow
		// labels.
		Frames (1);
		Assert.Equal (2, stamina.Stamina);
		Assert.Equal (3, GUI.labels.Count (label => label.image == stamina.FrontLifeBar && label.color.Equals (Color.yellow)));
		for (int i = 0; i < 4; i++) {
			Frames (1, KeyCode.Space);
			Frames (1);
		}
		// Four Space presses make only three shots, taking stamina to -1. It stays there for 70
		// frames and reaches 0 after 78.
		Assert.Equal (-1, stamina.Stamina);
		Assert.Equal (3, All ("Shoot(Clone)").Length);
		Frames (70);
		Assert.Equal (-1, stamina.Stamina);
		Frames (8);
		Assert.Equal (0, stamina.Stamina);
		// Stamina at 15 stays at 15.
		stamina.Stamina = 15;
		Frames (2);
		Assert.Equal (15, stamina.Stamina);
	}

	[Fact]
	public void HitsCostHpWithAShortGraceAndBelowZeroEndTheGame () {
		GameObject player = MainGame ();
		PlayerHP hp = player.GetComponent<PlayerHP> ();
		Animator animator = player.GetComponent<Animator> ();
		hp.FrontLifeBar = new Texture ();
		hp.AttackPoint = 3;
		hp.Attacked = new AudioClip ();
		// AttackPoint 3 takes HP from 10 to 7. The hit dims alpha to 0.7, plays Attacked and sets
		// the Attacked flag for 8 frames.
		Frames (1);
		Host.Contact (player, Tagged ("Enemy"));
		Assert.Equal (7, hp.HP);
		Assert.Equal (0.7f, Alpha (player));
		Assert.Equal (new[] { hp.Attacked }, player.GetComponent<AudioSource> ().played);
		Assert.True (animator.GetBool ("Attacked"));
		Frames (8);
		Assert.False (animator.GetBool ("Attacked"));
		Assert.Equal (8, GUI.labels.Count (label => label.image == hp.FrontLifeBar && label.color.Equals (Color.green)));
		// A Barrage hit during the grace costs nothing. By 11 frames, alpha is back to 1.
		Host.Contact (player, Tagged ("Barrage"));
		Assert.Equal (7, hp.HP);
		Frames (3);
		Assert.Equal (1f, Alpha (player));
		// The next hit leaves HP 4, and the bar turns red.
		Host.Contact (player, Tagged ("Barrage"));
		Frames (1);
		Assert.Equal (5, GUI.labels.Count (label => label.image == hp.FrontLifeBar && label.color.Equals (Color.red)));
		// Later hits take HP to 1, which keeps MainGame, then to -2, which loads GameOver.
		Frames (11);
		Host.Contact (player, Tagged ("Enemy"));
		Frames (11);
		Assert.Equal ("MainGame", Application.loadedLevelName);
		Host.Contact (player, Tagged ("Enemy"));
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void CameraFollowsThePlayerWithinTheStage () {
		GameObject player = MainGame ();
		Transform camera = GameObject.Find ("Main Camera").transform;
		Frames (1);
		Assert.Equal (0, camera.position.x);
		// Each pair is the player's x and the camera's expected x. The camera holds at 127 above
		// and at 5 below.
		foreach ((float x, float seen) in new[] { (127f, 127f), (130f, 127f), (5f, 5f), (-3f, 5f) }) {
			player.transform.position = new Vector3 (x, 0, 0);
			Frames (1);
			Assert.Equal (seen, camera.position.x);
		}
	}
}
