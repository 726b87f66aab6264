// Stand-in of the game's HTTP server: answers the api numbers LoginProxy sends, with the keys it reads; players kept by deviceId.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
    class Player
    {
        public int Id;
        public string NickName = "";
        public int Score, RedEnvelope;
        public string UserData = "";
        public string GM = "0";
    }

    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    readonly HttpListener listener = new HttpListener();

    /// <summary>Listens on 127.0.0.1 at the port; requests are answered on a background thread.</summary>
    public GameServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Close(); }

    static void Main()
    {
        string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        if (string.IsNullOrEmpty(port)) port = "8787";
        new GameServer(int.Parse(port));
        Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
        Thread.Sleep(Timeout.Infinite);
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> form = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('=', 2))
                .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
            object answer;
            lock (players) answer = Answer(form);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            Console.WriteLine("api " + form.GetValueOrDefault("api") + " from " + form.GetValueOrDefault("deviceId"));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    object Answer(Dictionary<string, string> form)
    {
        string device = form.GetValueOrDefault("deviceId", "");
        bool known = players.TryGetValue(device, out Player player);
        if (!known && form.GetValueOrDefault("api") == "1")
            players[device] = player = new Player { Id = players.Count + 1 };
        if (player == null) return new { isSuccess = 0 };
        switch (form.GetValueOrDefault("api"))
        {
            case "1":
                return new { isNewUser = known ? 0 : 1, totalUsers = players.Count, playerId = player.Id, GM = player.GM, userData = player.UserData };
            case "2":
                return new { rankList = Rank(p => p.Score, "score"), myRankNum = RankOf(player, p => p.Score) };
            case "4":
                player.Score = Math.Max(player.Score, int.Parse(form.GetValueOrDefault("score", "0")));
                player.NickName = form.GetValueOrDefault("nickName", player.NickName);
                player.UserData = form.GetValueOrDefault("userData", "");
                player.RedEnvelope = int.Parse(form.GetValueOrDefault("redEnvelope", "0"));
                return new { isSuccess = 1 };
            case "5":
                player.NickName = form.GetValueOrDefault("nickName", "");
                return new { isSuccess = 1 };
            case "6":
                player.GM = "0";
                return new { isSuccess = 1 };
            case "8":
                return new { redEnvelopeRankList = Rank(p => p.RedEnvelope, "redEnvelope"), myRedEnvelopeRankNum = RankOf(player, p => p.RedEnvelope) };
            default:
                return new { isSuccess = 1 };
        }
    }

    List<Dictionary<string, object>> Rank(Func<Player, int> by, string key)
    {
        return players.Values.OrderByDescending(by).Take(20).Select((p, i) => new Dictionary<string, object>
            { { "playerId", p.Id }, { "rankNum", i + 1 }, { "nickName", p.NickName }, { key, by(p) } }).ToList();
    }

    int RankOf(Player player, Func<Player, int> by) { return players.Values.Count(p => by(p) > by(player)) + 1; }
}
