/*
 * Base for objects placed on the map: it owns a container GameObject, loads a model into it
 * through LoaderManager, and keeps a cached grid cell in sync with its local position. Setting
 * Position moves the container, recomputes the column and row, and dispatches GIRD_CHANGE only
 * when the cell changes. Dispose unloads the model, drops listeners and destroys the container.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class BaseMapUnit : EventDispatcher {
	protected string _modelUrl;
	protected GameObject _container;
	protected GameObject _model;
	protected bool _isInited;
	protected string _name;
	protected Vector3 _position3 = new Vector3();
	protected Vector2 _position2 = new Vector2();
	protected Vector2 _gridPos = new Vector2();
	private Transform _parent;
	protected bool _isDispose;

	public BaseMapUnit() {
		_container = new GameObject();
		_container.name = this.GetType().FullName;
	}

	public void SetParent(Transform parent) {
		_parent = parent;
		_container.transform.SetParent(parent, false);
	}

	public GameObject Container {
		get { return _container; }
	}

	public Transform Parent {
		get { return _parent; }
	}

	public virtual void Update() {
	}
	
	public virtual void Dispose() {
		_isDispose = true;
        LoaderManager.Unload(_modelUrl, OnModelLoadComplete, null);
		RemoveAllEventListender();
		UnityEngine.Object.Destroy(_container);
	}

	public virtual Vector2 Position {
		get {
			// The value is read from the transform each time, so it follows the container even if
			// the container is moved directly.
			_position2.Set(_container.transform.localPosition.x, _container.transform.localPosition.y);
			return _position2;
		}
		set {
			_position2 = value;
			_position3.x = _position2.x;
			_position3.y = _position2.y;
			_container.transform.localPosition = _position3;
			int c = MapUtil.XPosToCol(_position2.x);
			int r = MapUtil.YPosToRow(_position2.y);
			// Example: moving within one cell fires no event, while crossing into a new column
			// does.
			if (_gridPos.x != c || _gridPos.y != r) {
				_gridPos.Set(c, r);
				DispatchEvent(new MapUnitEvent(MapUnitEvent.GIRD_CHANGE, null));
			}
		}
	}

	public Vector2 GridPos {
		get { return _gridPos; }
	}

	protected virtual void LoadModel(string url) {
		_modelUrl = url;
		LoaderManager.Load(url, EnumResouceType.GAMEOBJECT, OnModelLoadComplete, null);
	}

	protected virtual void OnModelLoadComplete(object content) {
		_isInited = true;
		_model = GameObjectUtil.AddChild(_container, (GameObject) content);
	}
}
