using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules of the core classes that boot, menu and battle rest on.</summary>
public class CoreTests
{
	class Npc
	{
		public int Hits;
		public void OnKeyFrame(BaseEvent evt) { Hits++; }
	}

	[Fact]
	public void DispatchWhileListenersRemoveThemselvesAndEqualListenerKeptOnce()
	{
		TestGame.Reset(offline: true);
		// As MainEntry.OnLoginSuccess: a listener removes itself and another one while it is being called.
		EventDispatcher d = new EventDispatcher();
		List<string> calls = new List<string>();
		Action<BaseEvent> onError = e => calls.Add("error");
		Action<BaseEvent> next = e => calls.Add("next");
		Action<BaseEvent> onSuccess = null;
		onSuccess = e =>
		{
			calls.Add("success");
			d.RemoveEventListener("loginError", onError);
			d.RemoveEventListener("loginSuccess", onSuccess);
		};
		d.AddEventListener("loginError", onError);
		d.AddEventListener("loginSuccess", onSuccess);
		d.AddEventListener("loginSuccess", next);
		d.DispatchEvent(new BaseEvent("loginSuccess"));
		d.DispatchEvent(new BaseEvent("loginSuccess"));
		d.DispatchEvent(new BaseEvent("loginError", "x"));
		Assert.Equal(new[] { "success", "next", "next" }, calls);
		Assert.False(d.HasEventListener("loginError"));

		// As AttackAction.Start on every attack: the same method added again is kept once, and ShootAction's
		// removal of a COMPLETE listener that was never added does nothing.
		AnimationController anim = new GameObject("npc").AddComponent<AnimationController>();
		Npc npc = new Npc();
		anim.AddEventListener(AnimationEvent.KEY_FRAME, npc.OnKeyFrame);
		anim.AddEventListener(AnimationEvent.KEY_FRAME, npc.OnKeyFrame);
		anim.RemoveEventListener(BaseEvent.COMPLETE, npc.OnKeyFrame);
		anim.DispatchEvent(new AnimationEvent(AnimationEvent.KEY_FRAME));
		Assert.Equal(1, npc.Hits);
		// One removal (AttackAction.Stop) leaves none.
		anim.RemoveEventListener(AnimationEvent.KEY_FRAME, npc.OnKeyFrame);
		anim.DispatchEvent(new AnimationEvent(AnimationEvent.KEY_FRAME));
		Assert.Equal(1, npc.Hits);
		Assert.False(anim.HasEventListener(AnimationEvent.KEY_FRAME));
	}

	[Fact]
	public void LoaderCallsBackFromUpdateOnlyAndUnloadStopsAPendingCallback()
	{
		string root = TestGame.Reset(offline: true);
		Scenes.Register();
		AssetPathUtil.Setup();
		LoaderManager.Setup();
		string config = AssetPathUtil.GetConfigPath("NPC");
		string model = AssetPathUtil.GetNPCModel(666);
		List<string> calls = new List<string>();
		object bytes = null, prefab = null;
		Action<object> config1 = data => { calls.Add("config1"); bytes = data; };
		Action<object> config2 = data => calls.Add("config2");
		Action<object> disposed = data => calls.Add("disposed");
		Action<object> again = data => calls.Add("again");
		Action<object> onModel = data =>
		{
			calls.Add("model");
			prefab = data;
			// A request made from a callback waits for the next Update, even for a loaded url.
			LoaderManager.Load(config, EnumResouceType.BINARY, again);
		};
		LoaderManager.Load(config, EnumResouceType.BINARY, config1);
		LoaderManager.Load(config, EnumResouceType.BINARY, config2);
		LoaderManager.Load(model, EnumResouceType.GAMEOBJECT, disposed, null);
		LoaderManager.Load(model, EnumResouceType.GAMEOBJECT, onModel);
		Assert.Empty(calls);

		// A disposed owner (BaseMapUnit.Dispose) drops its pending callback; null and unknown urls are fine.
		LoaderManager.Unload(model, disposed, null);
		LoaderManager.Unload(null, disposed);
		LoaderManager.Unload("Prefabs/none", config1);
		LoaderManager.Update();
		Assert.Equal(new[] { "config1", "config2", "model" }, calls);
		Assert.Equal(File.ReadAllBytes(Path.Combine(root, "Assets", "StreamingAssets", "Config", "NPC.bytes")), (byte[])bytes);
		// The prefab itself: callers instantiate it.
		Assert.Same(Resources.Load(model), prefab);

		LoaderManager.Update();
		LoaderManager.Update();
		Assert.Equal(new[] { "config1", "config2", "model", "again" }, calls);
	}

	[Fact]
	public void BootReadsTheTowerRecordsAndTheNameTables()
	{
		TestGame.Boot(offline: true);
		TestGame.RunUntil(() => ConfigManager.NpcConfig != null && ConfigManager.NpcConfig.NpcDic != null, 10, "the NPC table");
		Assert.Empty(EngineHost.Exceptions);

		NPCDef main = ConfigManager.NpcConfig.GetNpcDef(66601);
		Assert.Equal("主塔", main.name);
		Assert.Equal(3000u, main.hp);
		Assert.Equal(new Vector2(0, 120), main.hpBarPos);
		Assert.Equal(90u, main.damage);
		Assert.Equal(1f, main.attackInterval);
		Assert.Equal(7f, main.guardRange);
		Assert.Equal(7u, main.targetType);
		Assert.Equal(666u, main.modelID);
		Assert.Equal(5, main.shootPos.Count);
		Assert.Equal(new Vector2(20, 85), main.shootPos[1]);
		Assert.Equal(new Vector2(0, 40), main.damagePos);
		Assert.Equal(new List<uint> { 10011 }, main.abilityIDList);
		Assert.Equal("7", main.shootRange);
		Assert.Equal("90", main.propDict[2].value);
		Assert.Equal(777u, ConfigManager.NpcConfig.GetNpcDef(77701).modelID);
		NPCDef side = ConfigManager.NpcConfig.GetNpcDef(88801);
		Assert.Equal(1800u, side.hp);
		Assert.Equal(6.5f, side.guardRange);
		Assert.Equal("6.5", side.shootRange);
		Assert.Equal(999u, ConfigManager.NpcConfig.GetNpcDef(99901).modelID);
		// A record with an id and an empty ability field reads with no abilities.
		byte[] record = new byte[1024];
		record[0] = 5;
		ByteArray buffer = new ByteArray();
		buffer.WriteBytes(record);
		NPCDef bare = new NPCDef();
		bare.Read(buffer);
		Assert.Equal(5u, bare.id);
		Assert.Empty(bare.abilityIDList);

		// GetName joins a first part and a last part of the shipped name tables, in the game's language.
		List<NameConfig> rows = NameConfig.Get().Values.ToList();
		for (int i = 0; i < 20; i++)
		{
			string name = StringUtil.GetName();
			Assert.DoesNotContain("name_", name);
			Assert.Contains(rows, a => rows.Any(b =>
				name == LanguageManager.GetLanguage(a.NameKey1) + LanguageManager.GetLanguage(b.NameKey2)));
		}

		// Traditional Chinese reads the TChinese column, by either lookup.
		LanguageConfig.Get("name_first_1").TChinese = "飛翔的";
		LanguageManager.currLanguage = SystemLanguage.ChineseTraditional;
		try
		{
			Assert.Equal("飛翔的", LanguageManager.GetLanguage("name_first_1"));
			Assert.Equal("飛翔的", LanguageManager.GetLanguage((object)"name_first_1"));
		}
		finally
		{
			LanguageManager.currLanguage = SystemLanguage.Chinese;
		}
	}

	[Fact]
	public void WatchFormatShowsMinutesAndSeconds()
	{
		Assert.Equal("03:00", StringUtil.WatchFormat(180));
		Assert.Equal("01:05", StringUtil.WatchFormat(65));
		Assert.Equal("00:00", StringUtil.WatchFormat(0));
	}
}
