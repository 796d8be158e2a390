/*
 * Opens the picker, loading and city scenes through the host and checks what runs over time:
 * camera follow, traffic and wheels, light and thunder, the drawn progress bar, removal of objects
 * behind the camera, texture scroll, and animation, effect and activation events. Static flags of
 * the game scripts are set directly to stand for game over, level cleared and pause.
 */
using UnityEngine;
using Xunit;
using N = System.Numerics;

public class RaceTests : HostTest {
	/// <summary>
	/// Searches every object the engine holds, so it also finds ones GameObject.Find no longer
	/// returns.
	/// </summary>
	static GameObject All(string name) => Engine.objects.Find(g => g.name == name);
	/// <summary>
	/// Dots the local rotation with a System.Numerics rotation about the axis, built in radians; a
	/// result of 1 to three places means the two rotations match.
	/// </summary>
	static float Turned(string name, N.Vector3 axis, float degrees) => N.Quaternion.Dot(Find(name).transform.localRotation, N.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.Deg2Rad));

	[Fact]
	public void Loading_drops_the_music_and_opens_the_levels_environment_else_the_menu() {
		levelselection.selectedLevel = null;
		Host.Open("loading");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		// Tapping play on the menu starts bgsound before the second load, so its absence
		// afterwards shows that loading dropped it.
		Host.Do("tap btnPlay");
		levelselection.selectedLevel = "level7";
		Application.LoadLevel("loading");
		Host.Run(0.04f);
		Assert.Equal("bridge", Application.loadedLevelName);
		Assert.Null(Find("bgsound"));
	}

	[Theory]
	[InlineData(15, 15, "snow")]
	[InlineData(15, 75, "bridge")]
	[InlineData(15, 125, "dry")]
	[InlineData(15, 185, "city")]
	[InlineData(15, 235, "jungle")]
	public void Picker_environment_buttons_open_their_scene(int x, int y, string scene) {
		Host.Open("selection");
		Host.Do($"click {x} {y}");
		Assert.Equal((scene, scene), (selection.selectedEnv, Application.loadedLevelName));
	}

	[Fact]
	public void Picker_car_buttons_choose_the_car() {
		Host.Open("selection");
		Host.Do("click 335 275");
		Assert.Equal(("playercar06", "selection"), (selection.selectedCar, Application.loadedLevelName));
	}

	[Fact]
	public void Camera_keeps_18_units_along_z_from_the_player_car() {
		Host.Open("city");
		Find("playercar").transform.position = new Vector3(0, 0, -100);
		Host.Run(0.02f);
		// With the car at z -100, after a short run the camera stands 18 further along z, at -82.
		Assert.Equal(-82f, Position("Main Camera").z);
	}

	[Fact]
	public void Traffic_drives_along_its_minus_z_at_30_units_a_second() {
		Host.Open("city");
		float z = Position("trafficcar").z;
		Host.Do("wait 1");
		Assert.Equal(z - 30, Position("trafficcar").z, 3);
	}

	[Theory]
	[InlineData("over")]
	[InlineData("cleared")]
	[InlineData("paused")]
	public void Traffic_and_wheels_stop_on_game_over_and_pause_and_traffic_on_level_cleared(string state) {
		Host.Open("city");
		N.Quaternion wheel = Find("wheelfront").transform.localRotation;
		float z = Position("trafficcar").z;
		carscript.isGameOver = state == "over";
		carscript.isLevelCleared = state == "cleared";
		gameplayUI.isGamePaused = state == "paused";
		Host.Run(1);
		Assert.Equal(z, Position("trafficcar").z);
		// Traffic stands still in all three states, while the front wheel keeps turning only when
		// the level is cleared.
		Assert.Equal(state == "cleared", wheel != Find("wheelfront").transform.localRotation);
	}

	[Fact]
	public void Wheels_turn_with_the_cars_speed_about_their_side() {
		Host.Open("city");
		Assert.Equal(1, Turned("wheelfront", N.Vector3.UnitZ, 50 * 2 * 5), 3);
		Assert.Equal(1, Turned("wheelside", -N.Vector3.UnitX, 50 * 2 * 5), 3);
	}

	[Fact]
	public void Propeller_and_pickup_turn() {
		Host.Open("city");
		Assert.Equal(1, Turned("propeller", N.Vector3.UnitZ, 50 * 50), 3);
		Assert.Equal(1, Turned("pickup", N.Vector3.UnitY, 400), 3);
	}

	[Fact]
	public void Thunder_and_flicker_every_20_seconds_unless_paused() {
		Host.Open("city");
		Light light = Find("light").GetComponent<Light>();
		Host.Do("wait 20");
		Assert.True(Find("scenesounds/snd_thunder").GetComponent<AudioSource>().isPlaying);
		// At 20 seconds the thunder plays and the light leaves 0.3; a second later it is back at
		// 0.3, and a paused, reopened scene plays no thunder.
		Assert.NotEqual(0.3f, light.intensity);
		Host.Do("wait 1");
		Assert.Equal(0.3f, light.intensity);
		Host.Open("city");
		gameplayUI.isGamePaused = true;
		Host.Do("wait 20");
		Assert.False(Find("scenesounds/snd_thunder").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Progress_bar_icon_stands_at_the_cars_share_of_the_race() {
		Host.Open("city");
		Assert.Equal(new[] { "Box (5, 80, 24, 320) \"\"", "Label (9, 384, 16, 16) \"\"" }, Engine.drawn);
		Find("playercar").transform.position = new Vector3(0, 0, -500);
		Host.Run(0.02f);
		// Moving the car to z -500 moves the icon label from y 384 up to 224.
		Assert.Equal("Label (9, 224, 16, 16) \"\"", Engine.drawn[1]);
	}

	[Theory]
	[InlineData("envobjects")]
	[InlineData("carontrack_left")]
	[InlineData("carontrack_right")]
	[InlineData("Untagged")]
	public void Objects_past_the_camera_are_pooled_by_tag_else_destroyed(string tag) {
		Host.Open("city");
		Assert.Equal((0, 1), (createtrack.cntEnvObjects, createtrack.totalTrafficVehicles));
		GameObject car = Find("trafficcar");
		car.tag = tag;
		// After one short run the object can't be found; an envobjects tag lowers the environment
		// count from 0 to -1, a carontrack tag lowers traffic from 1 to 0, and only an untagged
		// object leaves the engine's list.
		car.transform.position = new Vector3(0, 0, 78);
		Host.Run(0.02f);
		Assert.Null(Find("trafficcar"));
		Assert.Equal(tag != "Untagged", Engine.objects.Contains(car));
		Assert.Equal((tag == "envobjects" ? -1 : 0, tag.StartsWith("carontrack") ? 0 : 1), (createtrack.cntEnvObjects, createtrack.totalTrafficVehicles));
	}

	[Fact]
	public void A_road_patch_past_the_camera_lowers_the_count_once() {
		Host.Open("city");
		// Opening alone is enough: no roadpatch remains even among held objects, and the count
		// stands at 0.
		Assert.Null(All("roadpatch"));
		Assert.Equal(0, createtrack.cntRoadPatch);
	}

	[Fact]
	public void Surface_texture_scrolls_with_time() {
		Host.Open("city");
		Host.Do("wait 3");
		Assert.Equal(2f, Find("surface").GetComponent<Renderer>().material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void Animation_events_play_the_clip_the_sprite_animation_and_the_particles() {
		Host.Open("city");
		Host.Do("send ninja PlayAnimationClip run");
		Host.Do("send sprite PlaySpriteAnim jump");
		Host.Do("send sparks ShowEffect");
		Assert.Contains("ninja at (-3, 0, -10) scale (1, 1, 1), clip run", Host.Show());
		Assert.Equal("jump", Find("sprite").GetComponent<exSpriteAnimation>().playing);
		Assert.Equal(1, Find("sparks").GetComponent<ParticleEmitter>().emitted);
	}

	[Fact]
	public void Detach_object_passes_only_runtime_speed_changes_to_its_link() {
		Host.Open("city");
		NcDetachObject detach = Find("effect").GetComponent<NcDetachObject>();
		NcEffectBehaviour link = Find("effectlink").GetComponent<NcEffectBehaviour>();
		detach.OnUpdateEffectSpeed(3, false);
		// The direct call with false as its second argument doesn't reach the link, which stays at
		// 1; the AdjustSpeed message then sets it to 2.
		Assert.Equal(1, link.speedRate);
		Host.Do("send effect AdjustSpeed 2");
		Assert.Equal(2, link.speedRate);
	}

	[Fact]
	public void Dont_active_keeps_its_object_inactive() {
		Host.Open("city");
		GameObject effect = All("inactiveeffect");
		Assert.False(effect.activeInHierarchy);
		effect.SetActiveRecursively(true);
		// Even a recursive activation leaves the object inactive.
		Assert.False(effect.activeInHierarchy);
	}
}
