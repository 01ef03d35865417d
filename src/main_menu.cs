using System;
using UnityEngine;

/// <summary>
/// Holds the sound setting that the menu's sound button sets and the dinosaurs' bite sound reads.
/// </summary>
[Serializable]
public class main_menu : MonoBehaviour
{
	public static bool soundbool = true;
}
