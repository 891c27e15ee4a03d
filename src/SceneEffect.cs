/*
 * Shows a pooled, one-shot visual effect. SetModelUrl loads the model and schedules Cache after
 * _destoryTime seconds. Play restarts every particle system and animator found on the loaded model
 * and schedules Cache again. When the model finishes loading, its renderers move to the
 * front-effect sorting layer and its particle systems and animators are collected for Play. Cache
 * gives the instance back to PoolManager under its model URL, and Dispose clears that timer before
 * releasing the model.
 */
using UnityEngine;


public class SceneEffect : BaseMapUnit
{
    private const string ANIM_STATE_NAME = "play";
    public SceneEffect()
    {
    }

	public virtual void SetModelUrl(string url)
    {
        _container.transform.localScale = new Vector3(30, 30, 1);
        LoadModel(url);
        SetTimeout.Start(Cache, _destoryTime, true); 
    }

   
    /// <summary>
    /// Seconds from SetModelUrl or Play until the effect is handed back to the pool.
    /// </summary>
    private float _destoryTime = 2f;

    private ParticleSystem[] _particleSystems;
    private Animator[] _animators;
    public void Play()
    {
        // Both arrays stay null until the model has loaded, so Play before then only schedules
        // Cache.
        if (_particleSystems != null)
        {
            foreach (ParticleSystem particle in _particleSystems)
            {
                particle.Play();
            }
        }
        if (_animators != null)
        {
            foreach (Animator animator in _animators)
            {
                // Restarts the "play" state on layer 0 from normalized time 0, so a reused effect
                // always starts from its first frame.
                animator.Play(ANIM_STATE_NAME, 0, 0);
            }
        }
        SetTimeout.Start(Cache, _destoryTime, true); 
    }

    protected override void OnModelLoadComplete(object content)
    {
        base.OnModelLoadComplete(content);

        Renderer[] renderers = _model.GetComponentsInChildren<Renderer>();
        if (renderers != null)
        {
            for (int i = 0, length = renderers.Length; i < length; i++)
            {
                renderers[i].sortingLayerName = LayerUtil.SORTING_LAYER_FRONT_EFFECT;
            }
        }


        _particleSystems = _model.GetComponentsInChildren<ParticleSystem>();
        _animators = _model.GetComponentsInChildren<Animator>();
    }

    public void Cache()
    {
        PoolManager.AddEffect(_modelUrl, this);
    }

    /// <summary>
    /// 卸载
    /// </summary>
    public override void Dispose()
    {
        // Stops a pending Cache call from returning this instance to the pool after it has been
        // disposed.
        SetTimeout.Clear(Cache);
        _particleSystems = null;
        _animators = null;
        base.Dispose();
    }
}
