using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The card library screen (MyCardPanel) against the stand-in team server, and the QQ panel.</summary>
public class CardLibraryTests
{
	const string Panel = "UI_ROOT/UI/MY_CARD_PANEL(Clone)", Content = Panel + "/Mask/Content";
	const string Deck = "FightCardContainer", Library = "CardLibraryContainer/CardContainer";
	const string Detail = Content + "/DetailCardItem(Clone)/Btns/";

	static Transform At(string path) => Program.Find(path)?.transform;

	/// <summary>The card ids a container of the panel shows, in slot order.</summary>
	static List<uint> Ids(string container)
	{
		Transform t = At(Content + "/" + container);
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).GetComponent<CardItem>().Info.ID).ToList();
	}

	static GameObject Card(string container, int slot) => At(Content + "/" + container).GetChild(slot).gameObject;

	static bool Tab(int i) => At(Content + "/title_bg/labels/Label_" + i).GetComponent<SquareTab>().Selected;

	static bool Active(string path) => Program.Find(path) != null;

	/// <summary>Runs frames until the condition holds, pausing so the server's answers arrive.</summary>
	static void Wait(Func<bool> condition, string what) => TestGame.RunUntil(condition, 30, what, 5);

	static void OpenMenu()
	{
		TestGame.Boot(offline: true, ai: false);
		Wait(() => Active("GameMainScene/Buttons/cardBtn"), "main menu");
	}

	/// <summary>Boots online, clicks the card button and waits for the hero list.</summary>
	static void OpenLibrary()
	{
		TestGame.BootOnlineToMenu();
		Program.RunLine("click GameMainScene/Buttons/cardBtn");
		Wait(() => At(Content + "/" + Deck)?.childCount == 8, "the hero list");
	}

	/// <summary>The panel shows group g: its 8 cards, the other owned cards and their mean water cost.</summary>
	static void AssertShows(int g)
	{
		List<uint> deck = Ids(Deck);
		Assert.Equal(CardLibraryManager.GetGroupCards((uint)g), deck);
		Assert.Equal(8, deck.Distinct().Count());
		Assert.Equal(CardLibraryManager.MyAllList.Except(deck), Ids(Library));
		Assert.Equal(CardLibraryManager.MyAllList.Count - 8, Ids(Library).Count);
		float mean = (float)deck.Average(id => ConfigManager.NpcConfig.GetNpcDef(id).cost);
		Assert.Equal("平均花费圣水：" + mean.ToString("0.0"), At(Content + "/title_bg2/Text").GetComponent<Text>().text);
		Assert.True(Active(Content + "/CardLibraryContainer"));
	}

	[Fact]
	public void GroupSwitchesOnTheAnswerAndSwapPutsTheLibraryCardInTheClickedSlot()
	{
		OpenLibrary();
		int g = Enumerable.Range(0, 3).Single(Tab);
		AssertShows(g);

		// A tab changes nothing until the server answers.
		int k = (g + 1) % 3;
		List<uint> before = Ids(Deck);
		Program.RunLine("click " + Content + "/title_bg/labels/Label_" + k);
		Assert.True(Tab(g));
		Assert.Equal(before, Ids(Deck));
		Wait(() => Tab(k), "the group change");
		Assert.False(Tab(g));
		AssertShows(k);
		Assert.NotEqual(before, Ids(Deck));

		// A deck card's detail has Info only; a library card's has Use and Info.
		EngineHost.Click(Card(Deck, 0));
		Assert.False(Active(Detail + "UseBtn"));
		Assert.True(Active(Detail + "InfoBtn"));
		uint src = Ids(Library)[0];
		EngineHost.Click(Card(Library, 0));
		Assert.True(Active(Detail + "UseBtn"));

		// Use hides the library; the clicked deck card's slot takes the library card on the server's answer.
		Program.RunLine("click " + Detail + "UseBtn");
		Assert.False(Active(Content + "/CardLibraryContainer"));
		List<uint> expected = Ids(Deck);
		EngineHost.Click(Card(Deck, 2));
		Assert.Equal(expected, Ids(Deck));
		expected[2] = src;
		Wait(() => Ids(Deck)[2] == src, "the swap");
		Assert.Equal(expected, Ids(Deck));
		AssertShows(k);

		// Close hides the panel; opened again, it shows what the server kept.
		Program.RunLine("click " + Panel + "/CloseBtn");
		TestGame.Run(0.1f);
		Assert.False(Active(Panel));
		Program.RunLine("click GameMainScene/Buttons/cardBtn");
		Wait(() => At(Content + "/" + Deck)?.childCount == 8, "the hero list again");
		Assert.True(Tab(k));
		Assert.Equal(expected, Ids(Deck));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ADeckWithAnEmptySlotShowsItsCardsAndTheLongerLibrary()
	{
		TestGame.BootOnlineToMenu();
		// The server's copy of the next group loses its last card.
		object account = ((System.Collections.IDictionary)typeof(Server.Program).GetField("Accounts", BindingFlags.NonPublic | BindingFlags.Static)
			.GetValue(null))[LoginManager.Account];
		List<uint>[] groups = (List<uint>[])account.GetType().GetField("Groups").GetValue(account);
		uint g = (uint)account.GetType().GetField("GroupIndex").GetValue(account), k = (g + 1) % 3;
		groups[k][7] = 0;
		Program.RunLine("click GameMainScene/Buttons/cardBtn");
		Wait(() => At(Content + "/" + Deck)?.childCount == 8, "the hero list");
		AssertShows((int)g);

		// Its tab: seven cards, and the six owned cards not in it in the library.
		Program.RunLine("click " + Content + "/title_bg/labels/Label_" + k);
		Wait(() => Tab((int)k), "the group change");
		TestGame.Run(0.1f);
		Assert.Empty(EngineHost.Exceptions);
		List<uint> seven = groups[k].Take(7).ToList();
		Assert.Equal(seven, Ids(Deck).Take(7));
		Assert.Equal(CardLibraryManager.MyAllList.Except(seven), Ids(Library));
		Assert.Equal(6, Ids(Library).Count);

		// Back to the full group: the library is five cards again.
		Program.RunLine("click " + Content + "/title_bg/labels/Label_" + g);
		Wait(() => Tab((int)g), "the group change back");
		TestGame.Run(0.1f);
		AssertShows((int)g);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void InfoPanelShowsThePropertyRowsAndItsUseStartsASwapThatTheBackgroundCancels()
	{
		OpenLibrary();
		int g = Enumerable.Range(0, 3).Single(Tab);
		List<uint> deck = Ids(Deck);
		uint id = Ids(Library)[0];
		EngineHost.Click(Card(Library, 0));
		Program.RunLine("click " + Detail + "InfoBtn");
		TestGame.Run(0.1f);

		const string Info = "UI_ROOT/UI/CARD_INFO_PANEL(Clone)";
		NPCDef npc = ConfigManager.NpcConfig.GetNpcDef(id);
		Assert.Equal(npc.name, At(Info + "/nameTxt").GetComponent<Text>().text);
		string[] show = ConfigManager.CardShowConfig.GetCardShowDef(id).show.Split(',');
		Transform rows = At(Info + "/Content/PropContainer");
		Assert.Equal(show.Length, rows.childCount);
		for (int i = 0; i < show.Length; i++)
		{
			NpcShowInfo row = npc.propDict[uint.Parse(show[i])];
			Assert.Equal(row.name + "\n" + row.value, rows.GetChild(i).Find("Text").GetComponent<Text>().text);
		}

		// Use closes the info panel and enters swap mode; tabs are locked; the background leaves swap mode unsent.
		Program.RunLine("click " + Info + "/Content/BtnContainer/UseBtn");
		TestGame.Run(0.1f);
		Assert.False(Active(Info));
		Assert.False(Active(Content + "/CardLibraryContainer"));
		Program.RunLine("click " + Content + "/title_bg/labels/Label_" + (g + 1) % 3);
		Program.RunLine("click " + Content);
		TestGame.Settle();
		Assert.True(Tab(g));
		Assert.Equal(deck, Ids(Deck));
		AssertShows(g);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OfflinePanelOpensEmpty()
	{
		OpenMenu();
		Program.RunLine("click GameMainScene/Buttons/cardBtn");
		Program.RunLine("click " + Content + "/title_bg/labels/Label_1");
		TestGame.Run(0.5f);
		Assert.Equal(0, At(Content + "/" + Deck).childCount);
		Assert.Equal(0, At(Content + "/" + Library).childCount);
		Assert.False(Tab(1));
		Program.RunLine("click " + Panel + "/CloseBtn");
		TestGame.Run(0.1f);
		Assert.False(Active(Panel));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void QQPanelSavesTheCodeImageAndCopiesTheNumber()
	{
		OpenMenu();
		Program.RunLine("click GameMainScene/Buttons/qqBtn");
		const string Qq = "UI_ROOT/UI/ATTENTION_QQ_PANEL(Clone)";
		// The device path the panel writes to (it makes the folder).
		const string file = "/mnt/sdcard/DCIM/Camera/QQPic.png";
		if (File.Exists(file))
			File.Delete(file);
		Program.RunLine("click " + Qq + "/main/saveBtn");
		Program.RunLine("click " + Qq + "/main/qqBtn");
		TestGame.Run(0.1f);
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file).Take(4));
		File.Delete(file);
		Assert.Contains("UpdataPic(Camera/QQPic.png)", EngineHost.AndroidCalls);
		Assert.Contains("PasteBoard(100000001)", EngineHost.AndroidCalls);
		string ui = Program.Dump("UI_ROOT/UI");
		Assert.Contains("\"保存成功\"", ui);
		Assert.Contains("\"复制QQ号成功\"", ui);
		Program.RunLine("click " + Qq + "/main/closeBtn");
		TestGame.Run(0.1f);
		Assert.False(Active(Qq));
		Assert.Empty(EngineHost.Exceptions);
	}
}
