using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using TalviNia;
using UnityEngine;
using Xunit;

/// <summary>
/// The game server stand-in (stubs/GameServer) as a process on a free loopback port, its printed lines kept.
/// </summary>
sealed class ServerProcess : IDisposable
{
	public readonly string Url;
	/// <summary>
	/// A concurrent queue, because OutputDataReceived adds lines on another thread while the test
	/// thread reads them.
	/// </summary>
	public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string> ();
	readonly Process process;

	public ServerProcess (string folder)
	{
		int port = ServerTests.FreePort ();
		Url = "http://127.0.0.1:" + port + "/";
		ProcessStartInfo info = new ProcessStartInfo ("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		foreach (string a in new[] { Path.Combine (AppContext.BaseDirectory, "GameServer.dll"), port.ToString (), folder, "1.1.0.2" })
			info.ArgumentList.Add (a);
		process = Process.Start (info);
		process.OutputDataReceived += (s, e) => {
			if (e.Data != null)
				Lines.Enqueue (e.Data);
		};
		process.BeginOutputReadLine ();
		// Blocks until the server prints its ready line, so requests are only made once it has
		// announced itself; Until fails the test after ten seconds.
		ServerTests.Until (() => Lines.Any (l => l.StartsWith ("game server on")));
	}

	public int Count (string prefix) => Lines.Count (l => l.StartsWith (prefix));

	/// <summary>
	/// Parsed afresh from the queue on each access: the text after the five-character "POST "
	/// prefix is read as JSON, so a test sees the posts logged so far.
	/// </summary>
	public List<JsonNode> Posts => Lines.Where (l => l.StartsWith ("POST ")).Select (l => JsonNode.Parse (l.Substring (5))).ToList ();

	public void Dispose ()
	{
		if (!process.HasExited)
			process.Kill ();
		process.WaitForExit ();
	}
}

/// <summary>
/// The game's server traffic through the real client on "NetMessageHandler" and the server stand-in.
/// Console output is kept in a log, as the jobs' results are partly only logged.
/// </summary>
public class ServerTests : IDisposable
{
	readonly List<ServerProcess> servers = new List<ServerProcess> ();
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter writer, console = Console.Out;

	static NorberoHTTPMsgManager Client => TcpMsgManager.Instance.gameclient;

	public ServerTests ()
	{
		// The synchronized wrapper serializes writes from any thread; Log and the clear in the
		// download test lock this same wrapper object.
		writer = TextWriter.Synchronized (log);
		Console.SetOut (writer);
		TestScene.Load ("GameHall");
		FreshProcess ();
		// Nothing listens on this port, so a request made before Serve fails to connect.
		Client.ServerUrl = "http://127.0.0.1:" + FreePort () + "/";
	}

	public void Dispose ()
	{
		foreach (ServerProcess s in servers)
			s.Dispose ();
		Console.SetOut (console);
		// The notice test sets Type to 2 and 3; 1 is put back for the next test.
		GameHallScene.Type = 1;
	}

	/// <summary>The statics a new run of the program starts with.</summary>
	static void FreshProcess ()
	{
		foreach (var (name, value) in new (string, object)[] { ("Version", "1.1.0.1"), ("DownloadSuccess", null), ("DownloadFailed", null), ("CheckVersion", null), ("m_iTimeoutCount", 10), ("m_iDownloadCount", 0) })
			typeof(DynamicNetManager).GetField (name, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, value);
		BaseOperation op = BaseOperation.Instance;
		// The three reply lists are emptied under the operation's LockObj so replies queued in an
		// earlier test are not handled in this one.
		lock (op.LockObj) {
			op.responseList.Clear ();
			op.errorList.Clear ();
			op.successList.Clear ();
		}
		// Removes entries that compare equal to null, which Unity-style objects do once destroyed.
		UIToggle.list.RemoveAll (t => t == null);
	}

	string Log {
		get { lock (writer) return log.ToString (); }
	}

	internal static int FreePort ()
	{
		TcpListener l = new TcpListener (IPAddress.Loopback, 0);
		l.Start ();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop ();
		return port;
	}

	/// <summary>Runs frames until done, for at most ten seconds.</summary>
	internal static void Until (Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew ();
		// Each pass runs one engine frame, then sleeps 10 ms so the server and background work get
		// time; the assert fails the test once ten seconds have passed.
		while (!done ()) {
			Assert.True (watch.Elapsed.TotalSeconds < 10, "timed out");
			EngineHost.Frame ();
			Thread.Sleep (10);
		}
	}

	static string NewFolder ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "game-tests", "server" + Path.GetRandomFileName ());
		Directory.CreateDirectory (Path.Combine (dir, "res"));
		return dir;
	}

	ServerProcess Serve (string folder)
	{
		ServerProcess server = new ServerProcess (folder);
		servers.Add (server);
		Client.ServerUrl = server.Url;
		return server;
	}

	static Transform Find (string path) => GameObject.Find (path).transform;

	[Fact]
	public void ReportsReachTheServerWithTheirCommandAndContents ()
	{
		ServerProcess server = Serve (NewFolder ());
		EngineHost.PressKey (KeyCode.W); // CubeRotate: ten exchange reports
		EngineHost.Frame ();
		EngineHost.PressKey (KeyCode.Space); // CubeRotate: a version request
		EngineHost.Frame ();
		OperationClient.Instance.UpdatePlayerItems ("0003", null);
		OperationClient.Instance.UpdatePlayerConsume (4, 1, 20, 2);
		OperationClient.Instance.UpdatePlayerPaid (6);
		OperationClient.Instance.UpdateLevelInfo ("1", new GameLevelInfo ());
		// every reply is parsed and handled, the version reply (no update under way) included
		Until (() => Log.Split ("deal with server response").Length == 16 && BaseOperation.Instance.responseList.Count == 0);
		List<JsonNode> posts = server.Posts;
		Assert.All (posts, p => Assert.Equal (Client.UserID, (string)p ["userId"]));
		ILookup<string, JsonNode> byCmd = posts.ToLookup (p => (string)p ["cmdid"]);
		Assert.Equal (10, byCmd ["0014"].Count (p => p ["gameProduce"].ToJsonString () == "{\"reasonId\":\"0007\",\"produceList\":[{\"itemId\":999,\"itemCount\":9}]}"));
		// UpdatePlayerItems with reason 0003 and a null list is sent with an empty produceList.
		Assert.Equal ("{\"reasonId\":\"0003\",\"produceList\":[]}", byCmd ["0014"].Single (p => (string)p ["gameProduce"] ["reasonId"] == "0003") ["gameProduce"].ToJsonString ());
		Assert.Equal ("0.2.1.1", (string)byCmd ["0009"].Single () ["versionNo"]);
		// UpdatePlayerConsume(4, 1, 20, 2) maps to itemId 4, itemCount 1, price 20 and paidType 2,
		// with itemType left at 0.
		Assert.Equal ("[{\"itemId\":4,\"itemCount\":1,\"itemType\":0,\"price\":20,\"paidType\":2}]", byCmd ["0015"].Single () ["consumeList"].ToJsonString ());
		Assert.Equal (6, (int)byCmd ["0016"].Single () ["paidList"] [0] ["money"]);
		Assert.Equal ("[{}]", byCmd ["0012"].Single () ["levelList"].ToJsonString ());
	}

	[Fact]
	public void NoticePanelShowsTheServersTextOrATappableImage ()
	{
		string folder = NewFolder ();
		File.WriteAllText (Path.Combine (folder, "notices.json"), "[{\"type\":1,\"context\":\"A\"},{\"type\":2,\"context\":\"img\"},{\"type\":1,\"context\":\"B\"}]");
		ServerProcess server = Serve (folder);
		// Reset so the wait counts only the three notices of this fetch.
		ServerNoticeMessage.Num = 0;
		NoticeServer.GetInstance ().SendMess ();
		Until (() => ServerNoticeMessage.Num == 3);
		Assert.Equal ("0004", (string)server.Posts.Single () ["cmdid"]);
		GameObject hall = GameObject.Find ("GameHallSceneCtrl");
		hall.SendMessage ("NoticeMain");
		// Before Type is changed below, the two text notices are joined by a newline into one
		// label and the image notice is left out.
		Assert.Equal ("A\nB", Find ("Camera/Notice(Clone)/Content/grid/Label").GetComponent<UILabel> ().text);
		GameObject content = GameObject.Find ("Camera/Notice(Clone)/Content");
		content.SetActive (false);
		content.SetActive (true); // shown again: its one notice, not a second copy
		Assert.Equal (1, Find ("Camera/Notice(Clone)/Content/grid").childCount);
		Find ("Camera/Notice(Clone)").SendMessage ("CloseBtn");
		EngineHost.Frame ();
		Assert.Null (GameObject.Find ("Camera/Notice(Clone)"));

		GameHallScene.Type = 2; // an image with a link
		hall.SendMessage ("NoticeMain");
		Transform image = Find ("Camera/Notice(Clone)/Content/grid/BGsprite");
		Assert.Equal (7.2f, image.localScale.x, 3); // clip width 720 over the texture's 100
		image.SendMessage ("OnClick");
		Assert.Contains ("OpenURL: http://www.example.com/", Log);
		Find ("Camera/Notice(Clone)").SendMessage ("CloseBtn");
		EngineHost.Frame ();
		GameHallScene.Type = 3; // an image whose link is too short
		hall.SendMessage ("NoticeMain");
		Assert.Null (Find ("Camera/Notice(Clone)/Content/grid/BGsprite").GetComponent<UIEventListener> ());

		ShopButton.ShopMark = 0;
		// GoldNotEnoughToItemList sets ShopMark to 1 and opens the buy-gold panel under Camera,
		// and after a frame the notice is gone.
		Find ("Camera/Notice(Clone)").SendMessage ("GoldNotEnoughToItemList");
		EngineHost.Frame ();
		Assert.Equal (1, ShopButton.ShopMark);
		Assert.True (GameObject.Find ("Camera/BuyGoldPanel(Clone)").activeSelf);
		Assert.Null (GameObject.Find ("Camera/Notice(Clone)"));
	}

	[Fact]
	public void ActivityCountsSetTheTagBubbles ()
	{
		string folder = NewFolder ();
		File.WriteAllText (Path.Combine (folder, "activity.json"), "{\"firstCharge\":2,\"totalCharge\":0,\"sevenDay\":5,\"monthCard\":0}");
		ServerProcess server = Serve (folder);
		GameObject.Find ("GameHallSceneCtrl").SendMessage ("LaodActivitiesUI");
		EngineHost.Frame ();
		Func<string, UISprite> bubble = tag => Find ("Camera/Panel_Activities(Clone)/" + tag + "/Bubble").GetComponent<UISprite> ();
		Func<string, string> count = tag => bubble (tag).transform.GetChild (0).GetComponent<UILabel> ().text;
		Assert.True (bubble ("Tag2").enabled); // first sight: every bubble shows
		// Waiting for Tag1 to read 2 makes sure the server's reply has been applied before the
		// other tags are checked.
		Until (() => count ("Tag1") == "2");
		Assert.Equal ("0028", (string)server.Posts.Single () ["cmdid"]);
		Assert.True (bubble ("Tag1").enabled);
		Assert.True (bubble ("Tag4").enabled);
		Assert.Equal ("5", count ("Tag4"));
		Assert.False (bubble ("Tag2").enabled); // seen before, nothing to fetch
		Assert.False (bubble ("Tag3").enabled);
		Assert.Equal ("", count ("Tag3"));
	}

	[Fact]
	public void DownLoadFetchesANewerVersionOnceAndKeepsIt ()
	{
		string folder = NewFolder ();
		// Two bundles are served, one in a subfolder, so the copy has to keep res/ui; the later
		// GET counts of 2 mean each is fetched once.
		Directory.CreateDirectory (Path.Combine (folder, "res", "ui"));
		File.WriteAllText (Path.Combine (folder, "res", "ui.assetbundle"), "new ui");
		File.WriteAllText (Path.Combine (folder, "res", "ui", "icons.assetbundle"), "new icons");
		ServerProcess server = Serve (folder);
		UILabel version = Find ("DynamicNetManager/VersionLbl").GetComponent<UILabel> ();
		EngineHost.ClickGui ("DownLoad");
		Until (() => version.text == "v1.1.0.2");
		string res = Path.Combine (Application.persistentDataPath, "res");
		Assert.Equal ("new ui", File.ReadAllText (Path.Combine (res, "ui.assetbundle")));
		Assert.Equal ("new icons", File.ReadAllText (Path.Combine (res, "ui", "icons.assetbundle")));
		Assert.True (File.Exists (Path.Combine (res, "texture.assetbundle"))); // copied from StreamingAssets
		Assert.Equal ("1.1.0.2", PlayerPrefs.GetString ("VERSION"));
		Assert.Equal (2, server.Count ("GET /res/"));

		// a second run: the saved version and files are found, nothing is fetched again
		FreshProcess ();
		EngineHost.LoadScene ("GameHall");
		EngineHost.Frame (2);
		Client.ServerUrl = server.Url;
		lock (writer)
			log.GetStringBuilder ().Clear ();
		EngineHost.ClickGui ("DownLoad");
		Until (() => Log.Contains ("download success"));
		// Both counts cover the server's whole life, so the GET count staying at the first run's 2
		// shows nothing was fetched again.
		Assert.Equal (2, server.Count ("POST "));
		Assert.Equal (2, server.Count ("GET /res/"));
		Assert.Equal ("v1.1.0.2", Find ("DynamicNetManager/VersionLbl").GetComponent<UILabel> ().text);

		EngineHost.ClickGui ("DelleteAll");
		EngineHost.Frame ();
		Assert.False (PlayerPrefs.HasKey ("VERSION"));
	}

	[Fact]
	public void VersionsCompareByPositionAndASavedVersionIsKeptOnlyPastTheThird ()
	{
		string bundle = Path.Combine (Application.persistentDataPath, "res", "ui.assetbundle");
		List<int> got = new List<int> ();
		DynamicNetManager net = DynamicNetManager.Instance;
		PlayerPrefs.SetInt ("Install", 1);
		PlayerPrefs.SetString ("VERSION", "1.1.0.7");
		net.InitManager (v => got.Add (v), null, null);
		EngineHost.Frame (3);
		Assert.Equal ("1.1.0.7", DynamicNetManager.ClientVersion);
		Assert.False (File.Exists (bundle));
		DynamicNetManager.ClientVersion = "1.1.0.1";
		PlayerPrefs.SetString ("VERSION", "1.2.0.0");
		net.InitManager (v => { }, null, null); // an older install: the bundles are copied again
		Assert.Equal ("1.1.0.1", DynamicNetManager.ClientVersion);
		Until (() => File.Exists (bundle));

		got.Clear ();
		foreach (string v in new[] { "1.01.0.1", "1.1.0.2", "2.2.0.2", "1.1.0" })
			net.CheckVersionUpdate (new ServerResponse { versionNo = v, updateCheck = new GameUpdateCheck () });
		Assert.Equal (new[] { 0, 4, 1, -1 }, got);
		bool failed = false;
		net.StartDownload (() => { }, () => failed = true, null); // the last reply had no download list
		Assert.True (failed);
	}

	[Fact]
	public void AFailedFileIsFetchedAgainAndSuccessComesAfterTheCopy ()
	{
		string folder = NewFolder ();
		string file = Path.Combine (folder, "res", "ui", "a.bin");
		PlayerPrefs.SetString ("1.1.0.2", ",fx/a.bin"); // saved before for this version: a file of that name in another folder
		List<GameUpdateList> list = new List<GameUpdateList> { new GameUpdateList { fileUrl = folder + "/res/ui/a.bin", fileMD5 = FileHelper.Instance.GetMD5 (System.Text.Encoding.UTF8.GetBytes ("a")) } };
		DynamicNetManager net = DynamicNetManager.Instance;
		net.CheckVersionUpdate (new ServerResponse { versionNo = "1.1.0.2", updateCheck = new GameUpdateCheck { downloadList = list } });
		string seen = null;
		// Success records the client version and whether ui/a.bin already sits in the persistent
		// res folder, so it proves success comes after the copy.
		net.StartDownload (() => seen = DynamicNetManager.ClientVersion + " " + File.Exists (Path.Combine (Application.persistentDataPath, "res", "ui", "a.bin")), () => seen = "failed", null);
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		File.WriteAllText (file, "a"); // there for the second try
		Until (() => seen != null);
		Assert.Equal ("1.1.0.2 True", seen);
		Assert.Single (list);
		// The relative path ui/a.bin is added to the comma-separated list saved under the version
		// key, after the earlier entry.
		Assert.Equal (",fx/a.bin,ui/a.bin", PlayerPrefs.GetString ("1.1.0.2"));
	}

	[Fact]
	public void DownloadRefusesABadMd5AndAPathOutsideTheDownloadFolder ()
	{
		string folder = NewFolder ();
		string good = Path.Combine (folder, "res", "good.bin"), bad = Path.Combine (folder, "res", "bad.bin");
		File.WriteAllText (good, "good");
		File.WriteAllText (bad, "bad");
		// evil.bin sits outside res with matching content, so only its ../ path can get it
		// refused.
		File.WriteAllText (Path.Combine (folder, "evil.bin"), "good");
		string md5 = FileHelper.Instance.GetMD5 (File.ReadAllBytes (good));
		List<GameUpdateList> list = new List<GameUpdateList> {
			new GameUpdateList { fileUrl = good, fileMD5 = md5 },
			new GameUpdateList { fileUrl = folder + "/res/../evil.bin", fileMD5 = md5 }
		};
		// Nine entries of the same object point at bad.bin, whose content does not match the MD5;
		// with the evil path that makes ten refusals.
		list.AddRange (Enumerable.Repeat (new GameUpdateList { fileUrl = bad, fileMD5 = md5 }, 9));
		DynamicNetManager net = DynamicNetManager.Instance;
		net.CheckVersionUpdate (new ServerResponse { versionNo = "1.1.0.2", updateCheck = new GameUpdateCheck { downloadList = list } });
		bool succeeded = false, failed = false;
		net.StartDownload (() => succeeded = true, () => failed = true, null);
		Until (() => failed); // ten refusals make the download fail
		string download = Path.Combine (Application.persistentDataPath, "download");
		Assert.Equal ("good", File.ReadAllText (Path.Combine (download, "res", "good.bin")));
		Assert.False (File.Exists (Path.Combine (download, "res", "bad.bin")));
		Assert.False (File.Exists (Path.Combine (download, "evil.bin")));
		Assert.False (succeeded);
	}

	[Fact]
	public void AFailedRequestRunsItsFailureCallbackAndNoReplyHandler ()
	{
		ServerProcess server = Serve (NewFolder ());
		int handled = 0, succeeded = 0, failed = 0;
		// Counts replies handled for 1099; the final asserts expect one, from the single
		// successful exchange.
		Client.AddServerMsg ("1099", typeof(ServerDefaultMessage), r => handled++);
		Action<string> send = cmdid => Client.SendMessage (Client.CreateClientMessage (cmdid, Client.UserID), () => succeeded++, () => failed++, false);
		send ("0099");
		Until (() => succeeded == 1);
		send ("x099"); // the server refuses it
		Until (() => failed == 1);
		server.Dispose ();
		send ("0099");
		EngineHost.PressKey (KeyCode.Space); // CubeRotate's version request
		Until (() => failed == 2 && Log.Contains ("failed call back occured!"));
		// Three more frames give any late reply a chance to reach the handler before the counts
		// are checked.
		EngineHost.Frame (3);
		Assert.Equal (1, handled);
		Assert.Equal (1, succeeded);
	}
}
