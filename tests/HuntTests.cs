/*
 * Builds each dinosaur kind through Program and drives it with frames of 1/8 s, asserting on the
 * shared gui_script statics, the player's AudioSource, the playing Animation clip and positions.
 * Hunt is the common path for the five kinds: a bite in range, then a shot that makes it chase,
 * then enough shots to kill it, then its removal. The other tests cover the flying pace, the pause
 * flag, the sound setting and hits past the kill count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Dinosaurs as the start builds them, hunting a player at the origin.</summary>
public class HuntTests : EngineTest
{
	private readonly Transform player;

	public HuntTests()
	{
		// Runs after EngineTest has cleared the scene, so each test gets a fresh player at the
		// origin.
		player = Program.Player();
	}

	/// <summary>
	/// Truncates to whole units, so 74.9 reads as 74.
	/// </summary>
	private int Distance(Component dinosaur) => (int)Vector3.Distance(player.position, dinosaur.transform.position);

	/// <summary>Bites in range, chases once hit (closing at least the given units in 3 s), and dies
	/// at its kill count, biting no more and gone some seconds later.</summary>
	private void Hunt<T>(string attack, int kills, int secondsToGo, int closes = 10) where T : MonoBehaviour, new()
	{
		// At 20 units ahead it is close enough to attack from the first frame, as the asserts
		// below require.
		var dinosaur = Program.Dinosaur<T>(player, new Vector3(0, 0, 20));
		var animation = dinosaur.GetComponent<Animation>();
		var sound = player.GetComponent<AudioSource>();
		Frames(1);
		Assert.True(animation.IsPlaying(attack));
		Assert.Contains(Driver.drawn, d => d.texture == "blood");
		// Eight frames in all make one second; the test expects 15 health lost by then and the
		// bite sound starting only in the ninth frame.
		Frames(7);
		Assert.Equal(85, gui_script.HEALTH);
		Assert.False(sound.isPlaying);
		Frames(1);
		Assert.True(sound.isPlaying);
		// Moving the player to z -60 puts it 80 units from the dinosaur, so the 24 frames (3 s)
		// after the shot must bring that below 80 minus closes.
		player.position = new Vector3(0, 0, -60);
		Program.Shoot(dinosaur);
		Frames(24);
		Assert.True(Distance(dinosaur) < 80 - closes);
		// With the first shot above and the last one below, this fires kills shots in all: for 5,
		// the loop adds hits 2 to 4.
		for (var hit = 2; hit < kills; hit++)
		{
			Program.Shoot(dinosaur);
		}
		Assert.Equal(0, gui_script.currentscore);
		Program.Shoot(dinosaur);
		Assert.Equal(1, gui_script.currentscore);
		Assert.True(animation.IsPlaying("die"));
		// Standing on the dead dinosaur checks that it no longer bites.
		player.position = dinosaur.transform.position;
		var health = gui_script.HEALTH;
		// For 4 s this is 31 frames, 3.875 s, so the object must still exist; the next frame
		// reaches the full delay, and Driver's destroy pass marks it destroyed, which makes it
		// false.
		Frames(secondsToGo * 8 - 1);
		Assert.Equal(health, gui_script.HEALTH);
		Assert.True(dinosaur.gameObject);
		Frames(1);
		Assert.False(dinosaur.gameObject);
	}

	[Fact]
	public void SpinosaurusBitesChasesAndDiesAtTheFifthHit() => Hunt<spinosaurus>("bite", 5, 4);

	[Fact]
	public void CarnotaurusBitesChasesAndDiesAtTheTenthHit() => Hunt<carnotaurus>("bite", 10, 4);

	[Fact]
	public void DianasorScriptStrikesChasesAndDiesAtTheFifthHit() => Hunt<dianasor_script>("swing1", 5, 3, 1);

	[Fact]
	public void DianasorScriptFliesAtASteadyPace()
	{
		var dianasor = Program.Dinosaur<dianasor_script>(player, new Vector3(0, 0, 200));
		float Second()
		{
			var before = dianasor.transform.position.z;
			Frames(8);
			return before - dianasor.transform.position.z;
		}
		// Each Second runs 8 frames, one second; the first and third are discarded, and the pace
		// in the second must match the fourth to three decimals.
		Second();
		var pace = Second();
		Second();
		Assert.Equal(pace, Second(), 3);
	}

	[Fact]
	public void StegosaurusSwingsChasesAndDiesAtTheTenthHit() => Hunt<stegosaurus>("swing", 10, 4);

	[Fact]
	public void TriceratopsAttacksChasesAndDiesAtTheTenthHit() => Hunt<triceratops>("attack", 10, 4);

	[Fact]
	public void TriceratopsChasesOnlyOnceABulletComesNear()
	{
		var triceratops = Program.Dinosaur<triceratops>(player, new Vector3(0, 0, 80));
		// Three seconds with no bullet nearby leave it at 80; a tagged bullet 5 units to its side
		// then has to set it moving.
		Frames(24);
		Assert.Equal(80, Distance(triceratops));
		var bullet = new GameObject("bullet") { tag = "Bullet" };
		bullet.transform.position = new Vector3(5, 0, 80);
		Frames(8);
		Assert.True(Distance(triceratops) < 70);
		for (var hit = 0; hit < 10; hit++)
		{
			Program.Shoot(triceratops);
		}
		// After ten hits it is dead, and a bullet beside it must no longer move it.
		var fallen = triceratops.transform.position;
		bullet.transform.position = fallen + new Vector3(5, 0, 0);
		Frames(8);
		Assert.Equal(fallen, triceratops.transform.position);
	}

	[Fact]
	public void BiteSoundKeepsToTheSoundSettingAndStopsAtOnceOnAKill()
	{
		Program.Dinosaur<stegosaurus>(player, new Vector3(0, 0, 20));
		main_menu.soundbool = false;
		// Two seconds of bites with the sound off must log nothing with the marker; with kill set,
		// nine more frames must log it and leave the sound stopped.
		Frames(16);
		Assert.DoesNotContain("nva", log.ToString());
		main_menu.soundbool = true;
		gui_script.kill = true;
		Frames(9);
		Assert.Contains("nva", log.ToString());
		Assert.False(player.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void StopesceneFreezesEveryKind()
	{
		gui_script.stopescene = true;
		var dinosaurs = Program.Hunt();
		var places = dinosaurs.Select(d => d.transform.position).ToList();
		// Six seconds with the pause flag set, then a shot at each: none may move, count a hit or
		// bite.
		Frames(48);
		foreach (var dinosaur in dinosaurs)
		{
			Program.Shoot(dinosaur);
		}
		Frames(8);
		Assert.Equal(places, dinosaurs.Select(d => d.transform.position));
		Assert.All(dinosaurs, d => Assert.Equal(0, (int)((dynamic)d).count));
		Assert.Equal(100, gui_script.HEALTH);
	}

	[Fact]
	public void SpinosaurusStopsWalkingOnAHitAndTakesNoBulletPastTheFifth()
	{
		var spinosaurus = Program.Dinosaur<spinosaurus>(player, new Vector3(0, 0, 80));
		// movment moves 5 units per second, so 8 frames of 1/8 s bring it from 80 to 75.
		Frames(8);
		Assert.Equal(75, Distance(spinosaurus));
		// The hit is expected to set the halved time scale back to 1 and turn the walk off.
		Time.timeScale = 0.5f;
		Program.Shoot(spinosaurus);
		Assert.False(spinosaurus.GetComponent<movment>().enabled);
		Assert.Equal(1, Time.timeScale);
		// Six shots in all; the count must stop at 5, with the collider off.
		for (var hit = 1; hit < 6; hit++)
		{
			Program.Shoot(spinosaurus);
		}
		Assert.False(spinosaurus.GetComponent<BoxCollider>().enabled);
		Assert.Equal(5, spinosaurus.count);
	}

	[Fact]
	public void DianasorScriptIgnoresHitsPastTheFifth()
	{
		var dianasor = Program.Dinosaur<dianasor_script>(player, new Vector3(0, 0, 80));
		// Six shots must still score only once.
		for (var hit = 0; hit < 6; hit++)
		{
			Program.Shoot(dianasor);
		}
		Assert.Equal(1, gui_script.currentscore);
		Assert.True(dianasor.GetComponent<Animation>().IsPlaying("die"));
	}
}
