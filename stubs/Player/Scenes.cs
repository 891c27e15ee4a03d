// Part of the start program (it does the host's part): the one table of what the scenes and prefabs hold of the game's
// own scripts. Everything else the game loads is a blank placeholder that the engine stand-in makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The first scene (the game never names it).</summary>
	public const string Boot = "Boot";

	// One line per object: its path, then its components. Every object is a UI object (RectTransform) with its pivot at
	// the bottom left, where the code's layout puts the origin (the map's background pans from x 0). "inactive"
	// leaves it inactive. Scene paths start at a root; prefab paths at the prefab's root ".", and a prefab is lenient
	// like a placeholder (children the code asks for are made blank). An Image listed gets a blank sprite.
	// A StateMachineBehaviour goes on the Animator's attack states (MotionState.ATTACK + direction 0-4).
	// BattleStage finds its unit layer by the bare name "Objects": the map's, so MAP_ROOT comes first.
	static readonly Dictionary<string, string> scenes = new Dictionary<string, string>
	{
		[Boot] = @"
			Canvas                                      Canvas MainEntry
			Canvas/InfoTxt                              Text
			Canvas/PoolRoot                             inactive
			LoadingRoot                                 Canvas
			LoadingRoot/Text                            Text
			LoadingRoot/Bar                             Image
			LoadingRoot/multiImg                        Image
			LoadingRoot/singleImg                       Image",
		["GameMainScene"] = @"
			UI_ROOT/UI
			Canvas/Bg                                   Image
			GameMainScene                               Canvas GameMainScene
			GameMainScene/LoginBG/InputBg/UserNameLb    InputField
			GameMainScene/LoginBG/InputBg/PassWordLb    InputField
			GameMainScene/LoginBG/InputBg/RandomBtn     Button
			GameMainScene/LoginBG/LoginBtn              Button
			GameMainScene/Buttons/cardBtn               Button
			GameMainScene/Buttons/qqBtn                 Button",
		["BattleMapScene"] = @"
			MAP_ROOT/Map
			MAP_ROOT/Map/BgTex                          RawImage
			MAP_ROOT/Map/BgTex/MapGrids
			MAP_ROOT/Map/BgTex/Objects
			MAP_ROOT/Map/BgTex/BottomUI
			UI_ROOT/UI/BattleUnitUI",
	};

	static readonly Dictionary<string, string> prefabs = new Dictionary<string, string>
	{
		["Prefabs/Model/Panel/MY_CARD_PANEL"] = ".  MyCardPanel",
		["Prefabs/Model/Panel/CARD_INFO_PANEL"] = @"
			.                                           CardInfoPanel
			Content/CardContainer/CardItem              CardItem",
		["Prefabs/Model/Panel/ATTENTION_QQ_PANEL"] = @"
			.                                           AttentionQQPanel
			main/codeImg                                Image",
		["Prefabs/Model/NPC/*"] = ".  SpriteRenderer Animator AnimatorStateBehavior",
	};

	static readonly MethodInfo addComponent = typeof(GameObject).GetMethods().First(m => m.Name == "AddComponent" && m.IsGenericMethod);

	/// <summary>Registers the scenes and prefabs above, and the map's background at the map's size.</summary>
	public static void Register()
	{
		foreach (KeyValuePair<string, string> s in scenes)
			EngineHost.RegisterScene(s.Key, () => Build(null, s.Value));
		foreach (KeyValuePair<string, string> p in prefabs)
			EngineHost.RegisterPrefab(p.Key, () => Build(new GameObject(Path.GetFileName(p.Key.TrimEnd('/', '*'))), p.Value));
		// Xml/1001 names the background map1001: 55 x 32 cells of 30 px with MapUtil.MAP_OFFSET as the margin on each side.
		EngineHost.RegisterAsset("MapTex/map1001", new Texture2D(
			MapUtil.COL_GRID_TOTAL * MapUtil.GRID_SIZE + 2 * (int)MapUtil.MAP_OFFSET.x,
			MapUtil.ROW_GRID * MapUtil.GRID_SIZE + 2 * (int)MapUtil.MAP_OFFSET.y));
	}

	static GameObject Build(GameObject root, string table)
	{
		Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
		if (root != null)
		{
			root.AddComponent<RectTransform>().pivot = new Vector2(0, 0);
			made["."] = root;
		}
		foreach (string line in table.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			GameObject go = Get(words[0], made);
			foreach (string word in words.Skip(1))
			{
				if (word == "inactive")
					go.SetActive(false);
				else
					Add(go, TypeOf(word));
			}
		}
		if (root != null)
			EngineHost.SetLenient(root, true);
		return root;
	}

	static GameObject Get(string path, Dictionary<string, GameObject> made)
	{
		if (made.TryGetValue(path, out GameObject go))
			return go;
		int slash = path.LastIndexOf('/');
		GameObject parent = slash < 0 ? made.GetValueOrDefault(".") : Get(path.Substring(0, slash), made);
		go = new GameObject(path.Substring(slash + 1));
		go.AddComponent<RectTransform>().pivot = new Vector2(0, 0);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return made[path] = go;
	}

	static void Add(GameObject go, Type type)
	{
		if (typeof(StateMachineBehaviour).IsAssignableFrom(type))
		{
			string[] attack = Enumerable.Range(0, 5).Select(d => (MotionState.ATTACK + d).ToString()).ToArray();
			go.GetComponent<Animator>().AddBehaviour((StateMachineBehaviour)Activator.CreateInstance(type), attack);
			return;
		}
		object c = addComponent.MakeGenericMethod(type).Invoke(go, null);
		if (c is Image image)
			image.sprite = Resources.Load<Sprite>(go.name);
	}

	static Type TypeOf(string name)
	{
		Assembly engine = typeof(GameObject).Assembly;
		return typeof(MainEntry).Assembly.GetType(name) ?? engine.GetType("UnityEngine." + name) ?? engine.GetType("UnityEngine.UI." + name)
			?? throw new ArgumentException("unknown component " + name);
	}
}
