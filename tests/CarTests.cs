/*
 * Drives the level and car selection scenes through the host and checks what they leave behind:
 * object positions and scales, text meshes, saved preferences, the game dictionary and the loaded
 * scene name. Saved data starts empty, so a score exists only where a test sets one. Host.Run
 * advances time so that slides and delayed scene loads can finish before the asserts.
 */
using UnityEngine;
using Xunit;

public class CarTests : HostTest {
	/// <summary>
	/// Reads the TextMesh text of the named object; a path such as playercar02/handlingvalue picks
	/// that child of the car.
	/// </summary>
	static string Text(string path) => Find(path).GetComponent<TextMesh>().text;

	[Fact]
	public void Tapping_a_level_keeps_it_and_opens_car_selection() {
		Host.Open("levelselection");
		Host.Do("tap level4");
		Assert.Equal("level4", levelselection.selectedLevel);
		Assert.Equal("carselection", Application.loadedLevelName);
	}

	[Fact]
	public void Car_selection_resumes_on_the_chosen_car_with_its_saved_unlock() {
		PlayerPrefs.SetInt("TotalScore", 700);
		PlayerPrefs.SetString("selectedCar", "playercar02");
		PlayerPrefs.SetString("playercar02locked", "no");
		Host.Open("carselection");
		Assert.Contains("ads: full-screen ad carselection", Printed);
		Assert.Equal("700", Text("totalpoints"));
		Assert.Equal(new Vector3(2.5f, 1, 1.562125f), Scale("mainbg"));
		// The saved car sits at x 0, both cars before it at -25 and the one after it at 25.
		Assert.Equal(new[] { -25f, -25f, 0f, 25f }, new[] { Position("playercar00").x, Position("playercar01").x, Position("playercar02").x, Position("playercar03").x });
		Assert.Equal(new[] { "60", "100", "2000" }, new[] { Text("playercar02/handlingvalue"), Text("playercar02/speedvalue"), Text("playercar02/unlockvalue") });
		Assert.Equal("no", CommonFunctions.getGameDictionaryData("playercar02locked"));
	}

	[Fact]
	public void Next_and_prev_slide_the_cars_and_show_the_lock_on_a_locked_one() {
		Host.Open("carselection");
		Host.Do("tap buttonnext");
		Host.Run(0.5f);
		// Half a second is enough for one slide to end: playercar01 is at x 0 with scale 1 and
		// playercar00 at -25.
		Assert.Equal((-25f, 0f, 1f), (Position("playercar00").x, Position("playercar01").x, Scale("playercar01").x));
		Assert.Equal(new[] { "55", "90", "1000" }, new[] { Text("playercar01/handlingvalue"), Text("playercar01/speedvalue"), Text("playercar01/unlockvalue") });
		// On a locked car the lock is at y 0 and the unlock button at -2.8; back on the unlocked
		// first car the lock is at y 8.
		Assert.Equal((0f, -2.8f), (Position("lock").y, Position("unlock").y));
		Host.Do("tap buttonprev");
		Host.Run(0.5f);
		Assert.Equal((0f, 25f), (Position("playercar00").x, Position("playercar01").x));
		Assert.Equal(8f, Position("lock").y);
	}

	[Fact]
	public void No_car_moves_past_either_end_or_while_a_slide_runs() {
		Host.Open("carselection");
		Host.Do("tap buttonprev");
		Assert.Equal(0f, Position("playercar00").x);
		ObserverCollider next = Find("buttonnext").GetComponent<ObserverCollider>();
		// The second release comes while the first slide still runs, so after two seconds only one
		// step has happened and playercar01, not playercar02, stands at 0.
		next.Release();
		next.Release();
		Host.Run(2);
		Assert.Equal((0f, 25f), (Position("playercar01").x, Position("playercar02").x));
		// Next on playercar09 leaves it at x 0, as on the last car.
		PlayerPrefs.SetString("selectedCar", "playercar09");
		Host.Open("carselection");
		Host.Do("tap buttonnext");
		Assert.Equal(0f, Position("playercar09").x);
	}

	[Fact]
	public void Too_few_points_shows_the_message_until_ok() {
		Host.Open("carselection");
		Host.Do("tap buttonnext");
		// With no saved score there are 0 points, fewer than the 1000 this car needs, so the
		// message comes to y 0 and the car can't be found until ok moves the message back to 11.
		Host.Do("tap unlock");
		Assert.Equal(0f, Position("purchasemessage").y);
		Assert.Null(Find("playercar01"));
		Host.Do("tap messageok");
		Assert.Equal(11f, Position("purchasemessage").y);
		Assert.NotNull(Find("playercar01"));
		Assert.Equal("yes", CommonFunctions.getGameDictionaryData("playercar01locked"));
	}

	[Fact]
	public void Unlocking_with_enough_points_takes_them_and_keeps_the_car_unlocked() {
		PlayerPrefs.SetInt("TotalScore", 1500);
		Host.Open("carselection");
		Host.Do("tap buttonnext");
		Host.Do("tap unlock");
		Assert.Equal(0f, Position("purchasewindow").y);
		// The window shows 1500 - 1000 = 500; ok then writes that 500 to the label and to
		// TotalScore and saves "no" to the lock key.
		Assert.Equal(new[] { "Total Points: 1500", "Unlock Points: 1000", "Points after unlock: 500" }, new[] { Text("TotalPoints"), Text("purchasewindow/unlockvalue"), Text("pointsafterunlock") });
		Host.Do("tap btnok");
		Assert.Equal(11f, Position("purchasewindow").y);
		Assert.Equal(("500", 500, "no"), (Text("totalpoints"), PlayerPrefs.GetInt("TotalScore"), PlayerPrefs.GetString("playercar01locked")));
		Assert.NotNull(Find("playercar01"));
	}

	[Fact]
	public void Cancel_closes_the_purchase_window_and_keeps_the_points() {
		PlayerPrefs.SetInt("TotalScore", 1500);
		Host.Open("carselection");
		Host.Do("tap buttonnext");
		Host.Do("tap unlock");
		Host.Do("tap btncancel");
		Assert.Equal((11f, 1500), (Position("purchasewindow").y, PlayerPrefs.GetInt("TotalScore")));
		Assert.Equal("yes", CommonFunctions.getGameDictionaryData("playercar01locked"));
		Assert.NotNull(Find("playercar01"));
	}

	[Fact]
	public void A_watched_video_pays_its_points_once_and_a_failed_one_is_logged() {
		Host.Open("carselection");
		Host.Do("tap btnFreePoints");
		// The first tap has no reward ready and is logged as failed; after the host's reward
		// command a tap pays 1500, and the extra direct call of the callback leaves the total at
		// 1500, not 3000.
		Assert.Contains("v4vc failed!", Printed);
		Host.Do("reward 1500");
		Host.Do("tap btnFreePoints");
		AdNetwork.onVideoResult(true, "points", 1500);
		Assert.Equal(("1500", 1500), (Text("totalpoints"), PlayerPrefs.GetInt("TotalScore")));
	}

	[Fact]
	public void Back_opens_level_selection() {
		Host.Open("carselection");
		Host.Do("tap buttonback");
		Assert.Equal("levelselection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("level1", "city")]
	[InlineData("level2", "jungle")]
	[InlineData("level3", "bridge")]
	[InlineData("level4", "snow")]
	[InlineData("level6", "dry")]
	public void Tapping_an_unlocked_car_loads_the_race_of_the_level(string level, string env) {
		levelselection.selectedLevel = level;
		Host.Open("carselection");
		Find("playercar00").GetComponent<ObserverCollider>().Release();
		// Releasing an unlocked car removes the buttons and shows loading at once; the scene load
		// waits for the short run.
		Assert.Null(Find("btns"));
		Assert.NotNull(Find("loading"));
		Host.Run(0.02f);
		Assert.Equal(("playercar00", env, "loading"), (PlayerPrefs.GetString("selectedCar"), carselection.selectedEnv, Application.loadedLevelName));
	}

	[Fact]
	public void Tapping_a_locked_car_does_nothing() {
		Host.Open("carselection");
		Host.Do("tap buttonnext");
		Host.Do("tap playercar01");
		Assert.Equal("carselection", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("selectedCar"));
	}
}
