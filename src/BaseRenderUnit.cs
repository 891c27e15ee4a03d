/*
 * Adds sprite sorting to map units. Every renderer of the loaded model goes on the scene-unit
 * sorting layer, and while Height is zero its order follows y, so lower units draw in front. A
 * positive Height replaces that with a fixed order.
 */
using UnityEngine;
using DG.Tweening;

public class BaseRenderUnit : BaseMapUnit {
	protected int _sortingOrder;
	protected int _height;
	protected string _sortingLayerName;
	protected Renderer[] _renderers;
	private int _renderCount;

	public BaseRenderUnit() {
		_sortingLayerName = LayerUtil.SORTING_LAYER_SCENE_UNIT;
	}

	public override Vector2 Position {
		get { return base.Position; }
		set {
			if (_height == 0) {
                // Example: y 12.5 gives order -125 and y -3 gives 30, so lower positions draw on
                // top.
                int order = (int)(value.y * -10);
                // Before the model loads, the order is only stored, and InitModel applies it
                // later.
                if (_renderers != null && _sortingOrder != order) {
                    for (int i = 0; i < _renderCount; i++) {
                        _renderers[i].sortingOrder = order;
                    }
                }
                _sortingOrder = order;
			}
			base.Position = value;
		}
	}

	public int Height {
		get { return _height; }
		set {
			_height = value;
			if (_height > 0) {
				if (_renderers != null) {
					for (int i = 0; i < _renderCount; i++) {
						_renderers[i].sortingOrder = _height;
					}
				}
			}
		}
	}

	protected override void OnModelLoadComplete(object content) {
		base.OnModelLoadComplete(content);
		InitModel();
	}

	protected virtual void InitModel() {
		_isInited = true;
		_renderers = _model.GetComponentsInChildren<Renderer>();
		if (_renderers != null) {
			_renderCount = _renderers.Length;
			for (int i = 0; i < _renderCount; i++) {
				Renderer render = _renderers[i];
				render.sortingLayerName = _sortingLayerName;
				// A height set before the model loaded keeps its fixed order.
				render.sortingOrder = _height > 0 ? _height : _sortingOrder;
			}
		}
	}
}
