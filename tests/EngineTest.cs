using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene at time 0, with the game's shared state as a level finds it,
/// and keeps what the game prints (output) and logs (log).
/// </summary>
public abstract class EngineTest
{
	protected readonly StringWriter output = new StringWriter();

	protected readonly StringWriter log = new StringWriter();

	protected EngineTest()
	{
		Driver.Clear();
		Console.SetOut(output);
		Console.SetError(log);
		Screen.width = 800;
		Screen.height = 480;
		gui_script.HEALTH = 100;
		gui_script.currentscore = 0;
		gui_script.stopescene = false;
		gui_script.kill = false;
		main_menu.soundbool = true;
	}

	/// <summary>Frames of 1/8 s, a step that adds up to the scripts' delays without rounding.</summary>
	protected static void Frames(int count)
	{
		for (var i = 0; i < count; i++)
		{
			Driver.Frame(0.125f);
		}
	}
}
