/*
 * Keeps static pools of reusable bullets, scene effects, GameObjects and UI blood bars, so that
 * released objects are parked under one shared root and handed out again instead of being rebuilt.
 * Setup must run before any other call, because it creates the root reference and every dictionary
 * that the other methods index into. Each Add method queues an object under a key and reparents it
 * to the root, and each Get method dequeues in first-in, first-out order. Effects are also tracked
 * in a playing list: GetEffect adds to it, AddEffect removes from it, and DisposeEffects clears
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PoolManager
{
    /// <summary>
    /// Transform that every returned object is reparented under; only Setup assigns it.
    /// </summary>
    private static Transform _root;
    private static Dictionary<string, Queue<Bullet>> _bulletCache;      // 缓存池中会隐藏在场景中未使用的子弹
    private static Dictionary<string, Queue<GameObject>> _gameObjectCache;      // 缓存池中会隐藏在场景中未使用的GameObject
    private static Dictionary<string, Queue<GameObject>> _battleGOCache;        // 战斗场景中为了优化性能的GameObject
    private static Dictionary<string, Queue<SceneEffect>> _sceneEffectCache;    // 缓存池中会隐藏在场景中未使用的特效
    private static Dictionary<int, Queue<UIBloodBar>> _bloodBarCache;           //缓存池中，我方战斗力显示UIBloodBar
    private static Dictionary<int, Queue<UIBloodBar>> _enemyBloodBarCache;      //缓存池中，对手方战斗力显示UIBloodBar
    /// <summary>
    /// Effects handed out by GetEffect and not yet returned through AddEffect.
    /// </summary>
    private static List<SceneEffect> _playingEffectList;        // 正在播放的特效

    /// <summary>
    /// Replaces every collection with an empty one, so a second call drops references to already
    /// pooled objects without disposing them.
    /// </summary>
    public static void Setup(Transform poolRoot)
    {
        _root = poolRoot;
        _bulletCache = new Dictionary<string, Queue<Bullet>>();
        _battleGOCache = new Dictionary<string, Queue<GameObject>>();
        _gameObjectCache = new Dictionary<string, Queue<GameObject>>();
        _sceneEffectCache = new Dictionary<string, Queue<SceneEffect>>();
        _playingEffectList = new List<SceneEffect>();
        _bloodBarCache = new Dictionary<int, Queue<UIBloodBar>>();
        _enemyBloodBarCache = new Dictionary<int, Queue<UIBloodBar>>();
    }

    /// <summary>
    /// The queue for a url is created lazily on the first add, and later adds with the same url
    /// append to it.
    /// </summary>
    public static void AddBullet(string url, Bullet bullet)
    {
        Queue<Bullet> list;
        if (_bulletCache.ContainsKey(url))
        {
            list = _bulletCache[url];
        }
        else
        {
            list = new Queue<Bullet>();
            _bulletCache.Add(url, list);
        }
        list.Enqueue(bullet);
        bullet.SetParent(_root);
    }

    /// <summary>
    /// Returns null when the url was never pooled or its queue is empty, so the caller must build a
    /// bullet itself; unlike GetEffect, nothing is created here.
    /// </summary>
    public static Bullet GetBullet(string url)
    {
        Bullet bullet = null;
        if (_bulletCache.ContainsKey(url))
        {
            Queue<Bullet> list = _bulletCache[url];
            if (list.Count > 0)
            {
                bullet = list.Dequeue();
            }
        }
        return bullet;
    }

    public static void DisposeBullets()
    {
        foreach (Queue<Bullet> list in _bulletCache.Values)
        {
            // The count is read once because each Dequeue shrinks Count, which would end a loop
            // bound to list.Count early. The emptied queues stay in the dictionary for later
            // reuse.
            int cnt = list.Count;
            for (int i = 0; i < cnt; i++)
            {
                Bullet bullet = list.Dequeue();
                bullet.Dispose(false);
            }
        }
    }

    public static void AddEffect(string url, SceneEffect effect)
    {
        // Taking the effect off the playing list keeps DisposeEffects from disposing it twice,
        // once from the list and once from its queue.
        if (_playingEffectList.Contains(effect))
        {
            _playingEffectList.Remove(effect);
        }
        Queue<SceneEffect> list;
        if (_sceneEffectCache.ContainsKey(url))
        {
            list = _sceneEffectCache[url];
        }
        else
        {
            list = new Queue<SceneEffect>();
            _sceneEffectCache.Add(url, list);
        }
        list.Enqueue(effect);
        effect.SetParent(_root);
    }

    public static SceneEffect GetEffect(string url)
    {
        SceneEffect effect = null;
        if (_sceneEffectCache.ContainsKey(url))
        {
            Queue<SceneEffect> list = _sceneEffectCache[url];
            if (list.Count > 0)
            {
                effect = list.Dequeue();
                // A reused effect is restarted here; a newly built one below only gets its model
                // url, with no Play call in this method.
                effect.Play();
            }
        }
        if (effect == null)
        {
            effect = new SceneEffect();
            effect.SetModelUrl(url);
        }
        // Both reused and new effects are tracked, so the result is never null.
        _playingEffectList.Add(effect);

        return effect;
    }

    public static void DisposeEffects()
    {
        // Playing effects are disposed first and the list is cleared; queued effects are then
        // drained, but their url keys remain.
        foreach (SceneEffect effect in _playingEffectList)
        {
            effect.Dispose();
        }
        _playingEffectList.Clear();
        foreach (Queue<SceneEffect> list in _sceneEffectCache.Values)
        {
            int cnt = list.Count;
            for (int i = 0; i < cnt; i++)
            {
                SceneEffect effect = list.Dequeue();
                effect.Dispose();
            }
        }
    }

    public static void AddBattleGameObject(string url, GameObject go)
    {
        Queue<GameObject> list;
        if (_battleGOCache.ContainsKey(url))
        {
            list = _battleGOCache[url];
        }
        else
        {
            list = new Queue<GameObject>();
            _battleGOCache.Add(url, list);
        }
        list.Enqueue(go);
        // Passing false keeps the object's local position, rotation and scale rather than its
        // world placement.
        go.transform.SetParent(_root, false);
    }

    public static GameObject GetBattleGameObject(string url)
    {
        GameObject go = null;
        if (_battleGOCache.ContainsKey(url))
        {
            Queue<GameObject> list = _battleGOCache[url];
            if (list.Count > 0)
            {
                go = list.Dequeue();
            }
        }
        return go;
    }

    public static void DisposeBattleGameObjects()
    {
        foreach (Queue<GameObject> list in _battleGOCache.Values)
        {
            int cnt = list.Count;
            for (int i = 0; i < cnt; i++)
            {
                GameObject item = list.Dequeue();
                // Unity destroys the object at the end of the current frame, not immediately.
                GameObject.Destroy(item);
            }
        }
    }

    /// <summary>
    /// Kept apart from the battle cache, so DisposeBattleGameObjects leaves these objects pooled.
    /// </summary>
    public static void AddGameObject(string url, GameObject go)
    {
        Queue<GameObject> list;
        if (_gameObjectCache.ContainsKey(url))
        {
            list = _gameObjectCache[url];
        }
        else
        {
            list = new Queue<GameObject>();
            _gameObjectCache.Add(url, list);
        }
        list.Enqueue(go);
        go.transform.SetParent(_root, false);
    }
    public static GameObject GetGameObject(string url)
    {
        GameObject go = null;
        if (_gameObjectCache.ContainsKey(url))
        {
            Queue<GameObject> list = _gameObjectCache[url];
            if (list.Count > 0)
            {
                go = list.Dequeue();
            }
        }
        return go;
    }

    public static void AddBloodBar(int teamID, UIBloodBar bloodBar)
    {
        Dictionary<int, Queue<UIBloodBar>> dic;
        // Teams for which IsUpTeam is true use the enemy cache.
        if (TeamModel.Instance.IsUpTeam(teamID))
        {
            dic = _enemyBloodBarCache;
        }
        else
        {
            dic = _bloodBarCache;
        }

        // The key is the home battle index, not the team ID, so if teams 3 and 7 both map to index
        // 1, their bars share one queue.
        int battleIndex = TeamModel.Instance.GetHomeBattleIndex(teamID);
        Queue<UIBloodBar> list;
        if (dic.ContainsKey(battleIndex))
        {
            list = dic[battleIndex];
        }
        else
        {
            list = new Queue<UIBloodBar>();
            dic.Add(battleIndex, list);
        }
        list.Enqueue(bloodBar);
        // The root is assigned through the Parent property rather than a SetParent call.
        bloodBar.Parent = _root;
    }

    public static UIBloodBar GetBloodBarUI(int teamID)
    {
        UIBloodBar bloodBar = null;
        Dictionary<int, Queue<UIBloodBar>> dic;
        if (TeamModel.Instance.IsUpTeam(teamID))
        {
            dic = _enemyBloodBarCache;
        }
        else
        {
            dic = _bloodBarCache;
        }
        int battleIndex = TeamModel.Instance.GetHomeBattleIndex(teamID);
        if (dic.ContainsKey(battleIndex))
        {
            Queue<UIBloodBar> list = dic[battleIndex];
            if (list.Count > 0)
            {
                bloodBar = list.Dequeue();
                // A reused bar may have belonged to another team with the same battle index, so it
                // is rebound to the requesting team; a new bar gets the team ID through its
                // constructor.
                bloodBar.SetTeamID(teamID);
            }
        }
        if (bloodBar == null)
        {
            bloodBar = new UIBloodBar(teamID);
        }
        return bloodBar;
    }
}
