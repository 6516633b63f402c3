// The start: plays the engine's part for the game's scripts on the UnityEngine stand-in. It builds
// the scene in code, runs frames from typed lines and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Axis names a token may hold for its frames. Run strips "_P2" before checking, so
	/// "Fire1_P2=1" is accepted too and held under its full name.
	/// </summary>
	static readonly string[] axes = { "Horizontal", "Jump", "Fire1", "Fire2", "Fire3" };

	/// <summary>
	/// Builds the scene once, then passes each line of standard input to Run until input ends. The
	/// screen prints at the end, and also after any line with the show token.
	/// </summary>
	public static void Main () {
		Build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
		Console.Write (Screen ());
	}

	/// <summary>
	/// The parent is set before the position, so x and y are world coordinates either way: the
	/// position setter stores them as an offset from the parent.
	/// </summary>
	static GameObject Make (string name, float x, float y, Transform parent = null, string tag = "Untagged", string sprite = null) {
		var obj = new GameObject (name) { tag = tag };
		obj.transform.parent = parent;
		obj.transform.position = new Vector3 (x, y, 0);
		if (sprite != null) {
			obj.AddComponent<SpriteRenderer> ().sprite = new Sprite (sprite);
		}
		return obj;
	}

	static void Trigger (GameObject obj) {
		obj.AddComponent<BoxCollider2D> ().isTrigger = true;
	}

	/// <summary>
	/// Both ends are included. For example, Sprites ("health", 0, 5) gives six sprites, health0
	/// through health5, so an index matches the number in the name.
	/// </summary>
	static Sprite[] Sprites (string name, int first, int last) {
		return Enumerable.Range (first, last - first + 1).Select (i => new Sprite (name + i)).ToArray ();
	}

	// The scene the scripts expect; art is named blank sprites.
	public static void Build () {
		// Clearing first lets a repeat call, as each test makes, start from an empty scene at time
		// zero instead of adding a second copy.
		Engine.Clear ();
		Make ("Main Camera", 0, 0, tag: "MainCamera").AddComponent<Camera> ();
		Make ("Menu", 0, 0, sprite: "menu").AddComponent<MenuScreen> ();
		GameObject gameOver = Make ("GameOver", 0, 0, tag: "Finish");
		gameOver.AddComponent<SpriteRenderer> ();
		endgame end = gameOver.AddComponent<endgame> ();
		end.player1WinScreen = new Sprite ("p1wins");
		end.player2WinScreen = new Sprite ("p2wins");

		GameObject bullet = Make ("bullet", 0, 0, tag: "bullet", sprite: "bullet");
		bullet.AddComponent<Rigidbody2D> ();
		Trigger (bullet);
		GameObject explosionPrefab = Make ("explosion", 0, 0, tag: "explosion", sprite: "explosion");
		explosionPrefab.AddComponent<explosion> ();
		Trigger (explosionPrefab);
		GameObject bombPrefab = Make ("bomb", 0, 0, sprite: "bomb");
		bombPrefab.AddComponent<bomb> ().explosion = explosionPrefab;
		bombPrefab.AddComponent<Rigidbody2D> ();
		bombPrefab.AddComponent<CircleCollider2D> ();
		GameObject cannonball = Make ("cannonball", 0, 0, tag: "CannonBall", sprite: "cannonball");
		cannonball.AddComponent<Fire> ().power = 50;
		cannonball.AddComponent<Rigidbody2D> ();
		cannonball.AddComponent<CircleCollider2D> ();
		GameObject wave = Make ("wave", 0, 0, sprite: "water1");
		wave.AddComponent<Wave> ();
		// These five leave the scene list and are reached only through the fields set above. Their
		// scripts therefore run only in copies made by Instantiate.
		foreach (GameObject prefab in new[] { bullet, explosionPrefab, bombPrefab, cannonball, wave }) {
			Engine.Prefab (prefab);
		}

		var players = new GameObject[2];
		for (int n = 1; n <= 2; n++) {
			// side is -1 for player 1 and 1 for player 2, which mirrors the layout: Player1 stands
			// at (-4, 0) and Player2 at (4, 0), each under its team object.
			float side = n == 1 ? -1 : 1;
			GameObject team = Make ("Team" + n, 5 * side, 4.5f);
			team.AddComponent<TextMesh> ().text = "0";
			GameObject body = players[n - 1] = Make ("Player" + n, 4 * side, 0, team.transform, "Player" + n, "player" + n);
			player script = body.AddComponent<player> ();
			script.health = 5;
			script.lives = 3;
			script.speed = 1000;
			script.maxSpeed = 4;
			script.jumpForce = 10000;
			body.AddComponent<Animator> ();
			body.AddComponent<Rigidbody2D> ();
			body.AddComponent<BoxCollider2D> ();
			// Exactly two children: player takes a third to be the flag.
			GameObject ground = Make ("GroundCheck" + n, 4 * side, -0.5f, body.transform);
			ground.AddComponent<GroundCheck> ();
			Trigger (ground);
			// The sword sits 0.4 to the left of the body for both players, since this offset is
			// not multiplied by side.
			GameObject sword = Make ("Sword" + n, 4 * side - 0.4f, 0.3f, body.transform);
			attack blade = sword.AddComponent<attack> ();
			blade.bomb = bombPrefab;
			blade.bullet = bullet;
			Trigger (sword);
			// The bar starts on health5, the last of health0 to health5. The hearts start on
			// hearts3, while their array runs from hearts1 to hearts4.
			Make ("Health" + n, 6 * side, 4.5f, team.transform, sprite: "health5").AddComponent<PlayerHealth> ().healthbars = Sprites ("health", 0, 5);
			HealthScriptPlayer hearts = Make ("Hearts" + n, 6 * side, 4, team.transform, sprite: "hearts3").AddComponent<HealthScriptPlayer> ();
			hearts.playerInst = body;
			hearts.hearts = Sprites ("hearts", 1, 4);
		}
		pointHolder points = Make ("Points", 0, 0).AddComponent<pointHolder> ();
		points.player1Score = players[0];
		points.player2Score = players[1];

		// The inner Make creates the Pole at the origin and the flag becomes its child. The tests
		// expect the flag back under Pole after each drop.
		GameObject flag = Make ("flag", 0, 0, Make ("Pole", 0, 0).transform, "flag", "flag");
		flag.AddComponent<Flag> ();
		Trigger (flag);
		Make ("Cannon", 0, 3, sprite: "cannon").AddComponent<CannonAim> ().cannonball = cannonball;
		GameObject area = Make ("CannonArea", 0, 2);
		area.AddComponent<CannonAreaCheck> ();
		Trigger (area);
		Make ("Deck", 0, -1, tag: "ground", sprite: "deck").AddComponent<BoxCollider2D> ();
		// Both points carry the Respawn tag, but only the first has the Respawn script.
		Make ("Respawn1", -4, 0, tag: "Respawn").AddComponent<Respawn> ();
		Make ("Respawn2", 4, 0, tag: "Respawn");

		GameObject tentacle = Make ("Tentacle", 0, -10, sprite: "tentacle");
		tentacle.AddComponent<Tenticle> ().target = Make ("Target", 0, 0);
		tentacle.AddComponent<Animator> ();
		GameObject tip = Make ("Tip", 0, -7, tentacle.transform);
		tip.AddComponent<targetDetectTenticle> ();
		Trigger (tip);
		GameObject probe = Make ("Probe", 0, -1);
		probe.AddComponent<targetDetect> ();
		Trigger (probe);

		Make ("Boat", 0, -2, sprite: "boat").AddComponent<Boat> ();
		Make ("Sky", 0, 0, sprite: "sky").AddComponent<Sky> ();
		Water water = Make ("Water", -8, -4).AddComponent<Water> ();
		water.wave = Sprites ("water", 1, 3);
		water.waves = 8;
		water.waveHeight_ = 0.5f;
		water.speed_ = 0.02f;
		water.waveObj = wave;
		Bird bird = Make ("Bird", -7, 4, sprite: "bird").AddComponent<Bird> ();
		bird.speed = 2;
		bird.target = Make ("Nest", 7, 4).transform;
	}

	/// <summary>
	/// Invariant culture keeps "0.5" meaning one half on any locale. Bad text throws
	/// FormatException, which Run reports as an unknown token.
	/// </summary>
	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// One typed line: its tokens hold for each of its frames.
	public static void Run (string line) {
		// Tokens are split on spaces. "name=a,b" gives args a and b, while a token with no '=' or
		// with more than one gets none, so it can only match space or show. For example,
		// "move=Player1,1,3" sets moves["Player1"] to (1, 3).
		var held = new Dictionary<string, float> ();
		var touches = new List<string[]> ();
		var moves = new Dictionary<string, Vector2> ();
		bool space = false, show = false;
		int frames = 1;
		foreach (string token in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = token.Split ('=');
			string[] args = pair.Length == 2 ? pair[1].Split (',') : new string[0];
			try {
				if (token == "space") {
					space = true;
				} else if (token == "show") {
					show = true;
				} else if (pair[0] == "frames" && args.Length == 1) {
					frames = int.Parse (args[0]);
				} else if (pair[0] == "mouse" && args.Length == 2) {
					Input.mousePosition = new Vector3 (Number (args[0]), Number (args[1]), 0);
				} else if (pair[0] == "touch" && args.Length == 2) {
					touches.Add (args);
				} else if (pair[0] == "move" && args.Length == 3) {
					moves[args[0]] = new Vector2 (Number (args[1]), Number (args[2]));
				} else if (args.Length == 1 && axes.Contains (pair[0].Replace ("_P2", ""))) {
					held[pair[0]] = Number (args[0]);
				} else {
					throw new FormatException ();
				}
			} catch (FormatException) {
				Console.Error.WriteLine ("unknown token: " + token);
			}
		}
		// Engine.Frame clears axes and keys after every frame, so held axes are set again each
		// frame. Space is pressed on the first frame only, giving one frame of GetKeyDown, and
		// moves also apply only before the first frame. Touches are re-added each frame because
		// the frame empties the touching set, so a pair held over several frames gets Enter once
		// and then Stay each frame.
		for (int frame = 0; frame < frames; frame++) {
			foreach (KeyValuePair<string, float> axis in held) {
				Input.SetAxis (axis.Key, axis.Value);
			}
			if (frame == 0) {
				if (space) {
					Input.SetKeyDown ("space");
				}
				foreach (KeyValuePair<string, Vector2> move in moves) {
					GameObject obj = GameObject.Find (move.Key);
					if (obj != null) {
						obj.transform.position = move.Value;
					}
				}
			}
			foreach (string[] touch in touches) {
				// Find takes the first scene object with exactly that name, so a copy must be
				// named as Instantiate names it, such as "bullet(Clone)". A pair with a missing
				// object is skipped without notice.
				GameObject a = GameObject.Find (touch[0]), b = GameObject.Find (touch[1]);
				if (a != null && b != null) {
					Engine.Touch (a, b);
				}
			}
			Engine.Frame ();
		}
		// With frames=0 no frame runs, but show still prints.
		if (show) {
			Console.Write (Screen ());
		}
	}

	// The renderer's stand-in: a line for each object that shows a sprite or a text.
	public static string Screen () {
		var screen = new StringWriter (CultureInfo.InvariantCulture);
		foreach (GameObject obj in Engine.objects) {
			SpriteRenderer spr = obj.GetComponent<SpriteRenderer> ();
			TextMesh text = obj.GetComponent<TextMesh> ();
			// A TextMesh wins over a sprite. A disabled renderer, or one without a sprite, gives
			// no line.
			string shown = text != null ? "text \"" + text.text + "\""
				: spr != null && spr.enabled && spr.sprite != null ? spr.sprite.name + (spr.flipX ? " flipped" : "") : null;
			if (shown != null) {
				Vector3 p = obj.transform.position;
				// The name is padded to 14 columns, the position is shown to two decimals and the
				// z rotation to whole degrees.
				screen.WriteLine ("{0,-14} ({1:0.00}, {2:0.00}) rot {3:0} {4}", obj.name, p.x, p.y, obj.transform.eulerAngles.z, shown);
			}
		}
		return screen.ToString ();
	}
}
