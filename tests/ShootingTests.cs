/*
 * Plays the level scenes to check spawning, shooting, reloading, zoom, gun swaps, the crosshair
 * and the win and fail rules. Play seeds the sensitivity, the chosen gun and Constants.Level
 * before opening the level's scene, because the scene reads them on start. Spawned boards are
 * found by clone name. Shoot aims with a Program.Run command and fires one round.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : Scene
{
	static PlayerController Player { get { return Get<PlayerController>("Player"); } }

	static void Play(int level, string gun = "Pistol")
	{
		PlayerPrefs.SetFloat("Senstivity", 1);
		PlayerPrefs.SetString("gun", gun);
		Constants.Level = level;
		Open("Scene" + level);
	}

	/// <summary>
	/// Board clones match Board, one digit, then (Clone), so Board3(Clone) counts and MovingBoard
	/// does not.
	/// </summary>
	static GameObject[] Boards() { return Host.Objects().Where(g => System.Text.RegularExpressions.Regex.IsMatch(g.name, @"^Board\d\(Clone\)$")).ToArray(); }
	static int Count(string name) { return Host.Objects().Count(g => g.name.StartsWith(name)); }

	// Fires one round as the fire button does, then waits out the button's pause.
	static void Shoot(string target)
	{
		if (target != null) Program.Run("aim " + target);
		Program.Run("PlayerController.Fire");
		Host.Run(0.3f);
	}

	[Fact]
	public void LevelSetUpSpawnsABoardEveryThreeSecondsOnFreshSpawnPoints()
	{
		// Level 4 wants six boards. The first appears between 2.9 and 3.1 s, then one more every
		// three seconds, so six exist by 18.1 s (spawned at 3, 6 … 18 s) and no more come. Each
		// stands on its own Position-tagged spot.
		Play(4);
		Assert.NotNull(Find("Level4Positions"));
		Assert.Null(Find("Level3Positions"));
		Assert.Equal(6, Constants.enemyPerLevel);
		Assert.Equal(6, Constants.headShots);
		Assert.Equal(0, Constants.numberOfExtraEnemies);
		Assert.True(Constants.Timing > 299);
		Host.Run(2.9f);
		Assert.Empty(Boards());
		Host.Run(0.2f);
		Assert.Single(Boards());
		Host.Run(15);
		Assert.Equal(6, Boards().Length);
		Host.Run(6);
		Assert.Equal(6, Boards().Length);
		Assert.Equal(6, Boards().Select(b => b.transform.position.ToString()).Distinct().Count());
		Vector3[] spots = GameObject.FindGameObjectsWithTag("Position").Select(p => p.transform.position).ToArray();
		Assert.All(Boards(), b => Assert.Contains(spots, s => Vector3.Distance(s, b.transform.position) < 0.01f));
	}

	[Fact]
	public void BodyShotsKillBothBoardsAndCompleteTheLevel()
	{
		Play(1);
		Assert.NotNull(Find("Pistol"));
		Host.Run(3.1f);
		Shoot("Body");
		GameObject first = Boards().Single();
		Assert.Equal("Kill", first.tag);
		Assert.True(first.GetComponent<BoardScript>().boardKill);
		// Board1 plays BoardAnimation and the other boards append their digit; for example,
		// Board2(Clone) plays BoardAnimation2. A kill plays that clip backwards at speed -1.
		string clip = first.name == "Board1(Clone)" ? "BoardAnimation" : "BoardAnimation" + first.name[5];
		Assert.True(first.GetComponent<Animation>().IsPlaying(clip));
		Assert.Equal(-1f, first.GetComponent<Animation>()[clip].speed);
		Assert.Equal(1, Constants.enemyCounter);
		Assert.False(Constants.gamecomplete);

		// Level 1 needs two kills: the second board's death sets gamecomplete and removes the UI
		// object.
		Host.Run(3);
		Shoot("Body");
		Assert.Equal(2, Constants.enemyCounter);
		Assert.True(Constants.gamecomplete);
		Assert.Null(Find("UI"));
	}

	[Fact]
	public void TheLevelsStartPointPlacesThePlayer()
	{
		Play(8);
		Assert.Equal(Find("PlayerPositions1").transform.position.ToString(), Find("Player").transform.position.ToString());
		Play(2);
		Assert.Equal(new Vector3(0, 1.6f, 0).ToString(), Find("Player").transform.position.ToString());
	}

	[Fact]
	public void AHeadShotKillsWhereABodyShotOnlyWounds()
	{
		Play(3);
		Host.Run(3.1f);
		GameObject board = Boards().Single();
		// On level 3 a board starts with health 2. A body shot takes one point, and a head shot
		// then kills it and counts as a head shot.
		Assert.Equal("2", board.GetComponent<BoardScript>().health.text);
		Shoot("Body");
		Assert.Equal(1, board.GetComponent<BoardScript>().boardLife);
		Assert.Equal("1", board.GetComponent<BoardScript>().health.text);
		Assert.NotEqual("Kill", board.tag);
		Shoot("Head");
		Assert.Equal("Kill", board.tag);
		Assert.Equal(1, Constants.headShotsCounter);
		Assert.Equal(1, Constants.enemyCounter);
		Assert.True(Find("HeadShot").GetComponent<Animation>().IsPlaying(""));
	}

	[Fact]
	public void TheHeadShotQuotaDecidesWinOrFail()
	{
		Play(1);
		// Lowering the head-shot quota to 1 turns two body kills into a fail and one body plus one
		// head kill into a win.
		Constants.headShots = 1;
		Host.Run(6.1f);
		Shoot("Body");
		Shoot("Body");
		Assert.True(Constants.gameover);
		Assert.False(Constants.gamecomplete);

		Play(1);
		Constants.headShots = 1;
		Host.Run(6.1f);
		Shoot("Body");
		Shoot("Head");
		Assert.True(Constants.gamecomplete);
		Assert.False(Constants.gameover);
	}

	[Fact]
	public void HoldingFireShootsAtTheFireRateAndMissesMarkTheGround()
	{
		// Held fire shoots about three to four times a second, leaving a spark and a ground hit
		// per round. After release, the total stays between 3 and 4.
		Play(1, "AK47");
		Program.Run("aim Ground");
		int sparks = Count("Spark(Clone)");
		Player.firePressed();
		Host.Run(1);
		Assert.InRange(Count("Spark(Clone)") - sparks, 3, 4);
		Assert.InRange(Count("GroundHit(Clone)"), 3, 4);
		Player.firePressedUp();
		Host.Run(1);
		Assert.InRange(Count("Spark(Clone)"), 3, 4);
	}

	[Fact]
	public void AnEmptyMagazineRefusesToFireUntilReloaded()
	{
		Play(1);
		Program.Run("aim Ground");
		// Nine single shots empty the pistol, which shows the reload prompt and disables the fire
		// button. Further shots, single or held, play no sound.
		for (int round = 0; round < 9; round++) Shoot(null);
		Assert.NotNull(Find("ReloadingText"));
		Assert.NotNull(Find("ReloadButton"));
		Assert.False(Get<Button>("FireButton").enabled);
		int shots = Host.OneShots;
		Shoot(null);
		Player.firePressed();
		Host.Run(1);
		Assert.Equal(shots, Host.OneShots);

		float y = Find("Pistol").transform.position.y;
		// Reloading lowers the gun and disables aiming rotation. Fire returns between 2.5 and 3.5
		// s. Rotation and the gun's height return about a second later, and then one shot sounds
		// again.
		Player.ReloadGun();
		Host.Frame(Step);
		Assert.Null(Find("ReloadingText"));
		Assert.False(Get<SmoothRotationScript>("Player").enabled);
		Host.Run(2.5f);
		Assert.True(Find("Pistol").transform.position.y < y - 0.4f);
		Assert.False(Get<Button>("FireButton").enabled);
		Host.Run(1);
		Assert.True(Get<Button>("FireButton").enabled);
		Assert.False(Get<SmoothRotationScript>("Player").enabled);
		Host.Run(1);
		Assert.True(Get<SmoothRotationScript>("Player").enabled);
		Assert.Equal(y, Find("Pistol").transform.position.y, 1);
		shots = Host.OneShots;
		Shoot(null);
		Assert.Equal(shots + 1, Host.OneShots);
	}

	[Fact]
	public void ZoomNarrowsTheViewAndTheSideArmShortensTheRange()
	{
		Play(1, "AK47");
		// Zoom eases the field of view from 60 to 10 and drops sensitivity to 0.4. Unzooming
		// restores both.
		Player.ZoomPressed();
		Host.Run(1);
		Assert.Equal(10, Get<Camera>("PlayerCamera").fieldOfView, 0);
		Assert.Equal(0.4f, Constants.senstivity);
		Player.ZoomUnPressed();
		Host.Run(1);
		Assert.Equal(60, Get<Camera>("PlayerCamera").fieldOfView, 0);
		Assert.Equal(1f, Constants.senstivity);

		// A wall 70 units ahead gets no hit mark from the pistol but gets one from the AK47.
		// GunChange toggles between the chosen gun and the pistol, and the zoom button exists with
		// the AK47.
		GameObject wall = Make("Wall");
		wall.transform.position = new Vector3(0, 1.6f, 70);
		wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
		Player.GunChange();
		Assert.NotNull(Find("Pistol"));
		Shoot("Wall");
		Assert.Equal(0, Count("GroundHit(Clone)"));
		Player.GunChange();
		Assert.Null(Find("Pistol"));
		Assert.NotNull(Find("AK47"));
		Assert.NotNull(Find("ZoomButton"));
		Shoot("Wall");
		Assert.Equal(1, Count("GroundHit(Clone)"));

		// Starting with the pistol, two swaps return to it, and a ground shot still leaves one
		// mark.
		Play(1);
		Player.GunChange();
		Player.GunChange();
		Assert.NotNull(Find("Pistol"));
		Shoot("Ground");
		Assert.Equal(1, Count("GroundHit(Clone)"));
	}

	[Fact]
	public void TheCrosshairTurnsRedOverAnEnemy()
	{
		Play(1);
		GameObject enemy = Make("Enemy");
		enemy.tag = "enemy";
		// Aiming at an enemy-tagged collider turns the crosshair to (231, 4, 4), and aiming at the
		// ground turns it white again.
		enemy.transform.position = new Vector3(5, 1.6f, 20);
		enemy.AddComponent<BoxCollider>();
		Program.Run("aim Enemy");
		Host.Frame(Step);
		Assert.Equal(((Color)new Color32(231, 4, 4, 255)).ToString(), Get<Image>("Crosshair").color.ToString());
		Program.Run("aim Ground");
		Host.Frame(Step);
		Assert.Equal(Color.white.ToString(), Get<Image>("Crosshair").color.ToString());
	}

	[Fact]
	public void BoardStrengthFollowsTheLevel()
	{
		// Board power rises with the level: it is 1 on level 1, and on level 12 both body and head
		// power are 6, which the board shows as its health.
		Play(1);
		Host.Run(3.1f);
		Assert.Equal(1, Constants.BoardPower);
		Play(12);
		Host.Run(3.1f);
		Assert.Equal(6, Constants.BoardPower);
		Assert.Equal(6, Constants.BoardheadShotPower);
		Assert.Equal("6", Boards().Single().GetComponent<BoardScript>().health.text);
	}

	[Fact]
	public void StandingBoardsDropAndTheLevelFailsOnceWhenDropsAndKillsReachTheTarget()
	{
		Play(1);
		Host.Run(3.1f);
		Shoot("Body");
		Host.Run(3);
		// While settingPressed is true, the standing board does not drop for 30 s. Once it is
		// cleared, the board drops within 22 s, which together with the one kill reaches the
		// target of two and fails the level. The fail panel appears 5.2 s later and the banner is
		// shown exactly once.
		Constants.settingPressed = true;
		Host.Run(30);
		Assert.Single(GameObject.FindGameObjectsWithTag("Kill"));
		Constants.settingPressed = false;
		Host.Run(22);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Kill").Length);
		Assert.True(Constants.gameover);
		Assert.Null(Find("LevelFailBg"));
		Host.Run(5.2f);
		Assert.NotNull(Find("LevelFailBg"));
		Assert.Equal(1, MoPubAds.Calls.Count(c => c == "showBanner banner"));
	}

	[Fact]
	public void AMovingBoardIsShotTheSameWayAndItsMoverStops()
	{
		Play(3);
		// The moving board is built by hand with its collider on a MovingBoard-tagged child. Hits
		// land on that child, but the life, the kill tag, the mover and the animation belong to
		// the parent, and a kill disables the mover.
		GameObject board = Make("MovingBoard");
		board.transform.position = new Vector3(0, 0, 15);
		board.AddComponent<Animation>();
		MovingBoardScript script = board.AddComponent<MovingBoardScript>();
		hoMove mover = board.AddComponent<hoMove>();
		GameObject body = Make("MovingBody", board);
		body.tag = "MovingBoard";
		body.transform.localPosition = new Vector3(0, 1, 0);
		body.AddComponent<BoxCollider>();
		Host.Run(3.1f);
		Shoot("MovingBody");
		Assert.Equal(1, script.boardLife);
		Assert.True(mover.enabled);
		Shoot("MovingBody");
		Assert.True(script.boardKill);
		Assert.Equal("Kill", board.tag);
		Assert.False(mover.enabled);
		Assert.True(board.GetComponent<Animation>().IsPlaying("MovingBoardAnimation"));
	}
}
