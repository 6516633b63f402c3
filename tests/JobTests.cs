using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test drives a freshly built scene of example/ through its line runner.
public class JobTests {
	public JobTests () {
		Host.Build ();
	}

	/// <summary>
	/// Each string is one typed line, run in order as the host would read it.
	/// </summary>
	static void Run (params string[] lines) {
		foreach (string line in lines) {
			Host.Run (line);
		}
	}

	static GameObject Find (string name) => GameObject.Find (name);

	static player Player (int n) => Find ("Player" + n).GetComponent<player> ();

	static Rigidbody2D Body (int n) => Find ("Player" + n).GetComponent<Rigidbody2D> ();

	/// <summary>
	/// Gives null when the renderer holds no sprite, and throws if the object is missing or has no
	/// SpriteRenderer.
	/// </summary>
	static string Shown (string name) => Find (name).GetComponent<SpriteRenderer> ().sprite?.name;

	[Fact]
	public void SpaceHidesTheMenu () {
		Run ("frames=2");
		Assert.True (Find ("Menu").GetComponent<SpriteRenderer> ().enabled);
		Run ("space");
		Assert.False (Find ("Menu").GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void HorizontalTurnsAndPushesUpToMaxSpeedAndJumpNeedsGround () {
		Run ("frames=2", "Horizontal=-1 frames=30");
		Assert.True (Player (1).faceingLeft);
		Assert.False (Find ("Player1").GetComponent<SpriteRenderer> ().flipX);
		Assert.True (Find ("Player1").GetComponent<Animator> ().GetBool ("Walk"));
		// -4 is the maxSpeed that Build gives each player.
		Assert.Equal (-4, Body (1).velocity.x);
		Assert.True (Find ("Player1").transform.position.x < -5);
		Run ("Jump=1");
		// This line has no ground contact, so Jump gives no lift.
		Assert.Equal (0, Body (1).velocity.y);
		Run ("touch=GroundCheck1,Deck Jump=1");
		float lift = Body (1).velocity.y;
		Assert.True (lift > 0);
		Run ("Jump=1");
		Assert.Equal (lift, Body (1).velocity.y);
	}

	[Fact]
	public void SwordCostsOneHealthASwingAndNothingFromAFlagCarrier () {
		Run ("frames=2", "touch=Sword1,Player2 Fire2=1 frames=21");
		// Twenty-one frames of holding Fire2 against Player2 still cost just one health.
		Assert.Equal (4, Player (2).health);
		Assert.Equal ("health4", Shown ("Health2"));
		Run ("touch=Sword1,Player2 Fire2=1");
		Assert.Equal (3, Player (2).health);
		// Player1 picks up the flag first; after that its sword does no damage and its tag reads
		// passive.
		Run ("touch=flag,Player1 Fire2=1", "touch=Sword1,Player2 Fire2=1 frames=30");
		Assert.Equal (3, Player (2).health);
		Assert.Equal ("passive", Find ("Sword1").tag);
	}

	[Fact]
	public void GunFiresOneBulletTheFacingWayThatHitsOrExpires () {
		Run ("frames=2", "Fire1=1 frames=20");
		GameObject bullet = Assert.Single (Engine.objects, o => o.name == "bullet(Clone)");
		Assert.Equal (10, bullet.GetComponent<Rigidbody2D> ().velocity.x);
		// The expected x is a start of -3 plus 19 frames at 10 units per second, taking frames of
		// 1/30 s: -3 + 6.33 = 3.33, checked to two decimals.
		Assert.Equal (-3 + 10 * 19 / 30f, bullet.transform.position.x, 2);
		Run ("frames=42");
		Assert.Null (Find ("bullet(Clone)"));
		// After facing left, the next shot flies at -10.
		Run ("Horizontal=-1", "Fire1=1");
		Assert.Equal (-10, Find ("bullet(Clone)").GetComponent<Rigidbody2D> ().velocity.x);
		Run ("touch=bullet(Clone),Player2");
		Assert.Equal (4, Player (2).health);
		Assert.Null (Find ("bullet(Clone)"));
	}

	[Fact]
	public void BombExplodesAfterTwoSecondsAndTheExplosionLeavesNoLessThanZero () {
		Run ("frames=2", "Fire3=1 frames=20");
		GameObject bomb = Assert.Single (Engine.objects, o => o.name == "bomb(Clone)");
		Assert.True (bomb.transform.position.x > -4);
		// Sixty frames after the throw line began, the bomb remains; within three more it gives
		// way to an explosion.
		Run ("frames=40");
		Assert.NotNull (Find ("bomb(Clone)"));
		Run ("frames=3");
		Assert.Null (Find ("bomb(Clone)"));
		Assert.NotNull (Find ("explosion(Clone)"));
		// A dead player's Update leaves its health as the explosion left it.
		Player (2).dead = true;
		Player (2).health = 1;
		Run ("touch=explosion(Clone),Player2");
		Assert.Equal (0, Player (2).health);
		Assert.Null (Find ("explosion(Clone)"));
		// A second bomb's explosion is present after 65 more frames and gone within 5 after that.
		Run ("Fire3=1", "frames=65");
		Assert.NotNull (Find ("explosion(Clone)"));
		Run ("frames=5");
		Assert.Null (Find ("explosion(Clone)"));
	}

	[Fact]
	public void ZeroHealthOrAFallCostsALifeAndTheLastOneParksThePlayer () {
		Run ("frames=2");
		player p = Player (1);
		p.health = 0;
		Run ("move=Player1,1,3");
		// Zero health costs one life and refills health to 5. The respawn also overrides the move
		// to (1, 3), putting the player back at y 0 and x of plus or minus 4.
		Assert.Equal ((2, 5), (p.lives, p.health));
		Assert.Equal (0, Find ("Player1").transform.position.y);
		Assert.Equal (4, System.Math.Abs (Find ("Player1").transform.position.x));
		Assert.Equal ("hearts2", Shown ("Hearts1"));
		// Moving to y -11 counts as a fall and costs a life.
		Run ("move=Player1,0,-11");
		Assert.Equal (1, p.lives);
		Run ("move=Player1,0,-11", "Horizontal=-1");
		Assert.True (p.dead);
		// The last life lost parks the player at (-10, -10), and Horizontal=-1 then leaves
		// faceingLeft false.
		Assert.Equal ((-10f, -10f), (Find ("Player1").transform.position.x, Find ("Player1").transform.position.y));
		Assert.False (p.faceingLeft);
		Assert.False (Find ("Hearts1").GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void FlagScoresEachWholeSecondAndDropsOnFireOrALostLife () {
		Run ("frames=2", "touch=flag,Player1 Fire2=1");
		Transform flag = Find ("flag").transform;
		Assert.Equal (Find ("Player1").transform, flag.parent);
		// Player2 pressing Fire2_P2 on the carried flag does not take it.
		Run ("touch=flag,Player2 Fire2_P2=1");
		Assert.Equal (Find ("Player1").transform, flag.parent);
		// Sixty-one frames after pickup score 2 points, and Team1's label shows them.
		Run ("frames=61");
		Assert.Equal (2, pointHolder.p1Flag);
		Assert.Equal ("2", Find ("Team1").GetComponent<TextMesh> ().text);
		// Fire1 drops the flag back onto the pole at x 0.
		Run ("Fire1=1");
		Assert.Equal (Find ("Pole").transform, flag.parent);
		Assert.Equal (0, flag.position.x);
		Run ("touch=flag,Player2 Fire2_P2=1");
		Assert.True (Player (2).hasFlag);
		// Player1 cannot take it back from Player2 either.
		Run ("touch=flag,Player1 Fire2=1");
		Assert.Equal (Find ("Player2").transform, flag.parent);
		// A fall costs Player2 a life and drops the flag.
		Run ("move=Player2,0,-11");
		Assert.Equal (Find ("Pole").transform, flag.parent);
	}

	[Fact]
	public void CannonIsTakenAimedWithin0To180FiredAndLeft () {
		Run ("frames=2", "touch=CannonArea,Player1 Fire2=1");
		Transform cannon = Find ("Cannon").transform;
		Assert.Same (Find ("Player1"), CannonAim.activeController);
		// At 0 degrees, Horizontal=1 leaves the barrel at 0, the low end of its range.
		Run ("Horizontal=1 frames=3");
		Assert.True (Body (1).isKinematic);
		Assert.Equal (0, cannon.eulerAngles.z);
		Run ("Fire1=1 frames=20");
		GameObject ball = Assert.Single (Engine.objects, o => o.name == "cannonball(Clone)");
		// At 0 degrees the ball flies at 10 along x and 0 along y.
		Assert.Equal ((10f, 0f), (ball.GetComponent<Rigidbody2D> ().velocity.x, ball.GetComponent<Rigidbody2D> ().velocity.y));
		// Sixty frames of Horizontal=-1 turn the barrel to the 180 limit.
		Run ("Horizontal=-1 frames=60");
		Assert.Equal (180, cannon.eulerAngles.z);
		Run ("Fire1=1", "");
		Assert.Equal (-10, Engine.objects.Last (o => o.name == "cannonball(Clone)").GetComponent<Rigidbody2D> ().velocity.x, 4);
		// Angles are set directly past the range: after one frame, 270 comes back as 180 and 280
		// as 0.
		cannon.eulerAngles = new Vector3 (0, 0, 270);
		Run ("");
		Assert.Equal (180, cannon.eulerAngles.z);
		cannon.eulerAngles = new Vector3 (0, 0, 280);
		Run ("");
		Assert.Equal (0, cannon.eulerAngles.z);
		// Player1, at the controls, loses no life to a ball. Player2 loses one and that ball is
		// removed, leaving one of the two fired.
		Run ("touch=cannonball(Clone),Player1");
		Assert.Equal (3, Player (1).lives);
		Run ("touch=cannonball(Clone),Player2");
		Assert.Equal (2, Player (2).lives);
		Assert.Equal (1, Engine.objects.Count (o => o.name == "cannonball(Clone)"));
		// Fire2 leaves the cannon and gives Player1 back physics and walking.
		Run ("Fire2=1", "Horizontal=1 frames=3");
		Assert.Null (CannonAim.activeController);
		Assert.False (Body (1).isKinematic);
		Assert.True (Body (1).velocity.x > 0);
	}

	[Fact]
	public void LastLifeOrThirtyPointsShowTheWinnerAndSpaceRestarts () {
		Run ("frames=2", "touch=flag,Player2 Fire2_P2=1");
		// Seven points plus Player1's one last life set up player 2's win when Player1 falls.
		pointHolder.p2Flag = 7;
		Player (1).lives = 1;
		Run ("move=Player1,0,-11");
		Assert.Equal ("p2wins", Shown ("GameOver"));
		Run ("space");
		Assert.Equal ((4, 3), (Player (1).lives, Player (2).lives));
		Assert.Equal ((5, false), (Player (1).health, Player (1).dead));
		Assert.Equal (0, pointHolder.p2Flag);
		Assert.Equal (Find ("Pole").transform, Find ("flag").transform.parent);
		Assert.Null (Shown ("GameOver"));
		// Thirty-one points for player 1 show p1wins on the next frame, with no fall needed.
		pointHolder.p1Flag = 31;
		Run ("");
		Assert.Equal ("p1wins", Shown ("GameOver"));
	}

	[Fact]
	public void ProbeReportsGroundAndIsGoneAfterOneFrame () {
		// The tentacle's own lunges clear the report, so it stays out of this frame.
		Engine.Prefab (Find ("Tentacle"));
		// A static field keeps its value across Build, so it is reset here before the check.
		Tenticle.targeted = false;
		Run ("touch=Probe,Deck");
		Assert.True (Tenticle.targeted);
		Assert.Null (Find ("Probe"));
	}

	[Fact]
	public void TentacleFollowsTheMouseLungesUnderTheCeilingAndHits () {
		Transform tentacle = Find ("Tentacle").transform;
		// ScreenToWorldPoint maps mouse x 600 to (600 - 400) * 10 / 600 = 3.33 world units, since
		// the camera sits at the origin.
		float mouseX = 200 * 10 / 600f, top = -10;
		bool lunged = false, back = false;
		Vector3 before = tentacle.position;
		// The loop runs until the tentacle has lunged and come back to y -10 under the mouse,
		// giving up after 3000 frames.
		for (int frame = 0; frame < 3000 && !back; frame++) {
			Run ("mouse=600,300");
			Vector3 p = tentacle.position;
			if (p.y > -10) {
				if (!lunged) {
					// The first lunging frame moves it 2 units sideways.
					Assert.Equal (2, System.Math.Abs (p.x - before.x), 3);
				}
				lunged = true;
				top = System.Math.Max (top, p.y);
			}
			back = lunged && p.y == -10 && System.Math.Abs (p.x - mouseX) < 0.001;
			before = p;
		}
		Assert.True (back);
		// The highest point reached stays between -2 and -1.
		Assert.InRange (top, -2f, -1f);
		Run ("touch=Tip,Player2 frames=3");
		Assert.Equal (4, Player (2).health);
		// This copy is made straight from the prefab, outside any frame, so the tip can hit it.
		UnityEngine.Object.Instantiate (Find ("Cannon").GetComponent<CannonAim> ().cannonball, new Vector3 (), Quaternion.identity);
		Run ("touch=Tip,cannonball(Clone)");
		Assert.Null (Find ("cannonball(Clone)"));
	}

	[Fact]
	public void SceneryMovesAsItsScriptsSay () {
		float low = 0, high = -10;
		for (int frame = 0; frame < 92; frame++) {
			Run ("");
			for (int n = 1; n <= 8; n++) {
				// Odd waves start at -3.75 and even ones at -4; each stays within about half a
				// unit above its start.
				float start = n % 2 == 1 ? -3.75f : -4;
				Assert.InRange (Find ("wave" + n).transform.position.y, start - 0.02f, start + 0.52f);
			}
			low = System.Math.Min (low, Find ("wave1").transform.position.y);
			high = System.Math.Max (high, Find ("wave1").transform.position.y);
		}
		Assert.True (high - low > 0.45f);
		// The sky turns 4 degrees per second, the boat rocks by 5 sin(t/2), and the bird flies 2
		// units per second from x -7.
		Assert.Equal (4 * Time.time, Find ("Sky").transform.eulerAngles.z, 3);
		float theta = Mathf.Sin (Time.time / 2) * 5;
		Assert.Equal (theta, Find ("Boat").transform.eulerAngles.z, 3);
		Assert.Equal (-7 + 2 * Time.time, Find ("Bird").transform.position.x, 3);
		// By 300 more frames the bird has reached the nest at exactly x 7, since MoveTowards
		// returns the target once it is within one step.
		Run ("frames=300");
		Assert.Equal (7, Find ("Bird").transform.position.x);
	}
}
