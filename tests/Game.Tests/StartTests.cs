/*
 * Checks the start from the first scene to the menu, first with no server and then with one. With
 * none, the offline login still reaches the menu with its singletons alive, the first-start 4000
 * of item 3012, and the first-game flag cleared. With a server, a value saved before logout comes
 * back into an empty save folder once the start reaches the menu.
 */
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
        GameServer server = StartServer();
        try
        {
            StartToMenu();
            PlayerSession.getInstance().SaveItemCount(3011, 77);
            LoadingController.Instance.LogOut();
            // 120 frames give the upload time to reach the server.
            Frames(120);

            NewDataFolder();
            Engine.Reset();
            NewSession();
            // The new folder starts empty, so 77 can only come from the server.
            Assert.Equal(0, PlayerSession.getInstance().GetItemModelById(3011).getCount());
            StartToMenu();
            Assert.Equal(77, PlayerSession.getInstance().GetItemModelById(3011).getCount());
            // The server gives this first player id 1.
            Assert.Equal(1, PlayerSession.getInstance().PlayerInfo.PlayerId);
        }
        finally { server.Stop(); }
    }
}
