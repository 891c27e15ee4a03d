/*
 * Building unit derived from NPC. It starts idle, loads an extra base sprite under its model, and
 * its AI holds only an attack-range check followed by an attack. It always shows its blood bar and
 * adds a second death effect.
 */
using UnityEngine;

public class Build : NPC
{
	private SpriteRenderer _bottomRender;

	private string _bottomUrl;

	public Build()
	{
		_motionState = MotionState.IDLE;
	}

	public override void SetInfo(NpcInfo info)
	{
		base.SetInfo(info);
		_bottomUrl = AssetPathUtil.GetOtherModel(Definition.modelID.ToString());
		LoaderManager.Load(_bottomUrl, EnumResouceType.GAMEOBJECT, OnLoadBottomComplete);
	}

	private void OnLoadBottomComplete(object content)
	{
		GameObject bottom = GameObjectUtil.AddChild(_container, (GameObject)content);
		_bottomRender = bottom.GetComponent<SpriteRenderer>();
		_bottomRender.sortingLayerName = LayerUtil.SORTING_LAYER_SCENE_UNIT;
		// The base is set one below the unit's sorting order, so it draws under anything at that
		// order.
		_bottomRender.sortingOrder = _sortingOrder - 1;
	}

	public override void InputAI()
	{
		AIAttackRangeCheck rangeCheck = new AIAttackRangeCheck(this);
		AIAttack attack = new AIAttack(this);
		BaseAISequence attackSequence = new BaseAISequence();
		attackSequence.AddChild(rangeCheck);
		attackSequence.AddChild(attack);
		_ai.AddChild(attackSequence);
	}

	public override void PlayDeadEffect()
	{
		base.PlayDeadEffect();
		SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetCommonEffectPath(10003u));
		effect.SetParent(_container.transform.parent);
		effect.Position = Position;
	}

	public override void SetBloodBar(UIBloodBar bar)
	{
		base.SetBloodBar(bar);
		bar.SetActive(true);
	}

	public override void Dispose()
	{
		// The callback is dropped first so a late load cannot add a base to a disposed building.
		LoaderManager.Unload(_bottomUrl, OnLoadBottomComplete);
		base.Dispose();
	}
}
