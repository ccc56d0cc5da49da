using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: they share PlayerPrefs, Fuel and the engine's state.
public class MenuTests
{
    public MenuTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "menu-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
    }

    static Menu Launch()
    {
        Menu menu = Program.BuildScene();
        menu.gameObject.SendMessage("Start");
        return menu;
    }

    static void Press(Menu menu, params string[] buttons)
    {
        foreach (string button in buttons)
        {
            menu.gameObject.SendMessage(button);
            menu.gameObject.SendMessage("Update");
        }
    }

    static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

    [Fact]
    public void FirstLaunchSeedsProgressAndRelaunchKeepsIt()
    {
        Launch();
        for (int i = 1; i <= 11; i++)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Level" + i + "Lock"));
        }
        Assert.Equal(1000f, PlayerPrefs.GetFloat("AmountEarned"));
        Assert.True(PlayerPrefs.HasKey("Car2P") && PlayerPrefs.HasKey("Car3P") && PlayerPrefs.HasKey("Car4P") && PlayerPrefs.HasKey("Cars"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car4P"));

        PlayerPrefs.SetInt("Level1Lock", 0);
        PlayerPrefs.SetFloat("AmountEarned", 4500);
        PlayerPrefs.SetInt("Car2P", 1);
        Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("Level1Lock"));
        Assert.Equal(4500f, PlayerPrefs.GetFloat("AmountEarned"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2P"));
    }

    [Fact]
    public void GoToLvlOneOpensOnLevelSelection()
    {
        Menu menu = Launch();
        Assert.True(menu.Main.activeSelf);
        Assert.False(menu.LevelSelection.activeSelf);

        PlayerPrefs.SetInt("GoToLvl", 1);
        menu = Launch();
        Assert.False(menu.Main.activeSelf);
        Assert.True(menu.LevelSelection.activeSelf);
        Assert.True(menu.GetComponent<SmothFollow>().enabled);
    }

    [Fact]
    public void UpdateShowsMoneyLocksCarStatsAndPriceOrBuy()
    {
        Menu menu = Launch();
        PlayerPrefs.SetInt("Level3Lock", 0);
        Press(menu, "Update");
        Assert.Equal("1000", menu.Amounttxt.text);
        for (int i = 0; i < 11; i++)
        {
            Assert.Equal(i != 2, menu.LevelLock[i].activeSelf);
        }
        Assert.True(menu.cars[0].activeSelf && menu.BtnGo.activeSelf && !menu.BtnBuy.activeSelf);

        Press(menu, "NextCar");
        Assert.False(menu.cars[0].activeSelf);
        Assert.True(menu.cars[1].activeSelf && menu.BtnBuy.activeSelf && !menu.BtnGo.activeSelf);
        Assert.Equal(new[] { .5f, .35f, .3f }, new[] { menu.Power.value, menu.Braking.value, menu.Steering.value });
        Assert.Equal("$3000", menu.Cartxt.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Cars"));

        PlayerPrefs.SetFloat("AmountEarned", 3500);
        Press(menu, "Update");
        Assert.Equal("Buy", menu.Cartxt.text);

        PlayerPrefs.SetInt("Car2P", 1);
        Press(menu, "Update");
        Assert.True(menu.BtnGo.activeSelf && !menu.BtnBuy.activeSelf);
    }

    [Fact]
    public void NextCarAndPrevCarWrapBetweenThreeAndZero()
    {
        Menu menu = Launch();
        Press(menu, "PrevCar");
        Assert.Equal(3, menu.carNum);
        Assert.Equal("$10000", menu.Cartxt.text);
        Press(menu, "NextCar");
        Assert.Equal(0, menu.carNum);
    }

    [Fact]
    public void UseCarBuysOnlyWhenTheMoneyCoversThePrice()
    {
        Menu menu = Launch();
        Press(menu, "NextCar", "NextCar", "UseCar");
        Assert.Equal(0, PlayerPrefs.GetInt("Car3P"));

        PlayerPrefs.SetFloat("AmountEarned", 7000);
        Press(menu, "UseCar");
        Assert.Equal(1, PlayerPrefs.GetInt("Car3P"));
        Assert.True(menu.BtnGo.activeSelf);
    }

    [Fact]
    public void ScreensSwitchPanelsAndCameras()
    {
        Menu menu = Launch();
        CamOrbit orbit = menu.GetComponent<CamOrbit>();
        SmothFollow follow = menu.GetComponent<SmothFollow>();
        Vector3 start = menu.transform.position;
        float radius = Distance(start, orbit.target.position);

        Press(menu, "PlayGame", "Update", "Update");
        Assert.True(menu.CarSelection.activeSelf && orbit.enabled && !follow.enabled);
        Assert.False(menu.Main.activeSelf);
        Assert.True(Distance(menu.transform.position, start) > 0.1f);
        Assert.Equal(radius, Distance(menu.transform.position, orbit.target.position), 3);

        Press(menu, "Go");
        float before = Distance(menu.transform.position, follow.target.position);
        Press(menu, "Update");
        Assert.True(menu.LevelSelection.activeSelf && menu.BackBtn.activeSelf && follow.enabled && !orbit.enabled);
        Assert.False(menu.CarSelection.activeSelf || menu.TouchTexture.activeSelf);
        Assert.True(Distance(menu.transform.position, follow.target.position) < before);

        Press(menu, "Back");
        Assert.True(menu.CarSelection.activeSelf && menu.TouchTexture.activeSelf && orbit.enabled && !follow.enabled);
        Assert.False(menu.LevelSelection.activeSelf || menu.BackBtn.activeSelf);

        Press(menu, "CarBack");
        Assert.True(menu.Main.activeSelf && !menu.CarSelection.activeSelf && !orbit.enabled);
        Assert.Equal(menu.Test.position, menu.transform.position);
        Assert.Equal(menu.Test.rotation, menu.transform.rotation);
    }

    [Fact]
    public void LevelsStartThroughTheLockChainAndFuel()
    {
        Menu menu = Launch();
        SceneManager.LoadedScene = -1;
        FuelScript.Fuel = 2;
        Press(menu, "Level2");
        Assert.Equal(2, FuelScript.Fuel);
        Assert.Equal(-1, SceneManager.LoadedScene);

        Press(menu, "Level1");
        Assert.Equal(1, FuelScript.Fuel);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.True(menu.LoadingObj.activeSelf && Handheld.ActivityIndicatorRunning);
        Assert.Equal(1, SceneManager.LoadedScene);

        PlayerPrefs.SetInt("Level1Lock", 0);
        FuelScript.Fuel = 0;
        Press(menu, "Level2", "Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(0, FuelScript.Fuel);
    }

    [Fact]
    public void ExitGameQuitsAndMoreGamesOpensTheStorePage()
    {
        Menu menu = Launch();
        Press(menu, "MoreGames", "ExitGame");
        Assert.StartsWith("https://play.google.com/store/", Application.OpenedURL);
        Assert.True(Application.QuitRequested);
    }
}
