/*
 * Opens the starter and main menu scenes through the host and checks the menu's start-up, its
 * buttons and the sound setting, reading ad and quit messages from what the host prints.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest {
	[Fact]
	public void Starter_opens_the_main_menu() {
		Host.Open("starter");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void Main_menu_sets_up_ads_and_plays_its_intro() {
		Host.Open("mainmenu");
		Host.Run(3);
		// Carriage returns are dropped so the three ad lines match whatever line ending the
		// console writes.
		Assert.Contains("ads: set up\nads: banner removed\nads: banner load", Printed.Replace("\r", ""));
		Assert.Equal(-5.87f, Position("gameTitle").x);
		Assert.Equal(new[] { -3.5f, -6f, -9f }, new[] { Position("btnPlay").y, Position("btnMoreGames").y, Position("btnExit").y });
		Assert.Equal(0.3f, Scale("btnsound").x);
		Assert.Equal(0.16f, Scale("btnInfo").x);
		Assert.NotNull(Find("lightflare").GetComponent<iTween>());
		Assert.True(Find("bgsound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("soundon", Find("btnsound").GetComponent<Renderer>().material.name);
	}

	[Theory]
	[InlineData(480, 3.332245f, 2.2f)]
	[InlineData(800, 4f, 2.278887f)]
	[InlineData(854, 4f, 2.278887f)]
	[InlineData(1024, 5f, 2.2f)]
	[InlineData(1280, 5f, 2.2f)]
	[InlineData(900, 6f, 3.4f)]
	public void Background_is_scaled_for_the_screen_width(int width, float x, float z) {
		// The height is fixed at 320, so only the width changes the expected background scale; 900
		// expects a larger scale than both 854 and 1024.
		Host.Open("mainmenu", width, 320);
		Assert.Equal(new Vector3(x, 1, z), Scale("mainbg"));
	}

	[Fact]
	public void Pressing_a_menu_button_clicks_and_swaps_its_colours_until_released() {
		Host.Open("mainmenu");
		ObserverCollider more = Find("btnMoreGames").GetComponent<ObserverCollider>();
		exSpriteFont font = more.GetComponent<exSpriteFont>();
		// Press alone plays the click and swaps the gradient to top red 0.13 and bottom 0.86;
		// release puts them back the other way.
		more.Press();
		Assert.True(Find("sounds/buttonclick").GetComponent<AudioSource>().isPlaying);
		Assert.Equal((0.13f, 0.86f), (font.topColor.r, font.botColor.r));
		more.Release();
		Assert.Equal((0.86f, 0.13f), (font.topColor.r, font.botColor.r));
	}

	[Fact]
	public void Play_shows_loading_and_opens_level_selection_with_the_music() {
		Host.Open("mainmenu");
		ObserverCollider play = Find("btnPlay").GetComponent<ObserverCollider>();
		play.Release();
		Assert.NotNull(Find("loading"));
		Assert.Null(Find("menubuttons"));
		// Loading shows at once, the scene change waits for the short run, and bgsound is still
		// there after it.
		Host.Run(0.02f);
		Assert.Equal("levelselection", Application.loadedLevelName);
		Assert.NotNull(Find("bgsound"));
	}

	[Fact]
	public void Sound_button_mutes_and_the_next_start_stays_muted() {
		Host.Open("mainmenu");
		Host.Do("tap btnsound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("0", PlayerPrefs.GetString("sound"));
		// Reopening the menu reads the saved "0", so the volume and the sound button's material
		// start muted.
		Host.Open("mainmenu");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("soundoff", Find("btnsound").GetComponent<Renderer>().material.name);
		Host.Do("tap btnsound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("soundon", Find("btnsound").GetComponent<Renderer>().material.name);
		Assert.Equal("1", PlayerPrefs.GetString("sound"));
	}

	[Fact]
	public void Info_hides_the_buttons_until_the_credits_are_tapped() {
		Host.Open("mainmenu");
		Host.Do("tap btnInfo");
		Assert.NotNull(Find("credits"));
		Assert.Null(Find("menubuttons"));
		Host.Do("tap credits");
		Assert.Null(Find("credits"));
		Assert.NotNull(Find("menubuttons"));
	}

	[Fact]
	public void More_games_asks_for_a_full_screen_ad() {
		Host.Open("mainmenu");
		Host.Do("tap btnMoreGames");
		Assert.Contains("ads: full-screen ad moregames", Printed);
	}

	[Fact]
	public void Exit_quits() {
		Host.Open("mainmenu");
		Host.Do("tap btnExit");
		Assert.True(Engine.quit);
		Assert.Contains("quit", Printed);
	}

	[Fact]
	public void Holding_space_wipes_the_saved_data() {
		Host.Open("mainmenu");
		// Tapping sound first saves a key, so the empty store shows that space wiped data rather
		// than that none was ever written.
		Host.Do("tap btnsound");
		Host.Do("key Space");
		Assert.Empty(PlayerPrefs.all);
	}
}
