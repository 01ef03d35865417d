// The start: does the engine's part of running the game's scripts on the stand-in engine. It builds
// the menu scene, then the hunt scene once the menu loads a level, reads typed commands on standard
// input, runs the frames (1/30 s each) and prints one short state after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	private static readonly string[] Clips = { "bite", "swing", "attack", "swing1", "die", "run", "walk", "fly", "fly_attack", "flyBegin" };

	private static live_manue menu;

	private static MonoBehaviour[] dinosaurs;

	/// <summary>The menu scene: an object with the menu script and the music that it mutes.</summary>
	public static live_manue Menu()
	{
		var scene = new GameObject("menu");
		scene.AddComponent<AudioSource>();
		return scene.AddComponent<live_manue>();
	}

	/// <summary>The player, the dinosaurs' Target, with the sound that a bite plays.</summary>
	public static Transform Player()
	{
		var player = new GameObject("player");
		player.AddComponent<AudioSource>();
		return player.transform;
	}

	/// <summary>One dinosaur facing the player; the spinosaurus also gets its walk.</summary>
	public static T Dinosaur<T>(Transform player, Vector3 position) where T : MonoBehaviour, new()
	{
		var body = new GameObject(typeof(T).Name);
		body.transform.position = position;
		body.transform.LookAt(player);
		body.AddComponent<Animation>();
		body.AddComponent<BoxCollider>();
		if (typeof(T) == typeof(spinosaurus))
		{
			body.AddComponent<movment>();
		}
		dynamic dinosaur = body.AddComponent<T>();
		dinosaur.Target = player;
		dinosaur.tex = new Texture2D(1, 1) { name = "blood" };
		return dinosaur;
	}

	/// <summary>The hunt scene: the player at the origin and one of each kind in front of it.</summary>
	public static MonoBehaviour[] Hunt()
	{
		var player = Player();
		return new MonoBehaviour[]
		{
			Dinosaur<spinosaurus>(player, new Vector3(0, 0, 70)),
			Dinosaur<carnotaurus>(player, new Vector3(-30, 0, 50)),
			Dinosaur<dianasor_script>(player, new Vector3(30, 0, 60)),
			Dinosaur<stegosaurus>(player, new Vector3(-50, 0, 80)),
			Dinosaur<triceratops>(player, new Vector3(50, 0, 80)),
		};
	}

	/// <summary>A "Bullet" at the dinosaur, handed to it while its collider is on; a bullet that
	/// hits nothing flies on, out of the scene at the end of the frame.</summary>
	public static void Shoot(MonoBehaviour dinosaur)
	{
		var bullet = new GameObject("bullet") { tag = "Bullet" };
		bullet.transform.position = dinosaur.transform.position;
		if (dinosaur.GetComponent<BoxCollider>().enabled)
		{
			((dynamic)dinosaur).OnCollisionEnter(new Collision { gameObject = bullet });
		}
		else
		{
			GameObject.Destroy(bullet);
		}
	}

	public static void Main()
	{
		menu = Menu();
		Run(1);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.FirstOrDefault())
			{
				case "click":
					Driver.Click(Number(words[1]), Number(words[2]));
					// The click's frame, then one that draws what it changed.
					Run(2);
					break;
				case "esc":
					Driver.Press(KeyCode.Escape);
					Run(1);
					break;
				case "wait":
					Run((int)(Number(words[1]) * 30));
					break;
				case "shoot" when dinosaurs != null:
					var dinosaur = dinosaurs.FirstOrDefault(d => d.GetType().Name == words[1]);
					if (dinosaur)
					{
						Shoot(dinosaur);
					}
					Run(1);
					break;
				default:
					Console.WriteLine("commands: click X Y, esc, wait SECONDS" + (dinosaurs == null ? "" : ", shoot KIND"));
					break;
			}
		}
	}

	private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	private static void Run(int frames)
	{
		for (var i = 0; i < frames; i++)
		{
			Driver.Frame();
		}
		if (dinosaurs == null && Application.loadedLevel >= 2 && Application.loadedLevel <= 13)
		{
			menu.enabled = false;
			GameObject.Destroy(menu.gameObject);
			dinosaurs = Hunt();
		}
		Console.WriteLine(dinosaurs == null ? MenuState() : HuntState());
	}

	private static string MenuState()
	{
		var screen = menu.Isdialog ? "quit prompt" : menu.helpdialog ? "help" : menu.levelshow ? (menu.OnNext ? "levels page 2" : "levels page 1") : "main";
		return screen + ": " + string.Join(", ", Driver.drawn.Select(d => d.texture));
	}

	private static string HuntState() =>
		$"level {Application.loadedLevel}, health {gui_script.HEALTH}, score {gui_script.currentscore} | " + string.Join(" | ", dinosaurs.Select(DinosaurState));

	private static string DinosaurState(MonoBehaviour dinosaur)
	{
		if (!dinosaur)
		{
			return dinosaur.GetType().Name + " gone";
		}
		dynamic script = dinosaur;
		var clip = Clips.FirstOrDefault(dinosaur.GetComponent<Animation>().IsPlaying) ?? "-";
		return $"{dinosaur.GetType().Name} {(int)Vector3.Distance(script.Target.position, dinosaur.transform.position)} away, {script.count} hits, {clip}";
	}
}
