/*
 * Base battle unit that ties a runtime NpcInfo to its definition, model, shadow, optional avatar
 * layer, blood bar, animation, actions and AI tree. SetInfo must run before InputAI, SetBloodBar
 * or any damage, because those read the definition and abilities it fills in. Each Update runs the
 * AI, then the action controller, then moves the blood bar; FixedUpdate forwards to the actions.
 * Models and shadows are taken from and returned to the battle pool by URL, or loaded
 * asynchronously through callbacks that Dispose unregisters.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class NPC : BaseRenderUnit
{
	private string _shadowUrl;

	protected NpcInfo _info;

	protected ActionController _actionControl;

	protected AI _ai;

	protected NPC _target;

	protected NPCDef _definition;

	protected UIBloodBar _bloodBar;

	protected GameObject _shadow;

	protected AnimationController _animControl;

	protected int _direction;

	protected int _motionState;

	protected AbilityDef _abilityDef;

	protected AbilityDef _skillDef;

	private GameObject _avatarModel;

	protected SpriteRenderer _renderer;

	private SpriteRenderer _avatarRenderer;

	private string _avatarUrl;

	private Tweener _damageEffectTweener;

	private Tweener _recoverTweener;

	protected NavMeshAgent _navMeshAgent;

	private MoveAction _moveAction;

	public ActionController ActionControl
	{
		get
		{
			return _actionControl;
		}
	}

	public NpcInfo Info
	{
		get
		{
			return _info;
		}
	}

	public NPC Target
	{
		get
		{
			return _target;
		}
		set
		{
			_target = value;
		}
	}

	public NPCDef Definition
	{
		get
		{
			return _definition;
		}
	}

	public AbilityDef AbilityDefinition
	{
		get
		{
			return _abilityDef;
		}
	}

	public AbilityDef SkillDef
	{
		get
		{
			return _skillDef;
		}
	}

	public AnimationController AnimationControl
	{
		get
		{
			return _animControl;
		}
	}

	public int Direction
	{
		get
		{
			return _direction;
		}
		set
		{
			_direction = value;
			// The flip follows the direction through DirectionUtil, and the avatar copies the
			// model's flip so both face the same way.
			if (_renderer != null)
			{
				_renderer.flipX = DirectionUtil.IsFlip(Direction);
			}
			if (_avatarRenderer != null)
			{
				_avatarRenderer.flipX = _renderer.flipX;
			}
			// A motion of 0 skips replaying the animation.
			if (_motionState != 0)
			{
				_animControl.Play(_motionState, _direction);
			}
		}
	}

	public int Motion
	{
		get
		{
			return _motionState;
		}
		set
		{
			_motionState = value;
			_animControl.Play(_motionState, _direction);
		}
	}

	public override Vector2 Position
	{
		get
		{
			return base.Position;
		}
		set
		{
			base.Position = value;
			// After the base setter runs, the avatar is put one sorting order above the model
			// again.
			if (_renderer != null && _avatarRenderer != null)
			{
				_avatarRenderer.sortingOrder = _renderer.sortingOrder + 1;
			}
		}
	}

	public NPC()
	{
		// The animation controller lives on the container, so it exists before any model loads.
		// The motion defaults to RUN.
		_animControl = _container.AddComponent<AnimationController>();
		_actionControl = new ActionController();
		_motionState = MotionState.RUN;
		_ai = new AI(this);
		_shadowUrl = AssetPathUtil.GetOtherModel("Shadow");
		// A pooled shadow is parented here; otherwise the shadow is loaded and added as a child in
		// OnLoadShadowComplete.
		_shadow = PoolManager.GetBattleGameObject(_shadowUrl);
		if (_shadow == null)
		{
			LoaderManager.Load(_shadowUrl, EnumResouceType.GAMEOBJECT, OnLoadShadowComplete);
			return;
		}
		_shadow.transform.SetParent(_container.transform, false);
		InitShadow();
	}

	public override void Update()
	{
		if (!_isDispose)
		{
			base.Update();
			_ai.Update();
			_actionControl.Update();
			if (_bloodBar != null)
			{
				_bloodBar.Position = _position3;
			}
		}
	}

	public void FixedUpdate()
	{
		_actionControl.FixedUpdate();
	}

	public bool IsDead()
	{
		// Any hp at or below zero counts as dead, including negative values left by overkill.
		return _info.hp <= 0;
	}

	public virtual void SetInfo(NpcInfo info)
	{
		_info = info;
		_definition = _info.def;
		// Damage and speed are copied into each instance; Move later overwrites speed.
		_info.damage = (float)_definition.damage;
		_info.speed = (float)_definition.speed;
		if (_definition.type == NPCType.AIR_ENEMY)
		{
			_container.layer = LayerUtil.GetLayerIndex(LayerUtil.SCENE_AIR_UNIT);
		}
		else
		{
			_container.layer = LayerUtil.GetLayerIndex(LayerUtil.SCENE_UNIT);
		}
		// The first ability ID fills AbilityDefinition and a second, when present, fills SkillDef,
		// so the list must hold at least one entry.
		_abilityDef = ConfigManager.AbilityConfig.GetAbilityDef(_definition.abilityIDList[0]);
		if (_definition.abilityIDList.Count > 1)
		{
			_skillDef = ConfigManager.AbilityConfig.GetAbilityDef(_definition.abilityIDList[1]);
		}
		// HP is refilled to the definition's value on every SetInfo.
		_info.hp = (int)_definition.hp;
		base.Position = new Vector2(info.bornPX, info.bornPY);
		_container.transform.localScale = new Vector3(UIUtil.SpriteRendererScale, UIUtil.SpriteRendererScale, 1f);
		_modelUrl = AssetPathUtil.GetNPCModel(Definition.modelID);
		// A pooled model is attached and initialised at once; otherwise InitModel runs when the
		// load completes.
		_model = PoolManager.GetBattleGameObject(_modelUrl);
		if (_model == null)
		{
			LoadModel(_modelUrl);
		}
		else
		{
			GameObjectUtil.AddChild(_container.transform, _model.transform);
			InitModel();
		}
		_animControl.AddEventListener(BaseEvent.COMPLETE, OnAttackAnimationComplete);
	}

	public void BeDamaged(int damage, bool isSkill = true)
	{
		// Units that are already dead ignore damage, so Dead and RemoveNPC run once per death.
		// Example: a unit with 30 hp hit for 50 drops to -20. Dead then sets hp to 0 and plays the
		// death effect, and in single mode the NPC is removed.
		if (!IsDead())
		{
			_info.hp -= damage;
			if (_bloodBar != null)
			{
				_bloodBar.Update(_info.hp, (int)_definition.hp, true);
			}
			// The flash plays only for isSkill hits on a unit with a model. A running recover
			// tween is killed and a running flash restarts. Otherwise the sprite tints to the
			// team's damage colour over 0.15 s, and Recover fades it back to white over another
			// 0.15 s.
			if (_renderer != null && isSkill)
			{
				if (_recoverTweener != null && _recoverTweener.IsPlaying())
				{
					_recoverTweener.Kill();
				}
				if (_damageEffectTweener != null && _damageEffectTweener.IsPlaying())
				{
					_damageEffectTweener.Restart();
				}
				else
				{
					Color endValue = (TeamModel.Instance.IsUpTeam(_info.teamID) ? ColorUtil.DAMAGE_RED : ColorUtil.DAMAGE_BLUE);
					_damageEffectTweener = _renderer.DOColor(endValue, 0.15f);
					_damageEffectTweener.OnComplete(Recover);
				}
			}
			if (_info.hp <= 0)
			{
				Dead();
				if (Global.IsSingleMode)
				{
					NPCManager.RemoveNPC(this);
				}
			}
		}
	}

	private void Recover()
	{
		_recoverTweener = _renderer.DOColor(ColorUtil.WHITE, 0.15f);
	}

	public void Dead()
	{
		_info.hp = 0;
		PlayDeadEffect();
	}

	public void Move(List<Vector2> path, float speed)
	{
		// The path needs at least two points. The first point is removed from the caller's own
		// list before the rest goes to a reused MoveAction.
		if (path.Count >= 2)
		{
			path.RemoveAt(0);
			Info.speed = speed;
			if (_moveAction == null)
			{
				_moveAction = new MoveAction(this);
			}
			_moveAction.Init(path);
			_actionControl.Switch(_moveAction);
		}
	}

	public void Release(AbilityDef def, NPC target)
	{
		Target = target;
		BaseAction action = null;
		// A shoot range above 1.5 makes a ShootAction; a range of exactly 1.5 or less makes an
		// AttackAction.
		if (AbilityDefinition.shootRange > 1.5)
		{
			action = new ShootAction(this);
		}
		else
		{
			action = new AttackAction(this);
		}
		ActionControl.Switch(action);
	}

	public void Froze()
	{
	}

	public virtual void PlayDeadEffect()
	{
		SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetCommonEffectPath(10002u));
		effect.SetParent(_container.transform.parent);
		effect.Position = Position;
	}

	public virtual void SetBloodBar(UIBloodBar bar)
	{
		_bloodBar = bar;
		_bloodBar.SetShiftY(_definition.hpBarPos.y);
		_bloodBar.Update((int)_definition.hp, (int)_definition.hp, false);
	}

	public void SetName(string name)
	{
		_bloodBar.SetName(name);
	}

	public virtual void InputAI()
	{
		// Only skill IDs 23002 and 23004 add a skill node, placed before the attack and move
		// sequences; other skill IDs add nothing.
		if (SkillDef != null)
		{
			if (SkillDef.id == 23002)
			{
				_ai.AddChild(new AIRushSkill(this));
			}
			else if (SkillDef.id == 23004)
			{
				_ai.AddChild(new AISummonSkill(this));
			}
		}
		AIAttackRangeCheck rangeCheck = new AIAttackRangeCheck(this);
		AIAttack attack = new AIAttack(this);
		BaseAISequence attackSequence = new BaseAISequence();
		attackSequence.AddChild(rangeCheck);
		attackSequence.AddChild(attack);
		_ai.AddChild(attackSequence);
		AISearchEnemy searchEnemy = new AISearchEnemy(this);
		AIFindPathToMove findPathToMove = new AIFindPathToMove(this);
		BaseAISequence moveSequence = new BaseAISequence();
		moveSequence.AddChild(searchEnemy);
		moveSequence.AddChild(findPathToMove);
		_ai.AddChild(moveSequence);
	}

	/// <summary>
	/// Pending load callbacks and tweens are stopped first, and the colour is reset to white. The
	/// model, avatar and shadow then go back to the pool by URL. hp is set to 0, so IsDead reports
	/// true afterwards.
	/// </summary>
	public override void Dispose()
	{
		LoaderManager.Unload(_shadowUrl, OnLoadShadowComplete);
		LoaderManager.Unload(_avatarUrl, OnAvatarLoadComplete);
		if (_damageEffectTweener != null)
		{
			_damageEffectTweener.Kill();
		}
		if (_recoverTweener != null)
		{
			_recoverTweener.Kill();
		}
		_animControl.Dispose();
		_animControl = null;
		if (_bloodBar != null)
		{
			_bloodBar.Dispose();
		}
		_info.hp = 0;
		Target = null;
		if (_renderer != null)
		{
			_renderer.color = ColorUtil.WHITE;
		}
		if (_model != null)
		{
			PoolManager.AddBattleGameObject(_modelUrl, _model);
			_model = null;
		}
		if (_avatarModel != null)
		{
			PoolManager.AddBattleGameObject(_avatarUrl, _avatarModel);
			_avatarModel = null;
		}
		if (_shadow != null)
		{
			PoolManager.AddBattleGameObject(_shadowUrl, _shadow);
			_shadow = null;
		}
		base.Dispose();
	}

	protected override void InitModel()
	{
		base.InitModel();
		// The model and the avatar can finish loading in either order. For that reason both
		// InitModel and InitAvatar copy the sorting layer, order plus one and flip to the avatar
		// whenever the other renderer exists.
		_renderer = _model.GetComponent<SpriteRenderer>();
		_renderer.flipX = DirectionUtil.IsFlip(Direction);
		if (_avatarRenderer != null)
		{
			_avatarRenderer.sortingLayerName = _renderer.sortingLayerName;
			_avatarRenderer.sortingOrder = _renderer.sortingOrder + 1;
			_avatarRenderer.flipX = _renderer.flipX;
		}
		_animControl.SetAnimator(_model.GetComponent<Animator>());
	}

	private void OnLoadShadowComplete(object content)
	{
		_shadow = GameObjectUtil.AddChild(_container, (GameObject)content);
		InitShadow();
	}

	private void InitShadow()
	{
		SpriteRenderer shadowRenderer = _shadow.GetComponent<SpriteRenderer>();
		shadowRenderer.sortingLayerName = LayerUtil.SORTING_LAYER_SHADOW;
	}

	private void OnAvatarLoadComplete(object content)
	{
		_avatarModel = GameObjectUtil.AddChild(_container, (GameObject)content);
		InitAvatar();
	}

	private void InitAvatar()
	{
		_avatarRenderer = _avatarModel.GetComponent<SpriteRenderer>();
		if (_renderer != null)
		{
			_avatarRenderer.sortingLayerName = _renderer.sortingLayerName;
			_avatarRenderer.sortingOrder = _renderer.sortingOrder + 1;
			_avatarRenderer.flipX = _renderer.flipX;
		}
		_animControl.AddAnimator(_avatarModel.GetComponent<Animator>());
	}

	private void OnAttackAnimationComplete(BaseEvent evt)
	{
		// After the completion event, air units return to RUN and all others to IDLE.
		if (Definition.type == NPCType.AIR_ENEMY)
		{
			Motion = MotionState.RUN;
		}
		else
		{
			Motion = MotionState.IDLE;
		}
	}

	private void OnLoadColliderComplete(object content)
	{
		// Copies mass, rotation lock and gravity scale, plus the circle's radius and offset, from
		// the loaded prefab onto new components on the container.
		Rigidbody2D prefabBody = ((GameObject)content).GetComponent<Rigidbody2D>();
		Rigidbody2D rigidbody2D = _container.AddComponent<Rigidbody2D>();
		rigidbody2D.mass = prefabBody.mass;
		rigidbody2D.freezeRotation = prefabBody.freezeRotation;
		rigidbody2D.gravityScale = prefabBody.gravityScale;
		CircleCollider2D prefabCollider = ((GameObject)content).GetComponent<CircleCollider2D>();
		CircleCollider2D circleCollider2D = _container.AddComponent<CircleCollider2D>();
		circleCollider2D.radius = prefabCollider.radius;
		circleCollider2D.offset = prefabCollider.offset;
	}
}
