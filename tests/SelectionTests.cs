/*
 * Drives the mode-and-task picker, the level list, the objective screen and a tap-to-pick level
 * list built in code. The tests check which entries are locked, marked or hovered, what enemy
 * count, timing, score and objective each pick sets in Constants and PlayerPrefs, and which scene
 * each back, next or Escape input loads. Saved unlock counts are seeded before a scene is opened,
 * because the pickers apply them when the scene starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : Scene
{
	static ModeAndLevelSelection Tasks { get { return Get<ModeAndLevelSelection>("ModeAndLevelSelection"); } }
	/// <summary>
	/// Task numbers are 1-based in these helpers, so Marked(3) reads tasksArray[2]. Child 0 of each
	/// entry is its selection mark and child 2 is its lock overlay.
	/// </summary>
	static bool Marked(int task) { return Tasks.tasksArray[task - 1].transform.GetChild(0).gameObject.activeSelf; }
	static bool Locked(int task) { return Tasks.tasksArray[task - 1].transform.GetChild(2).gameObject.activeSelf; }

	[Fact]
	public void TaskSelectionShowsTheUnlockedTasksAndTheChosenOnesTargets()
	{
		// With three tasks unlocked, task 3 is current: it is marked and unlocked, and its kill
		// target and mode image are shown. Task 4 stays locked.
		PlayerPrefs.SetInt(Constants.totalCurrency, 640);
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		PlayerPrefs.SetInt("modesUnlockedNumber", 1);
		Open("ModeAndLevelSelection");

		Assert.Equal("640", Get<Text>("CurrencyText").text);
		Assert.NotNull(Find("Mode1"));
		Assert.Null(Find("Mode2"));
		Assert.False(Tasks.modesArray[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.True(Tasks.modesArray[1].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Locked(3));
		Assert.True(Locked(4));
		Assert.True(Marked(3));
		Assert.Equal("Task : 3", Get<Text>("TaskNumber").text);
		Assert.Equal("4", Get<Text>("TotalKills").text);
		Assert.NotNull(Find("ModeImage4"));

		// Picking task 4 moves the single mark, so exactly one of the four entries reads true. It
		// also shows task 4's targets and swaps the mode image to ModeImage1.
		Tasks.TaskSelected(4);
		Host.Frame(Step);
		Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(1, 4).Select(Marked));
		Assert.Equal("6", Get<Text>("TotalKills").text);
		Assert.Equal("6", Get<Text>("HeadShots").text);
		Assert.Equal("Task : 4", Get<Text>("TaskNumber").text);
		Assert.NotNull(Find("ModeImage1"));
		Assert.Null(Find("ModeImage4"));

		// The arrows switch which mode panel exists in the scene. Mode 2 can be shown even though
		// only one mode is unlocked, and its child 1 was seen active above.
		Tasks.RightPressed();
		Assert.NotNull(Find("Mode2"));
		Assert.Null(Find("Mode1"));
		Tasks.LeftPressed();
		Assert.NotNull(Find("Mode1"));
		Assert.Equal("1", Get<Text>("ModeNumber").text);

		// The unlock popup is created and removed directly by these calls, with no frame needed in
		// between.
		Tasks.UnlockButtonPressed();
		Assert.NotNull(Find("UnlockPopup"));
		Tasks.OK();
		Assert.Null(Find("UnlockPopup"));
		Tasks.BackPressed();
		Host.Frame(Step);
		Assert.Equal("GunSelection", Host.SceneName);
	}

	[Fact]
	public void TheCurrentTaskFollowsTheSavedUnlockedCount()
	{
		// Constants.Level follows the saved count when the scene opens. Reopening after lowering
		// the count to 1 moves the mark back to task 1 and locks task 2.
		PlayerPrefs.SetInt("LevelsUnlocked", 12);
		PlayerPrefs.SetInt("modesUnlockedNumber", 2);
		Open("ModeAndLevelSelection");
		Assert.Equal(12, Constants.Level);
		Assert.True(Marked(12));
		Assert.False(Locked(12));
		Assert.Null(Find("Mode1"));
		Assert.Equal("2", Get<Text>("ModeNumber").text);

		Tasks.LeftPressed();
		Assert.NotNull(Find("Mode1"));
		Assert.Equal("1", Get<Text>("ModeNumber").text);

		PlayerPrefs.SetInt("LevelsUnlocked", 1);
		Open("ModeAndLevelSelection");
		Assert.Equal(1, Constants.Level);
		Assert.True(Marked(1));
		Assert.True(Locked(2));
	}

	static Levels List { get { return Get<Levels>("Levels"); } }

	[Fact]
	public void LevelListOpensTheUnlockedLevelsAndSetsThePickedOne()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		Open("LevelSelection");
		// In the level list, child 0 of each level button is its lock: level 3 is unlocked and has
		// a collider, while level 4 is locked.
		Assert.False(List.Level3.transform.GetChild(0).gameObject.activeSelf);
		Assert.NotNull(List.Level3.GetComponent<BoxCollider>());
		Assert.True(List.Level4.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(List.hover3.activeSelf);
		Assert.Equal(3, Constants.Level);

		// Picking level 2 sets Level, the enemy count, the timing, the saved score and the
		// objective. Active hovers are mapped to 1-based indices, so {2} means only level 2's
		// hover is lit.
		List.SelectedScene(List.Level2.GetComponent<Button>());
		Assert.Equal(2, Constants.Level);
		Assert.Equal(3, Constants.enemyPerLevel);
		Assert.Equal(300f, Constants.Timing);
		Assert.Equal(4, PlayerPrefs.GetInt("score"));
		Assert.StartsWith("Robbers stole the money", Constants.objectiveText);
		Assert.Equal(new[] { 2 }, List.hoverArray.Select((h, i) => h.activeSelf ? i + 1 : 0).Where(n => n > 0));

		List.SelectPressed();
		Host.Frame(Step);
		Assert.Equal("ObjectiveScene", Host.SceneName);
		Open("LevelSelection");
		List.BackPressed();
		Host.Frame(Step);
		Assert.Equal("GunSelection", Host.SceneName);
		Open("LevelSelection");
		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.Equal("GunSelection", Host.SceneName);
	}

	[Fact]
	public void ALockedLevelIsRefused()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Open("LevelSelection");
		// A locked pick writes none of the level settings. Level, Timing and the hover all stay on
		// level 2, the last unlocked level.
		List.SelectedScene(List.Level5.GetComponent<Button>());
		Assert.Equal(2, Constants.Level);
		Assert.Equal(100f, Constants.Timing);
		Assert.True(List.hover2.activeSelf);
		Assert.False(List.hover5.activeSelf);
	}

	[Fact]
	public void ObjectiveIsTypedOutBeforePlayLoadsTheLevel()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Open("LevelSelection");
		List.SelectedScene(List.Level2.GetComponent<Button>());
		// Two frames let the objective scene load and start.
		List.SelectPressed();
		Host.Frame(Step);
		Host.Frame(Step);
		string objective = "Kill all Enemies in time to Complete Level!";
		Assert.Equal(objective, Constants.objectiveText);
		// After 1.3 s only 9 or 10 characters of the objective show, so the text is typed out
		// rather than set at once. The loop checks that the full text never appears before the
		// Play button does.
		Host.Run(1.3f);
		Assert.InRange(Get<Text>("ObjectiveText").text.Length, 9, 10);
		Assert.StartsWith(Get<Text>("ObjectiveText").text, objective);
		while (Find("Play") == null)
		{
			Assert.NotEqual(objective, Get<Text>("ObjectiveText").text);
			Host.Frame(Step);
		}
		Assert.Equal(objective, Get<Text>("ObjectiveText").text);

		Get<ShowObjectives>("ShowObjectives").Play();
		Host.Frame(Step);
		// Play loads by build index: level 2 goes to index 5, which is Scene2.
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("Scene2", Host.SceneName);

		Open("ObjectiveScene");
		Get<ShowObjectives>("ShowObjectives").Back();
		Host.Frame(Step);
		Assert.Equal("LevelSelection", Host.SceneName);
		// Clearing objectiveText does not blank the screen: after one second it still shows a
		// prefix of the same objective, and there is still no Play button.
		Constants.objectiveText = "";
		Open("ObjectiveScene");
		Host.Run(1);
		Assert.Null(Find("Play"));
		Assert.StartsWith(Get<Text>("ObjectiveText").text, objective);
		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.Equal("LevelSelection", Host.SceneName);
	}

	// The tap-to-pick list has no scene of its own: a HUD camera looks down +z at the buttons.
	static PlayerActive1 BuildTapList()
	{
		GameObject list = Make("PlayerActive1");
		list.AddComponent<AudioSource>();
		PlayerActive1 picker = list.AddComponent<PlayerActive1>();
		picker.HUDCamera = Make("HUDCamera").AddComponent<Camera>();
		picker.Level = Make("Level");
		// Eleven level buttons sit at z = 10 in four columns at x = -3, -1, 1, 3. For example,
		// button 5 gets (4 % 4) * 2 - 3 = -3. Each button is tagged with its number, gets a Lock
		// child, and is stored in the picker's Level1..Level11 field by reflection.
		for (int n = 1; n <= 11; n++)
		{
			GameObject button = Make("Level" + n, picker.Level);
			button.tag = n.ToString();
			button.transform.position = new Vector3((n - 1) % 4 * 2 - 3, 0, 10);
			Make("Lock", button);
			typeof(PlayerActive1).GetField("Level" + n).SetValue(picker, button);
		}
		// The arrow buttons are tagged with the name the picker reacts to and get colliders. The
		// trailing frame lets the picker start up before anything is tapped.
		string[] arrows = { "down", "up", "Back", "Next" };
		for (int i = 0; i < arrows.Length; i++)
		{
			GameObject button = Make("Tap" + arrows[i]);
			button.tag = arrows[i];
			button.transform.position = new Vector3(i * 2 - 3, -3, 10);
			button.AddComponent<BoxCollider>();
		}
		Host.Frame(Step);
		return picker;
	}

	static void Click(GameObject target)
	{
		// A click is a press at the target's projected screen point for one frame, followed by a
		// release at the same point for another frame.
		Host.Mouse(ScreenPoint(target.transform.position), true);
		Host.Frame(Step);
		Host.Mouse(Input.mousePosition, false);
		Host.Frame(Step);
	}

	[Fact]
	public void TappingALevelSetsItAndTheArrowsPageThroughTheList()
	{
		PlayerActive1 picker = BuildTapList();
		// With no saved unlock count, level 1 is current, and level 11 shows its lock while level
		// 10 does not.
		Assert.Equal(1, Constants.Level);
		Assert.False(picker.Level10.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(picker.Level11.transform.GetChild(0).gameObject.activeSelf);

		Click(picker.Level3);
		Assert.Equal(3, Constants.Level);
		Assert.Equal(5, Constants.enemyPerLevel);
		Assert.Equal(300f, Constants.Timing);
		Assert.Equal(5, PlayerPrefs.GetInt("score"));
		Assert.Contains("Kill 8 Criminals", Constants.objectiveText);

		// The down arrow pages four levels at a time. The first tap shows levels 5 to 8 and hides
		// 1 and 9, and the second shows 9 to 11. Up reverses each step.
		Click(Find("Tapdown"));
		Assert.False(picker.Level1.activeSelf);
		Assert.True(picker.Level5.activeSelf && picker.Level8.activeSelf);
		Assert.False(picker.Level9.activeSelf);
		Click(picker.Level6);
		Assert.Equal(6, Constants.Level);
		Click(Find("Tapdown"));
		Assert.True(picker.Level9.activeSelf && picker.Level11.activeSelf);
		Assert.False(picker.Level5.activeSelf);
		Click(Find("Tapup"));
		Assert.True(picker.Level5.activeSelf);
		Click(Find("Tapup"));
		Assert.True(picker.Level1.activeSelf);
		Assert.False(picker.Level5.activeSelf);

		// Next loads the objective screen and Back loads the main menu. The list is rebuilt before
		// each check because it belongs to no scene.
		Click(Find("TapNext"));
		Assert.Equal("ObjectiveScene", Host.SceneName);
		BuildTapList();
		Click(Find("TapBack"));
		Assert.Equal("MainMenu", Host.SceneName);
		BuildTapList();
		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.Equal("MainMenu", Host.SceneName);
	}
}
