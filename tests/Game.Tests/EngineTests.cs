using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The engine and plug-in behaviours the jobs rest on, through the game's own code.</summary>
public class EngineTests
{
	const string MainScene = "GameMainScene";
	const string QQPanel = "UI_ROOT/UI/ATTENTION_QQ_PANEL(Clone)";

	static void BootToMainScene()
	{
		TestGame.Boot(offline: true);
		TestGame.RunUntil(() => Program.Find(MainScene) != null, 5, MainScene);
	}

	[Fact]
	public void BootRunsCleanThroughMainEntryToTheMainScene()
	{
		LoginManager.PORT = 0;
		TestGame.Boot(offline: true, httpPort: 18765);
		// The boot scene's load ran MainEntry.Awake (Bugly, Umeng, the loading root): SceneLoadingManager.Setup uses the
		// dispatcher its component makes in Awake on the line after AddComponent, then hides the root.
		Assert.Empty(EngineHost.Exceptions);
		Assert.True(MainEntry.Instance != null);
		Assert.Null(Program.Find("LoadingRoot"));
		// Start runs on the first frame and shows the loading screen; it waits for the WWW of Main.xml until a later frame.
		Program.Frame();
		Assert.NotNull(Program.Find("LoadingRoot"));
		Assert.Equal(0u, LoginManager.PORT);
		Program.Frame();
		Assert.Equal(18765u, LoginManager.PORT);
		// The bar fills, COMPLETE loads GameMainScene: MainEntry's object, javaObject and the loading root are kept,
		// and GameMainScene.Awake finds "Canvas/Bg" under the second root named Canvas.
		TestGame.RunUntil(() => Program.Find(MainScene) != null, 5, MainScene);
		Assert.Equal(new[] { "Canvas", "LoadingRoot", "javaObject", "UI_ROOT", "Canvas", MainScene },
			Array.ConvertAll(EngineHost.Roots(), r => r.name));
		Assert.NotNull(Program.Find("Canvas/InfoTxt"));
		Assert.NotNull(Program.Find("Canvas/Bg"));
		// SceneLoadingManager's SetTimeout hides the loading screen half a second after COMPLETE.
		TestGame.Run(0.45f);
		Assert.NotNull(Program.Find("LoadingRoot"));
		TestGame.Run(0.1f);
		Assert.Null(Program.Find("LoadingRoot"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ClosedPanelIsDestroyedAtFrameEndAndShowMakesANewOne()
	{
		BootToMainScene();
		Program.RunLine("click GameMainScene/Buttons/qqBtn");
		AttentionQQPanel first = Program.Find(QQPanel).GetComponent<AttentionQQPanel>();
		// The panel's prefab is lenient like a placeholder: the close button its Awake looked up was made blank.
		Program.RunLine("click " + QQPanel + "/main/closeBtn");
		Assert.True(first.IsHide);
		Assert.True(first != null);
		Program.Frame();
		Assert.True(first == null);
		Assert.Null(Program.Find(QQPanel));
		// ModuleManager replaces the module that compares equal to null by the new clone's.
		Program.RunLine("click GameMainScene/Buttons/qqBtn");
		AttentionQQPanel second = Program.Find(QQPanel).GetComponent<AttentionQQPanel>();
		Assert.NotSame(first, second);
		Assert.False(second.IsHide);
		// Shown again while open: the same panel, and the new clone is not left behind.
		Program.RunLine("click GameMainScene/Buttons/qqBtn");
		Program.Frame();
		Assert.Same(second, Program.Find(QQPanel).GetComponent<AttentionQQPanel>());
		Assert.DoesNotContain(EngineHost.Roots(), r => r.name == "ATTENTION_QQ_PANEL(Clone)");
		// A resource with no file nor builder (MainEntry's UIContainer prefab) is a lenient placeholder;
		// an object the game makes with new GameObject() (javaObject) stays strict.
		Assert.NotNull(Global.UIContainerPrefab.transform.Find("a/b"));
		Assert.Null(GameObject.Find("javaObject").transform.Find("a/b"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SetTimeoutAndSetIntervalRunOnTheGameClockUntilCleared()
	{
		BootToMainScene();
		TestGame.Run(1);
		float start = Time.time, fired = -1;
		int ticks = 0;
		Action once = () => fired = Time.time;
		Action tick = () => ticks++;
		SetTimeout.Start(once, 1f);
		SetInterval.Start(tick, 0.5f);
		TestGame.Run(0.9f);
		Assert.Equal(-1, fired);
		Assert.Equal(1, ticks);
		TestGame.Run(1.2f);
		Assert.InRange(fired - start, 1f, 1f + Program.Step + 0.001f);
		Assert.Equal(4, ticks);
		// Clear destroys the interval's component at the end of the frame; it ticks no more.
		SetInterval component = MainEntry.Instance.GetComponent<SetInterval>();
		SetInterval.Clear(tick);
		Assert.True(component != null);
		Program.Frame();
		Assert.True(component == null);
		Assert.Null(MainEntry.Instance.GetComponent<SetTimeout>());
		TestGame.Run(2);
		Assert.Equal(4, ticks);
		// A timeout cleared before it is due never runs.
		fired = -1;
		SetTimeout.Start(once, 0.5f);
		TestGame.Run(0.2f);
		SetTimeout.Clear(once);
		TestGame.Run(1);
		Assert.Equal(-1, fired);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AttackStateRaisesKeyFrameAndCompleteOncePerPlay()
	{
		BootToMainScene();
		// As NPC: the container carries the AnimationController, the model loaded from Resources its Animator.
		GameObject container = new GameObject("npc");
		AnimationController control = container.AddComponent<AnimationController>();
		GameObject model = container.AddChild((GameObject)Resources.Load(AssetPathUtil.GetNPCModel(1001)));
		Animator animator = model.GetComponent<Animator>();
		control.SetAnimator(animator);
		control.KeyTime = 0.41f;
		List<string> events = new List<string>();
		List<float> times = new List<float>();
		control.AddEventListener(AnimationEvent.KEY_FRAME, e => { events.Add("key"); times.Add(animator.GetCurrentAnimatorStateInfo(0).normalizedTime); });
		control.AddEventListener(BaseEvent.COMPLETE, e => { events.Add("complete"); times.Add(animator.GetCurrentAnimatorStateInfo(0).normalizedTime); });
		for (int play = 0; play < 2; play++)
		{
			control.Play(MotionState.ATTACK, 2);
			TestGame.Run(1.5f);
			Assert.Equal(new[] { "key", "complete" }, events);
			Assert.InRange(times[0], 0.41f, 0.41f + Program.Step);
			Assert.InRange(times[1], 1f, 1f + Program.Step);
			events.Clear();
			times.Clear();
		}
		// A run state carries no behaviour.
		control.Play(MotionState.RUN, 2);
		TestGame.Run(1.5f);
		Assert.Empty(events);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OfflineBattleMapPanEndsByItsTweenOrAClickThatKillsIt()
	{
		foreach (bool click in new[] { false, true })
		{
			TestGame.Boot(offline: true);
			// Past the boot's loading-screen timers, which would hide the battle's loading screen.
			TestGame.Run(3);
			Program.RunLine("click GameMainScene/LoginBG/LoginBtn");
			Func<float> mapX = () => Program.Find("MAP_ROOT/Map/BgTex").transform.localPosition.x;
			TestGame.RunUntil(() => Program.Find("MAP_ROOT/Map/BgTex") != null && mapX() != 0, 10, "map pan");
			float panStart = Time.time - Program.Step;
			int completes = 0;
			BattleCommonManager.currentMap.AddEventListener(BaseEvent.COMPLETE, e => completes++);
			// The battle scene replaced the main scene's roots; MainEntry's object is kept.
			Assert.Null(Program.Find(MainScene));
			Assert.Null(Program.Find("Canvas/Bg"));
			Assert.NotNull(Program.Find("Canvas/InfoTxt"));
			// BattleStage.OnShowMapComplete starts the battle, which shows the unit UI hidden during the pan.
			Assert.Null(Program.Find("UI_ROOT/UI/BattleUnitUI"));
			if (click)
			{
				// A click during the pan kills the tween and jumps home: the map stays put and no second COMPLETE comes.
				TestGame.Run(1);
				Program.RunLine("click MAP_ROOT/Map");
				Assert.NotNull(Program.Find("UI_ROOT/UI/BattleUnitUI"));
				float home = mapX();
				TestGame.Run(5);
				Assert.Equal(home, mapX());
			}
			else
			{
				TestGame.RunUntil(() => Program.Find("UI_ROOT/UI/BattleUnitUI") != null, 6, "the pan's COMPLETE");
				Assert.InRange(Time.time - panStart, 4f - Program.Step, 4f + 2 * Program.Step);
				TestGame.Run(2);
			}
			Assert.Equal(1, completes);
			Assert.Empty(EngineHost.Exceptions);
		}
	}

	[Fact]
	public void AudioDecodersRoundTripAToneWithinTheCodecsError()
	{
		TestGame.Reset(offline: true);
		float[] tone = new float[1600];
		for (int i = 0; i < tone.Length; i++)
			tone[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * i / 8000.0);
		foreach ((bool isNew, float error) in new[] { (true, 0.02f), (false, 1e-4f) })
		{
			AudioDecoder decoder = AudioDecoder.Create(isNew);
			float[] back = decoder.DecompressAudioData(decoder.CompressAudioData(tone));
			Assert.Equal(tone.Length, back.Length);
			for (int i = 0; i < tone.Length; i++)
				Assert.True(Math.Abs(back[i] - tone[i]) < error, "codec isNew=" + isNew + " sample " + i + ": " + back[i] + " for " + tone[i]);
		}
	}
}
