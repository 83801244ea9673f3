/*
 * Tests the leaderboard against local files and a loopback HTTP listener. Board writes
 * tab-separated scores to a temp file and returns its file URI, which HSController fetches like a
 * web address. Leaderboard sets mode, menu origin and score values for scene 6 and links the list
 * to the controller. The tests check which board is chosen, how rows are shown and what request a
 * posted score sends.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
	/// <summary>
	/// The name keeps each board's file separate; lines without a tab, such as "bad line", are left
	/// out of the list.
	/// </summary>
	static string Board(string name, string lines)
	{
		string path = Path.Combine(Path.GetTempPath(), "board-" + name + ".txt");
		File.WriteAllText(path, lines);
		return new System.Uri(path).AbsoluteUri;
	}

	static (HSController, ListScript) Leaderboard(int mode, bool fromMenu)
	{
		Scene.Start(6);
		PlayerPrefs.SetInt("Mode", mode);
		PlayerPrefs.SetInt("FromMenu", fromMenu ? 1 : 0);
		PlayerPrefs.SetInt("Lives", 4);
		PlayerPrefs.SetInt("Deaths", 9);
		PlayerPrefs.SetFloat("Seconds", 100);
		var g = new GameObject("Leaderboard");
		TextMesh you = new GameObject("You").AddComponent<TextMesh>();
		ListScript list = Scene.Add<ListScript>(g, l => l.playerScore = you);
		HSController hs = Scene.Add<HSController>(g, h =>
		{
			h.list = list;
			h.getScoresAtLaunch = true;
			// Scores are fetched at launch, so URLs changed before the first step still take
			// effect.
			h.highscoreUrl = Board("normal", "ann\t999\nbad line\nbob\t500");
			h.highscoreRetroUrl = Board("retro", "cy\t42");
		});
		return (hs, list);
	}

	[Fact]
	public void J24_OnlineLeaderboard()
	{
		(HSController hs, ListScript list) = Leaderboard(1, false);
		Engine.Step();
		Assert.Equal(new[] { "Loading..." }, Scene.Texts());
		Scene.Until(() => Scene.Texts().Length > 1);
		// Classic mode, not from the menu: the retro board, and the score from the lives.
		Assert.Equal(new[] { "1. cy", "42" }, Scene.Texts());
		// The player's score comes from the saved lives, deaths and seconds that Leaderboard sets.
		Assert.Equal("You: 999896", list.playerScore.text);

		// A posted score carries the escaped name, the score and the hash, to the retro URL in classic mode.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Task<string> request = Task.Run(() =>
		{
			using TcpClient client = server.AcceptTcpClient();
			NetworkStream stream = client.GetStream();
			string line = new StreamReader(stream).ReadLine();
			byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
			stream.Write(reply, 0, reply.Length);
			return line;
		});
		// The URL ends in "?" so the query is appended straight after it.
		hs.addScoreRetroUrl = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/addscore_retro.php?";
		hs.StartCoroutine(hs.postScore("Jo Doe", "999896"));
		// The five-second wait makes the test fail instead of hanging if no request arrives.
		Assert.True(request.Wait(5000));
		server.Stop();
		// The space in the name is sent as "+"; the hash is compared exactly.
		Assert.Equal("GET /addscore_retro.php?name=Jo+Doe&score=999896&hash=" + "b352d8f36c71302271fd5fbf5aa5c538" + " HTTP/1.1", request.Result);
	}

	[Fact]
	public void LeaderboardPicksTheNormalBoardSkipsBadLinesAndPrintsFailures()
	{
		(HSController hs, ListScript list) = Leaderboard(1, true);
		Scene.Until(() => Scene.Texts().Length > 1);
		Assert.Equal(new[] { "1. ann", "999", "2. bob", "500" }, Scene.Texts());

		(hs, list) = Leaderboard(2, false);
		// Mode 2 uses the normal board, so pointing it at a missing file gives a logged error and
		// only "Loading...".
		hs.highscoreUrl = "file:///nonexistent/no-such-board.txt";
		Scene.Until(() => Engine.Log.Exists(l => l.StartsWith("There was an error getting the high score: ")));
		Assert.Equal(new[] { "Loading..." }, Scene.Texts());
	}

	[Fact]
	public void LeaderboardButtonSwitchesBoards()
	{
		(HSController hs, ListScript list) = Leaderboard(2, true);
		Scene.Camera();
		Button b = Scene.Button("Board", new Vector3(0, 0, 0), x => { x.changeLeaderboard = true; x.leaderboardController = hs; x.createNewButtonObject = false; });
		Scene.Until(() => Scene.Texts().Length > 1);
		// Started from the menu in mode 2, the normal board is shown and the button offers
		// "Retro".
		Assert.Equal("Retro", b.GetComponent<TextMesh>().text);
		Scene.Click(b.gameObject);
		Assert.Equal("Normal", b.GetComponent<TextMesh>().text);
		Scene.Until(() => Scene.Texts().Length == 2);
		Assert.Equal(new[] { "1. cy", "42" }, Scene.Texts());
		Engine.Run(1);
		Scene.Click(b.gameObject);
		Assert.Equal("Retro", b.GetComponent<TextMesh>().text);
		// Switching back fetches the normal board again, whose two valid rows make four texts.
		Scene.Until(() => Scene.Texts().Length == 4);
	}
}
