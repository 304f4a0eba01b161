// Stand-in for the ad service: it shows no ads and only writes a line saying what would be shown.

public enum GameState { MENU }

public class PromiseAdsManager
{
	public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd(GameState state){
		Console.WriteLine("ads stand-in: would show the " + state + " ad");
	}

	public void ShowMoreGamesNew(){
		Console.WriteLine("ads stand-in: would show the more games page");
	}
}
