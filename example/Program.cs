/*
 * Runs the game from the console. Build is handed to the host as the level builder, then Title is
 * loaded. Each input line becomes one host frame. After each frame the player object is looked up
 * by name, and its position, HP and stamina are printed while a MainGame scene holds it. The host
 * calls Build on every load, including a level that a script asks for with Application.LoadLevel,
 * which the host loads at the end of that frame.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the Title scene, then runs one frame of 1/60 s for each line of
/// standard input, the line naming the keys held (e.g. "RightArrow Space"), and prints the state.
/// </summary>
public static class Program {

	public static void Main () {
		// Set before Load, because Load builds a scene only when BuildLevel is set; otherwise
		// Title would start empty.
		Host.BuildLevel = Build;
		Host.Load ("Title");
		string line;
		for (int frame = 1; (line = Console.ReadLine ()) != null; frame++) {
			string[] names = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Enum.Parse throws on a name that is not a KeyCode, which ends the run; a blank line
			// holds no keys.
			Host.Frame (1 / 60f, Array.ConvertAll (names, Enum.Parse<KeyCode>));
			GameObject player = GameObject.Find ("KesigomuChan");
			string state = player == null ? "" : string.Format (CultureInfo.InvariantCulture, " at ({0:0.00}, {1:0.00}) HP {2} stamina {3}",
				player.transform.position.x, player.transform.position.y,
				player.GetComponent<PlayerHP> ().HP, player.GetComponent<PlayerStamina> ().Stamina);
			Console.WriteLine ("frame " + frame + " " + Application.loadedLevelName + state);
		}
	}

	// 読み込まれたレベルのシーンを作る（エンジンではシーンファイルの役目）
	public static void Build (string level) {
		if (level == "Title") {
			new GameObject ("Title", typeof (TitleToMainGame));
		}
		if (level == "GameOver") {
			new GameObject ("GameOver", typeof (GameOverToStart));
		}
		if (level == "MainGame") {
			GameObject shoot = Host.Prefab ("Shoot", typeof (Shoot), typeof (Renderer));
			shoot.tag = "Shoot";
			GameObject player = new GameObject ("KesigomuChan", typeof (PlayerMove), typeof (PlayerStamina), typeof (PlayerHP),
				typeof (StartPosition), typeof (Animator), typeof (AudioSource), typeof (Rigidbody2D), typeof (Renderer));
			player.tag = "Player";
			player.transform.localScale = new Vector3 (1.3f, 1.3f, 1);
			PlayerMove move = player.GetComponent<PlayerMove> ();
			move.PlayerSpeed = 4;
			move.Shoot = shoot;
			PlayerHP hp = player.GetComponent<PlayerHP> ();
			hp.HP = 10;
			hp.AttackPoint = 1;
			PlayerStamina stamina = player.GetComponent<PlayerStamina> ();
			stamina.Stamina = 15;
			stamina.RecoveryStaminaSpeed = 1;
			new GameObject ("Main Camera", typeof (FollowPlayer)).GetComponent<FollowPlayer> ().Player = player;
		}
	}
}
