using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void WithNoServerTheStartGoesFromTheLogoThroughTheOfflineLoginToTheMenuKeepingItsSingletons()
    {
        StartToMenu();
        Assert.True(LoadingController.Instance && AndroidSDKManager.GetInstance() && MusicManager.GetInstance());
        Assert.Null(GameObject.Find("UI Root"));
        Assert.Equal(4000, PlayerSession.getInstance().GetItemModelById(3012).getCount());
        Assert.Equal(0, PlayerSession.getInstance().PlayerInfo.IsFirstGame);
    }

    [Fact]
    public void ASaveUploadedByLogoutComesBackFromTheServerOnTheNextDevicesFirstStart()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new GameServer(port);
        NetworkUtil.HTTP_SERVER_URL = "http://127.0.0.1:" + port + "/";
        try
        {
            StartToMenu();
            PlayerSession.getInstance().SaveItemCount(3011, 77);
            LoadingController.Instance.LogOut();
            Frames(120);

            System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests", System.Guid.NewGuid().ToString("N")));
            Engine.Reset();
            NewSession();
            Assert.Equal(0, PlayerSession.getInstance().GetItemModelById(3011).getCount());
            StartToMenu();
            Assert.Equal(77, PlayerSession.getInstance().GetItemModelById(3011).getCount());
            Assert.Equal(1, PlayerSession.getInstance().PlayerInfo.PlayerId);
        }
        finally { server.Stop(); }
    }
}
