/*
 * Blocks the two bridge crossings of a battle map with rail sprites and unblocks each side once.
 * The constructor records four grid cells per bridge and starts loading the rail prefab, and the
 * load callback spawns four rails for each side that is still closed. Open picks a side from the
 * main tower's column, and OpenAll opens both sides. Opening a side plays effects, marks its cells
 * placeable, hides its rails and empties its grid list. An empty grid list marks a side as open,
 * so later calls skip it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleRail
{
	private List<GameObject> _leftRailList;

	private List<GameObject> _rightRailList;

	private List<Vector2> _leftBridgeGrids;

	private List<Vector2> _rightBridgeGrids;

	private List<UIDirectionEffect> _dirEffectList;

	private Transform _parent;

	private string _url;

	public BattleRail(Transform parent)
	{
		_parent = parent;
		// The two bridges mirror each other, each made of two adjacent columns (17–18 or 36–37) at
		// rows 13 and 18. Entries 1 and 3 are the cells used for effect and rail positions.
		_leftBridgeGrids = new List<Vector2>
		{
			new Vector2(17, 13),
			new Vector2(18, 13),
			new Vector2(17, 18),
			new Vector2(18, 18)
		};
		_rightBridgeGrids = new List<Vector2>
		{
			new Vector2(36, 13),
			new Vector2(37, 13),
			new Vector2(36, 18),
			new Vector2(37, 18)
		};
		_leftRailList = new List<GameObject>();
		_rightRailList = new List<GameObject>();
		_dirEffectList = new List<UIDirectionEffect>();
		_url = AssetPathUtil.GetOtherModel("Rail");
		// Rails are spawned only when the prefab finishes loading; a side that opens first gets
		// none.
		LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnRailLoadComplete);
	}

	public void Open(NPC mainTower)
	{
		// A tower right of the mirror column opens the right bridge, a tower left of it opens the
		// left bridge, and a tower exactly on it opens both.
		if (mainTower.GridPos.x > MapUtil.BATTLE_MIRROR_COL[1])
		{
			if (_rightBridgeGrids.Count > 0)
			{
				// The effect plays before the list is cleared because it reads entries 1 and 3 of
				// that list.
				PlayBridgeExplodeEffect(_rightBridgeGrids, true);
				MapData.Instance.ChangeGridsState(_rightBridgeGrids, GridNode.emGridType.Can_Place);
				_rightBridgeGrids.Clear();
				foreach (GameObject rightRail in _rightRailList)
				{
					rightRail.SetActive(false);
				}
				_rightRailList.Clear();
			}
		}
		else if (mainTower.GridPos.x < MapUtil.BATTLE_MIRROR_COL[1])
		{
			if (_leftBridgeGrids.Count > 0)
			{
				PlayBridgeExplodeEffect(_leftBridgeGrids, false);
				MapData.Instance.ChangeGridsState(_leftBridgeGrids, GridNode.emGridType.Can_Place);
				_leftBridgeGrids.Clear();
				foreach (GameObject leftRail in _leftRailList)
				{
					leftRail.SetActive(false);
				}
				_leftRailList.Clear();
			}
		}
		else
		{
			OpenAll();
		}
	}

	public void OpenAll()
	{
		if (_rightBridgeGrids.Count > 0 && _leftBridgeGrids.Count > 0)
		{
			// With both sides still closed, all eight cells go to a single ChangeGridsState call.
			List<Vector2> list = new List<Vector2>();
			list.AddRange(_leftBridgeGrids);
			list.AddRange(_rightBridgeGrids);
			MapData.Instance.ChangeGridsState(list, GridNode.emGridType.Can_Place);
		}
		else if (_rightBridgeGrids.Count > 0)
		{
			MapData.Instance.ChangeGridsState(_rightBridgeGrids, GridNode.emGridType.Can_Place);
		}
		else if (_leftBridgeGrids.Count > 0)
		{
			MapData.Instance.ChangeGridsState(_leftBridgeGrids, GridNode.emGridType.Can_Place);
		}
		if (_rightBridgeGrids.Count > 0)
		{
			PlayBridgeExplodeEffect(_rightBridgeGrids, true);
			foreach (GameObject rightRail in _rightRailList)
			{
				rightRail.SetActive(false);
			}
			_rightRailList.Clear();
		}
		if (_leftBridgeGrids.Count > 0)
		{
			PlayBridgeExplodeEffect(_leftBridgeGrids, false);
			foreach (GameObject leftRail in _leftRailList)
			{
				leftRail.SetActive(false);
			}
			_leftRailList.Clear();
		}
		// The lists are cleared last, after the effects have read them. Once they are empty, Open
		// and OpenAll do nothing more for either side.
		_rightBridgeGrids.Clear();
		_leftBridgeGrids.Clear();
	}

	public void Dispose()
	{
		// Removing the callback keeps a prefab that finishes loading later from spawning rails
		// after Dispose.
		LoaderManager.Unload(_url, OnRailLoadComplete);
		foreach (UIDirectionEffect dirEffect in _dirEffectList)
		{
			dirEffect.Dispose();
		}
		_dirEffectList.Clear();
		_leftRailList.Clear();
		_rightRailList.Clear();
		_leftBridgeGrids.Clear();
		_rightBridgeGrids.Clear();
	}

	/// <summary>
	/// Places two explosion effects and two direction markers at the cells in entries 1 and 3, so
	/// the list needs at least four entries. Each marker sits half a grid above its effect and is
	/// kept in _dirEffectList so Dispose can release it.
	/// </summary>
	private void PlayBridgeExplodeEffect(List<Vector2> bridgeGrids, bool isRight)
	{
		SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetCommonEffectPath(10006u));
		effect.SetParent(_parent);
		effect.Position = new Vector2(bridgeGrids[1].x * MapUtil.GRID_SIZE, bridgeGrids[1].y * MapUtil.GRID_SIZE);
		bool flip;
		// The flip depends on the local team's home battle index: 0 flips markers on both sides, 1
		// flips only the right side, and any other value flips neither.
		switch (TeamModel.Instance.GetHomeBattleIndex(TeamModel.Instance.MyTeamID))
		{
		case 0:
			flip = true;
			break;
		case 1:
			flip = isRight;
			break;
		default:
			flip = false;
			break;
		}
		UIDirectionEffect dirEffect = new UIDirectionEffect();
		dirEffect.Parent = BattleCommonManager.MapBottomUIRoot;
		dirEffect.Position = new Vector2(bridgeGrids[1].x * MapUtil.GRID_SIZE, bridgeGrids[1].y * MapUtil.GRID_SIZE + MapUtil.GRID_SIZE / 2);
		dirEffect.Show(flip);
		_dirEffectList.Add(dirEffect);
		SceneEffect effect2 = PoolManager.GetEffect(AssetPathUtil.GetCommonEffectPath(10006u));
		effect2.SetParent(_parent);
		effect2.Position = new Vector2(bridgeGrids[3].x * MapUtil.GRID_SIZE, bridgeGrids[3].y * MapUtil.GRID_SIZE);
		UIDirectionEffect dirEffect2 = new UIDirectionEffect();
		dirEffect2.Parent = BattleCommonManager.MapBottomUIRoot;
		dirEffect2.Position = new Vector2(bridgeGrids[3].x * MapUtil.GRID_SIZE, bridgeGrids[3].y * MapUtil.GRID_SIZE + MapUtil.GRID_SIZE / 2);
		dirEffect2.Show(flip);
		_dirEffectList.Add(dirEffect2);
	}

	private void OnRailLoadComplete(object prefab)
	{
		// Four rails per side are stacked along y at 4, 12, 20 and 28 grids, with an 8-grid step
		// starting at a 4-grid offset. A side that has already opened gets none.
		for (int i = 0; i < 4; i++)
		{
			if (_leftBridgeGrids.Count > 0)
			{
				// Each rail's x comes from entry 1 of its side's list, which is column 18 on the
				// left and 37 on the right, times GRID_SIZE.
				GameObject leftRail = GameObjectUtil.AddChild(_parent.gameObject, (GameObject)prefab);
				SpriteRenderer leftRenderer = leftRail.GetComponent<SpriteRenderer>();
				leftRenderer.sortingLayerName = LayerUtil.SORTING_LAYER_UNIT_BOTTOM;
				// An order of -30000 draws the left rail behind renderers with a higher order in
				// the same sorting layer.
				leftRenderer.sortingOrder = -30000;

				Transform leftTransform = leftRail.GetComponent<Transform>();
				leftTransform.localScale = new Vector3(100f, 100f, 1f);
				leftTransform.localPosition = new Vector2(_leftBridgeGrids[1].x * MapUtil.GRID_SIZE, i * 8 * MapUtil.GRID_SIZE + 4 * MapUtil.GRID_SIZE);
				_leftRailList.Add(leftRail);
			}
			if (_rightBridgeGrids.Count > 0)
			{
				GameObject rightRail = GameObjectUtil.AddChild(_parent.gameObject, (GameObject)prefab);
				SpriteRenderer rightRenderer = rightRail.GetComponent<SpriteRenderer>();
				rightRenderer.sortingLayerName = LayerUtil.SORTING_LAYER_UNIT_BOTTOM;
				Transform rightTransform = rightRail.GetComponent<Transform>();
				rightTransform.localScale = new Vector3(100f, 100f, 1f);
				rightTransform.localPosition = new Vector2(_rightBridgeGrids[1].x * MapUtil.GRID_SIZE, i * 8 * MapUtil.GRID_SIZE + 4 * MapUtil.GRID_SIZE);
				_rightRailList.Add(rightRail);
			}
		}
	}
}
