using System;
using UnityEngine;

/// <summary>
/// The spinosaurus's walk before it is hit: it moves its object forward at the pace of Running.
/// The spinosaurus turns it off on a hit.
/// </summary>
[Serializable]
public class movment : MonoBehaviour
{
	public virtual void Update()
	{
		if (!gui_script.stopescene)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 5);
		}
	}
}
