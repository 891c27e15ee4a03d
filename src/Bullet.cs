/*
 * Projectile that flies from its born position along a parabolic or straight path, advancing once
 * per Update. The frame after the path completes, it explodes. Explode applies damage only in
 * single mode, plays an optional hit effect, removes the bullet from BulletManager and returns it
 * to the pool, and SetInfo re-arms a pooled bullet. CreateTargetRangeUI can add a team-coloured
 * circle at the target position.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bullet : BaseRenderUnit
{
	private BasePath _path;

	private BulletInfo _info;

	private GameObject _damageRangeUI;

	private string _rangeUIUrl;

	public GameObject TargetCirCle
	{
		get
		{
			return _damageRangeUI;
		}
	}

	public void SetInfo(BulletInfo info)
	{
		// Pooled bullets come back marked disposed, so the flag is reset before reuse.
		_isDispose = false;
		_info = info;
		base.Position = _info.bornPos;
		if (_info.abilityDef.bulletType == PathType.PARABOLA)
		{
			ParabolaPath2 parabolaPath = new ParabolaPath2();
			// Only an air owner passes its height, so the arc starts raised, toward the target or,
			// with none, the target position.
			if (_info.ownerDef != null && _info.ownerDef.type == NPCType.AIR_ENEMY)
			{
				parabolaPath.Start(_info.bornPos, _info.taret != null ? _info.taret.Position : _info.targetPos, _info.abilityDef.bulletSpeed, _info.abilityDef.bulletGravity, _info.height);
			}
			else if (_info.taret != null)
			{
				parabolaPath.Start(_info.bornPos, _info.taret.Position, _info.abilityDef.bulletSpeed, _info.abilityDef.bulletGravity, 0f);
			}
			else
			{
				parabolaPath.Start(_info.bornPos, _info.targetPos, _info.abilityDef.bulletSpeed, _info.abilityDef.bulletGravity, 0f);
			}
			_path = parabolaPath;
		}
		else
		{
			LinearPath2 linearPath = new LinearPath2();
			// A straight shot always aims at the live target plus its damagePos offset, so this
			// branch needs a target.
			linearPath.Start(_info.bornPos, _info.taret.Position + _info.taret.Definition.damagePos, _info.abilityDef.bulletSpeed);
			_path = linearPath;
		}
		_container.transform.localScale = new Vector3(30f, 30f, 1f);
		// A new bullet loads its model and is rotated in InitModel when the load finishes. A
		// reused bullet already has a model, so it is shown and rotated here. Dispose resets the
		// rotation, so rotations do not stack across reuses.
		if (_model == null)
		{
			LoadModel(_info.url);
			return;
		}
		_model.SetActive(true);
		_model.transform.Rotate(0f, 0f, _path.Degrees);
	}

	public override void Update()
	{
		base.Update();
		if (_path.IsComplete)
		{
			MainEntry.RunInNextFrame(Explode);
			return;
		}
		_path.Update();
		base.Position = _path.CurrentP;
		Height = (int)_path.CurrHeight;
	}

	public void CreateTargetRangeUI()
	{
		_rangeUIUrl = AssetPathUtil.GetBattleUI("UIDamageRange");
		_damageRangeUI = PoolManager.GetGameObject(_rangeUIUrl);
		if (_damageRangeUI == null)
		{
			LoaderManager.Load(_rangeUIUrl, EnumResouceType.GAMEOBJECT, OnLoadRangeUIComplete);
		}
		else
		{
			InitDamageRangeUI();
		}
	}

	private void OnLoadRangeUIComplete(object content)
	{
		_damageRangeUI = Object.Instantiate((GameObject)content);
		InitDamageRangeUI();
	}

	private void InitDamageRangeUI()
	{
		UnityEngine.UI.Image rangeImage = _damageRangeUI.GetComponent<UnityEngine.UI.Image>();
		// The circle's width is the damage diameter: a damageRange of 1.5 grids gives 3 ×
		// GRID_SIZE.
		rangeImage.rectTransform.sizeDelta = new Vector2(_info.abilityDef.damageRange * 2f * MapUtil.GRID_SIZE, _info.abilityDef.damageRange * 2f * MapUtil.GRID_SIZE);
		rangeImage.transform.SetParent(BattleCommonManager.MapBottomUIRoot, false);
		rangeImage.transform.localPosition = _info.targetPos;
		rangeImage.color = TeamModel.Instance.GetTeamColor(_info.teamID);
	}

	protected override void InitModel()
	{
		base.InitModel();
		_model.transform.Rotate(0f, 0f, _path.Degrees);
	}

	protected void Explode()
	{
		if (Global.IsSingleMode)
		{
			// A damageRange of 0 hits only the target; any other value checks every opponent
			// within range of the target's grid.
			if (_info.abilityDef.damageRange == 0f)
			{
				if (!_info.taret.IsDead())
				{
					_info.taret.BeDamaged((int)_info.ownerDef.damage);
				}
			}
			else
			{
				foreach (NPC opponent in NPCManager.GetOppontentList(_info.taret.GridPos, _info.abilityDef.damageRange, _info.teamID))
				{
					// The mask test passes only when every bit of the opponent's type is present
					// in the owner's targetType.
					if ((opponent.Definition.type & _info.ownerDef.targetType) == opponent.Definition.type && !opponent.IsDead())
					{
						opponent.BeDamaged((int)_info.ownerDef.damage);
					}
				}
			}
		}
		if (_info.abilityDef.explodeEffect > 0)
		{
			SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetBoomEffectPath(_info.abilityDef.explodeEffect));
			effect.SetParent(_container.transform.parent);
			effect.Position = Position;
			if (_info.taret != null)
			{
				effect.Position += _info.taret.Definition.damagePos;
			}
		}
		BulletManager.RemoveBullet(this);
		Dispose(true);
	}

	/// <summary>
	/// With isCache set, the bullet returns to the pool under its model URL; otherwise the base
	/// dispose runs. Pending load callbacks are removed first so loads that finish later do
	/// nothing.
	/// </summary>
	public void Dispose(bool isCache = true)
	{
		_isDispose = true;
		LoaderManager.Unload(_modelUrl, OnModelLoadComplete);
		LoaderManager.Unload(_rangeUIUrl, OnLoadRangeUIComplete);
		RemoveAllEventListender();
		if (_damageRangeUI != null)
		{
			PoolManager.AddGameObject(_rangeUIUrl, _damageRangeUI);
		}
		_damageRangeUI = null;
		if (_model != null)
		{
			_model.transform.localRotation = Quaternion.identity;
			_model.SetActive(false);
		}
		_info = null;
		_path = null;
		if (isCache)
		{
			PoolManager.AddBullet(_modelUrl, this);
		}
		else
		{
			base.Dispose();
		}
	}
}
