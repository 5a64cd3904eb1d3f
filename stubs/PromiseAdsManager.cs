// Stand-in for the ad network's manager: no ad is shown; it prints what it would show.
using System;

public enum GameState { MENU, LEVEL_SELECTION, LEVEL_COMPLETE }

public class PromiseAdsManager
{
    public static readonly PromiseAdsManager Instance = new PromiseAdsManager();
    public void ShowAd(GameState state) => Console.WriteLine("ad: " + state);
    public void ShowMoreGamesNew() => Console.WriteLine("ad: more games");
}
