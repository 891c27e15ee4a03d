/*
 * NPC drawn at half alpha once its model initialises; Dispose restores full alpha before the base
 * dispose runs.
 */
using UnityEngine;

public class PrevNPC : NPC
{
	public PrevNPC()
	{
	}

	protected override void InitModel()
	{
		base.InitModel();
		_renderer.color = new Color(_renderer.color.r, _renderer.color.g, _renderer.color.b, 0.5f);
	}

	public override void Dispose()
	{
		if (_renderer != null)
		{
			_renderer.color = new Color(_renderer.color.r, _renderer.color.g, _renderer.color.b, 1f);
		}
		base.Dispose();
	}
}
