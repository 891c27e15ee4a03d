/*
 * Asset loader. Load queues a request and its callback runs from a later Update, never inside Load:
 * GAMEOBJECT gives the prefab from Resources (callers instantiate it), BINARY the bytes of the file
 * at url. Several requests for one url each get called back; a loaded asset is kept until UnloadAll.
 * Unload drops a request that has not been called back yet, so a disposed owner is not called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class LoaderManager
{
    private class Request
    {
        public string url;
        public EnumResouceType type;
        public Action<object> onComplete;
    }

    private static Dictionary<string, object> _assets = new Dictionary<string, object>();
    private static List<Request> _requests = new List<Request>();

    public static void Setup()
    {
        UnloadAll();
    }

    /// <param name="onError">kept for the four-argument call form; no caller passes one</param>
    public static void Load(string url, EnumResouceType type, Action<object> onComplete, Action<object> onError = null)
    {
        Request req = new Request();
        req.url = url;
        req.type = type;
        req.onComplete = onComplete;
        _requests.Add(req);
    }

    public static void Update()
    {
        // Requests made by these callbacks wait for the next Update.
        foreach (Request req in _requests.ToArray())
        {
            // False when an earlier callback of this loop unloaded it.
            if (!_requests.Remove(req))
            {
                continue;
            }
            object asset;
            if (!_assets.TryGetValue(req.url, out asset))
            {
                asset = req.type == EnumResouceType.BINARY ? (object)File.ReadAllBytes(req.url) : Resources.Load(req.url);
                _assets[req.url] = asset;
            }
            req.onComplete(asset);
        }
    }

    public static void Unload(string url, Action<object> onComplete, Action<object> onError = null)
    {
        _requests.RemoveAll(req => req.url == url && req.onComplete == onComplete);
    }

    public static void UnloadAll()
    {
        _requests.Clear();
        _assets.Clear();
    }
}
