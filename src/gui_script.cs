using System;
using UnityEngine;

/// <summary>
/// The level's HUD script. The dinosaurs read and change its shared state: the pause, the score,
/// the player's health and the kill flag that silences the bite sound.
/// </summary>
[Serializable]
public class gui_script : MonoBehaviour
{
	public static bool stopescene;

	public static int currentscore;

	public static int HEALTH = 100;

	public static bool kill;
}
