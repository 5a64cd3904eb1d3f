/*
 * Runs the game end to end by starting Example.dll with dotnet once per Play call, sending a whole
 * script of commands on standard input and checking standard output and the saved PlayerPrefs.txt.
 * A test usually seeds Prefs first, then calls Play, then checks both the output and Prefs. Play
 * calls made in the same test share one folder, so saved state carries from one session to the
 * next. Shown groups the output by each "show" command, in script order. The last test instead
 * drives Host and NewCarMenu directly in the test process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game as a player does, through the host, with its own PlayerPrefs file.
public class GameTests
{
    /// <summary>
    /// Every command ends in a newline, so ToRace and the tests can append more commands straight
    /// after it.
    /// </summary>
    const string ToGarage = "wait 3\nclick TapToCont\nwait 1\nclick OptionsContinue\nwait 1.5\nclick OptionsContinue\nwait 3.5\n";
    const string ToRace = ToGarage + "click UpgradeContinue\nwait 0.2\n";
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets a fresh empty temporary
    /// directory, and Play uses it as the game's working directory.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory("game").FullName;

    /// <summary>
    /// The scene name goes to the game as the argument after the dll path and defaults to NewMenu.
    /// </summary>
    string Play(string commands, string scene = "NewMenu")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), scene })
        {
            WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        using Process game = Process.Start(start);
        // The whole script is written and then stdin is closed, so the game reaches end of input
        // after the last command.
        game.StandardInput.Write(commands);
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        // Any text on standard error fails the test, as does a nonzero exit code below.
        Assert.Equal("", game.StandardError.ReadToEnd());
        game.WaitForExit();
        Assert.Equal(0, game.ExitCode);
        return output;
    }

    string Prefs
    {
        // File.ReadAllText throws if no session has created the file yet; the setter replaces the
        // whole file with the given key=value lines.
        get => File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt"));
        set => File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), value);
    }

    // The names of the GUITextures shown at each "show".
    static string[][] Shown(string output) =>
        output.Split('\n').Where(l => l.StartsWith("shown: ")).Select(l => l.Substring(7).Split(' ')).ToArray();

    [Fact]
    public void SavedProgressReachesTheGarage()
    {
        // shown[0] is the paint board, [1] the rims board after UpgradeRims and [2] the vinyls
        // board, and each hides the tile for its owned item. Tile4 stays on the paint board
        // because only Rim4 is owned.
        Prefs = "TotalCoins=1234\ncar1=true\nPaint2=true\nRim4=true\nTatoo5=true\n";
        string output = Play(ToGarage + "show\nclick UpgradeRims\nshow\nclick UpgradeVinyls\nshow\nclick UpgradeNext\nwait 1.5\nshow\n");
        string[][] shown = Shown(output);
        Assert.Contains("label: 1234", output);
        Assert.DoesNotContain("Tile2", shown[0]);
        Assert.Contains("Tile4", shown[0]);
        Assert.DoesNotContain("Tile4", shown[1]);
        Assert.DoesNotContain("Tile5", shown[2]);
        Assert.Contains("UpgradeContinue", shown[3]);
        Assert.DoesNotContain("UpgradeBuy", shown[3]);
    }

    [Fact]
    public void MenuLeadsToTheRaceAndBack()
    {
        // Goes forward through the menus, backs out of the garage and the options, then goes
        // forward again to the race.
        string output = Play("wait 1\nclick TapToCont\nwait 2\nshow\nclick TaptoContinue\nwait 1\nshow\nclick OptionsContinue\nwait 1.5\nshow\n"
            + "click OptionsContinue\nwait 3.5\nclick UpgradeBack\nwait 1.5\nshow\nclick OptionsBack\nwait 1\nshow\n"
            + "click OptionsContinue\nwait 1.5\nclick OptionsContinue\nwait 3.5\nclick UpgradeContinue\nwait 0.2\n");
        string[][] shown = Shown(output);
        Assert.Equal(new[] { "TapToCont" }, shown[0]);
        Assert.Contains("OptionsTitle", shown[1]);
        Assert.Equal(new[] { "GamemodeBoard", "OptionsContinue", "OptionsBack" }, shown[2]);
        Assert.Equal(new[] { "GamemodeBoard", "OptionsContinue", "OptionsBack" }, shown[3]);
        Assert.Contains("OptionsTitle", shown[4]);
        // After UpgradeContinue the game loads the loading scene and then MainGame.
        Assert.EndsWith("level: loading\nlevel: MainGame\n", output);
    }

    [Fact]
    public void FromTheRaceEndTheMenuOpensTheOptionsOrTheGarage()
    {
        string output = Play("race 1 1 1 0 1\nwait 0.1\nclick TryBack\nwait 0.8\nshow\n", "MainGame");
        Assert.Contains("OptionsTitle", Shown(output)[0]);

        // Two sessions share the folder, but neither seeds Prefs, so both start from the same
        // state.
        output = Play("race 1 1 1 0 1\nwait 0.1\nclick upragdebtn\nwait 1.8\nshow\nclick UpgradeBack\n", "MainGame");
        Assert.Contains("UpgradeBack", Shown(output)[0]);
        Assert.EndsWith("Store1s\nlevel: NewMenu\n", output);
    }

    [Fact]
    public void GarageBrowsesTheCars()
    {
        string output = Play(ToGarage + "show\nclick UpgradeNext\nwait 1.5\nshow\nclick UpgradePrev\nwait 1.5\nshow\n");
        string[][] shown = Shown(output);
        Assert.DoesNotContain("UpgradePrev", shown[0]);
        Assert.Contains("label: Max 09\nlabel: Speed :120km/hr\nlabel: Power :115 bhp\nlabel: Weight :2165 lbs\nlabel: 0\nlabel: 2000$\n", output);
        Assert.Contains("UpgradeBuy", shown[1]);
        Assert.DoesNotContain("UpgradeContinue", shown[1]);
        Assert.EndsWith("label: ThunderBolt\nlabel: Speed :100km/hr\nlabel: Power :100 bhp\nlabel: Weight :2105 lbs\nlabel: 0\n", output);
        Assert.Contains("UpgradeContinue", shown[2]);
        Assert.DoesNotContain("UpgradePrev", shown[2]);
    }

    [Fact]
    public void NextStopsAtTheLastCar()
    {
        // Sixteen Next clicks are one more than the 15 needed to reach car index 15, so this
        // checks that the extra click stays on the last car.
        string output = Play(ToGarage + string.Concat(Enumerable.Repeat("click UpgradeNext\nwait 1.3\n", 16)) + "show\n");
        Assert.DoesNotContain("UpgradeNext", Shown(output)[0]);
        Assert.Contains("label: Genegalli Gt A2\n", output);
    }

    [Fact]
    public void BuyingACarAtExactlyItsPriceIsSaved()
    {
        // 2000 coins equals the car's price, so the balance after buying is 0, and the label and
        // Prefs both show it.
        Prefs = "TotalCoins=2000\n";
        string output = Play(ToGarage + "click UpgradeNext\nwait 1.5\nclick UpgradeBuy\nshow\nclick unlockedcloadPopup\nshow\n");
        string[][] shown = Shown(output);
        Assert.Contains("unlockbackgroundPop", shown[0]);
        Assert.Contains("UpgradeContinue", shown[0]);
        Assert.Contains("label: 0\n", output);
        Assert.DoesNotContain("unlockbackgroundPop", shown[1]);
        Assert.Contains("TotalCoins=0\n", Prefs);
        Assert.Contains("car1=true\n", Prefs);

        // A new session in the same folder reads car1=true back, so the bought car offers Continue
        // instead of Buy.
        output = Play(ToGarage + "click UpgradeNext\nwait 1.5\nshow\n");
        Assert.Contains("UpgradeContinue", Shown(output)[0]);

        // The last car, index 15, is saved and restored like the others.
        string toLastCar = ToGarage + string.Concat(Enumerable.Repeat("click UpgradeNext\nwait 1.3\n", 15));
        // The test seeds a high balance, so the last car can be bought without the buy-coins
        // popup.
        Prefs = "TotalCoins=45000\n";
        Play(toLastCar + "click UpgradeBuy\n");
        Assert.Contains("car15=true\n", Prefs);
        output = Play(toLastCar + "show\n");
        Assert.Contains("UpgradeContinue", Shown(output)[0]);
    }

    [Fact]
    public void TooFewCoinsOpenTheBuyCoinsPopupOnly()
    {
        // One coin below the 2000 price: the buy-coins popup appears and Prefs stays exactly as
        // seeded.
        Prefs = "TotalCoins=1999\n";
        string output = Play(ToGarage + "click UpgradeNext\nwait 1.5\nclick UpgradeBuy\nshow\nclick cloadPopup\nshow\nclick UpgradeBuy\nclick buyCoins\nwait 0.1\n");
        string[][] shown = Shown(output);
        Assert.Contains("buyCoins", shown[0]);
        Assert.DoesNotContain("UpgradeContinue", shown[0]);
        Assert.DoesNotContain("buyCoins", shown[1]);
        Assert.Equal("TotalCoins=1999\n", Prefs);
        Assert.EndsWith("level: loading\nlevel: store\nthis is store\nbilling: inventory of 8 skus: none owned\n", output);
    }

    [Fact]
    public void EachBoardBuysAndPutsOnItsItems()
    {
        // Paint5 is already owned, so clicking Tile5 costs nothing, and the car is saved with
        // colour 5 rather than the bought colour 2. The three purchases cut 1000 coins to 200.
        // Tile8 costs more than is left, so it opens buyCoins and no Tatoo8 is saved.
        Prefs = "TotalCoins=1000\nPaint5=true\n";
        string output = Play(ToGarage + "click Tile2\nshow\nclick Tile5\nclick UpgradeRims\nclick Tile1\nclick UpgradeVinyls\nclick Tile0\n"
            + "click Tile8\nshow\nclick cloadPopup\nclick UpgradeContinue\n");
        string[][] shown = Shown(output);
        Assert.DoesNotContain("Tile2", shown[0]);
        Assert.Contains("Tile3", shown[0]);
        Assert.Contains("buyCoins", shown[1]);
        Assert.Contains("car to drive 0 color : 5 rims :1 ::aa", output);
        Assert.Contains("TotalCoins=200\n", Prefs);
        Assert.Contains("Paint2=true\n", Prefs);
        Assert.Contains("Rim1=true\n", Prefs);
        Assert.Contains("Tatoo0=true\n", Prefs);
        Assert.DoesNotContain("Tatoo8", Prefs);
    }

    [Fact]
    public void StoreAsksBillingAndHidesOwnedPacks()
    {
        // With miniPack already owned, the store leaves pack2_buy off the screen. Each pack click
        // records one billing purchase that is not paid and one inventory query.
        Prefs = "miniPack=true\n";
        string output = Play(ToGarage + "click Store1s\nwait 0.1\nshow\nclick pack1_buy\nclick BackBtn\n" + ToGarage + "click Store1s\nwait 0.1\nclick pack3_buy\n");
        Assert.Contains("pack1_buy", Shown(output)[0]);
        Assert.DoesNotContain("pack2_buy", Shown(output)[0]);
        Assert.Contains("billing: com.norvatec.citycarracing3d.noads not paid\nbilling: inventory of 8 skus: none owned\nlevel: NewMenu\n", output);
        Assert.EndsWith("billing: com.norvatec.citycarracing3d.boosterpack not paid\nbilling: inventory of 8 skus: none owned\n", output);
    }

    [Fact]
    public void RaceEndAddsTheResultsToTheCoins()
    {
        Prefs = "TotalCoins=100\n";
        // The result screen shows the new total 1240, and the same total is saved to Prefs.
        // Sharing and more games are logged as text lines without leaving the scene.
        string output = Play(ToRace + "race 5 3 40 1 30\nwait 0.1\nshow\nclick facebooks\nclick moregamesGui\nclick TryContinue\nwait 0.1\n");
        Assert.Contains("text: 1240\ntext: Coins Earned       : 40 $  \ntext: Total Distance      : 5 km  \n"
            + "text: Close OverTakes       : 3\ntext: Time Bonus               : 900 $\n", output);
        Assert.Contains("TotalCoins=1240\n", Prefs);
        Assert.Contains("share: City Car Racing 3D", output);
        Assert.Contains("ad: more games", output);
        Assert.EndsWith("level: loading\nlevel: MainGame\n", output);
    }

    [Fact]
    public void UpgradePagePlaysOnlyOnPlay()
    {
        // Clicking car only logs the starting level, while play goes on to load MainGame.
        Assert.Equal("level: UpgradePage\n", Play("click car\nwait 0.1\n", "UpgradePage"));
        Assert.Equal("level: UpgradePage\nlevel: loading\nlevel: MainGame\n", Play("click play\nwait 0.1\n", "UpgradePage"));
    }

    [Fact]
    public void NewCarMenuMovesTheTitleInAndOut()
    {
        // This test drives the scene in-process, and the positions after four seconds of play are
        // compared exactly to float constants.
        Host.Start("NewCarMenu");
        Host.Run(new StringReader("wait 4"));
        Assert.Equal(8.752849f, NewCarMenu.instance.citycar.transform.position.y);
        Assert.Equal(11.74318f, NewCarMenu.instance.Racing.transform.position.z);
        Assert.Equal(-517.4218f, NewCarMenu.instance.ThreeD.transform.position.x);
        NewCarMenu.instance.GoTween();
        // After 1.2 seconds of GoTween, all three title parts are back at zero on their moving
        // axes.
        Host.Run(new StringReader("wait 1.2"));
        Assert.Equal(0, NewCarMenu.instance.citycar.transform.position.y);
        Assert.Equal(0, NewCarMenu.instance.Racing.transform.position.z);
        Assert.Equal(0, NewCarMenu.instance.ThreeD.transform.position.x);
    }
}
