/*
 * Each test resets the shared state in its constructor and sends console output to a fresh writer.
 * It then builds a Host from KEY=VALUE prefs, clicks objects by name and advances the clock with
 * Wait. Finally it reads back positions, sprite alphas, active flags, PlayerPrefs and the captured
 * output. Host, Click and Wait must run in that order, because Click and the O helpers need the
 * host that Open sets.
 */
using UnityEngine;
using Xunit;

// MenuPage's statics and PlayerPrefs are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives MenuPage through the example's host: its scene, its clicks and its clock.
/// </summary>
public class MenuPageTests
{
	/// <summary>
	/// Collects every Console.WriteLine, including PromiseAdsManager's lines, so the ad tests can
	/// search the text.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	Host host;

	public MenuPageTests(){
		// PlayerPrefs and MenuPage's statics live for the whole run. Host sets islevelcomplete
		// only to true, never back, so without this reset one test's state leaks into the next.
		PlayerPrefs.DeleteAll();
		MenuPage.islevelcomplete = false;
		MenuPage.Levelnumber = 0;
		Console.SetOut(output);
	}

	// Loads the scene with the given saved prefs, lets it settle, then clicks each button in turn
	// and lets each page settle.
	void Open(string prefs, string clicks = ""){
		// RemoveEmptyEntries makes Open("") pass no arguments, so nothing is saved beforehand.
		host = new Host(prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		// Three seconds is about 150 frames of 0.02 s, enough for the opening tweens to finish.
		host.Wait(3);
		foreach(string name in clicks.Split(' ', StringSplitOptions.RemoveEmptyEntries)){
			Click(name);
			host.Wait(3);
		}
	}

	void Click(string name){
		// Host.Click returns null on success, or says why the object could not be pressed, so a
		// failure shows that message.
		Assert.Null(host.Click(name));
	}

	/// <summary>
	/// The key is the object's name, either Add's name argument or else its field name.
	/// </summary>
	GameObject O(string name){ return host.objects[name]; }
	/// <summary>
	/// World position, so a child includes every parent's offset.
	/// </summary>
	Vector3 At(string name){ return O(name).transform.position; }
	float Alpha(string name){ return O(name).GetComponent<SpriteRenderer>().color.a; }

	// ---- 1. Open the menu scene ----

	[Fact]
	public void OpeningKeepsSavedPrefsWritesMissingDefaultsAndSlidesTheMenuIn(){
		// "4" parses as a whole number and is saved with SetInt; "true" does not, so it is saved
		// with SetString.
		Open("LevelsUnlocked=4 Train3unlocked=true");
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train1unlocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train3unlocked));
		Assert.True(PlayerPrefs.HasKey(gameEnum.Money));
		Assert.False(O("lock3_train").activeSelf);
		Assert.True(O("lock2_train").activeSelf);
		Assert.Contains("MENU ad", output.ToString());
		Assert.False(O("settingPages").activeSelf || O("storePages").activeSelf || O("selectLevelPages").activeSelf || O("upgradePages").activeSelf);
		// Home_setting is built at y -1.7. A value of -15 shows the hidden settings page has been
		// moved off screen, while PlayBtn stays at its built -2.25.
		Assert.Equal(-15f, At("Home_setting").y);
		Assert.Equal(-2.25f, At("PlayBtn").y, 3);
		Assert.Equal(1f, Alpha("menu_bg"));
	}

	[Fact]
	public void AFinishedLevelOpensOnLevelSelect(){
		Open("complete");
		Assert.True(O("selectLevelPages").activeSelf);
		// With "complete" the menu's PlayBtn stays below the screen at -5 instead of sliding in to
		// -2.25.
		Assert.Equal(-5f, At("PlayBtn").y, 3);
	}

	[Theory]
	[InlineData(1280, 720, 320, 720)]
	[InlineData(1920, 1080, 480, 1080)]
	public void StartSizesTheSideTexturesWithTheScreenWidth(int width, int height, float insetWidth, float insetHeight){
		// Screen's size is static, so the finally block restores 1280 by 720 for the other tests
		// even if building fails.
		Screen.width = width;
		Screen.height = height;
		try{
			host = new Host();
		}
		finally{
			Screen.width = 1280;
			Screen.height = 720;
		}
		// Host builds the inset at 320 by 720. At 1920 by 1080 both sides grow by the same 1.5,
		// giving 480 by 1080.
		Assert.Equal(insetWidth, host.page.left.pixelInset.width, 3);
		Assert.Equal(insetHeight, host.page.left.pixelInset.height, 3);
		Assert.Equal(insetWidth, host.page.right.pixelInset.width, 3);
	}

	// ---- 2. Settings ----

	[Fact]
	public void SettingsOpensAfterHalfASecondAndHomeBringsTheMenuBack(){
		Open("");
		Click("SettingBtn");
		// After 0.4 s the page is still inactive; by 2.9 s it has opened.
		host.Wait(0.4f);
		Assert.False(O("settingPages").activeSelf);
		host.Wait(2.5f);
		Assert.True(O("settingPages").activeSelf);
		Assert.Equal(-1.7f, At("Home_setting").y, 3);
		Click("Home_setting");
		host.Wait(3);
		Assert.False(O("settingPages").activeSelf);
		Assert.Equal(-2.25f, At("PlayBtn").y, 3);
	}

	// ---- 3. Store ----

	[Theory]
	[InlineData("StoreBtn")]
	[InlineData("PlayBtn level1 StoreBtn_Upgrade")]
	public void StoreSlidesInWithItsBuyButtons(string route){
		Open("", route);
		Assert.True(O("storePages").activeSelf);
		Assert.False(O("upgradePages").activeSelf);
		Assert.Equal(-4.2f, At("buyBtn1").x, 3);
		Assert.Equal(-0.8f, At("buyBtn2").y, 3);
		Assert.Equal(4f, At("buyBtn3").x, 3);
	}

	// ---- 4. Level select ----

	[Fact]
	public void LevelSelectShowsLocksAndPagesTheLevelsBetweenItsEnds(){
		// With two levels unlocked, level2's lock is off and level3's lock is on.
		Open("LevelsUnlocked=2", "PlayBtn");
		Assert.True(O("selectLevelPages").activeSelf);
		Assert.False(O("locksprite2").GetComponent<SpriteRenderer>().enabled || O("lock2").GetComponent<BoxCollider>().enabled);
		Assert.True(O("locksprite3").GetComponent<SpriteRenderer>().enabled && O("lock3").GetComponent<BoxCollider>().enabled);
		// Prew_Selectlevel is built at -5.26; -10 puts it past the screen edge, about 8.9 units
		// wide at 1280 by 720, on the first page.
		Assert.Equal(-10f, At("Prew_Selectlevel").x);
		// Ten levels fill five pages, at 0, -15, -30, -45 and -60, so four Next clicks reach the
		// last page.
		foreach(float x in new[] { -15f, -30f, -45f, -60f }){
			Click("Next_Selectlevel");
			host.Wait(1.5f);
			Assert.Equal(x, At("levels_selectLevel").x, 3);
		}
		Assert.Equal(10f, At("Next_Selectlevel").x);
		foreach(float x in new[] { -45f, -30f, -15f, 0f }){
			Click("Prew_Selectlevel");
			host.Wait(1.5f);
			Assert.Equal(x, At("levels_selectLevel").x, 3);
		}
		Assert.Equal(-10f, At("Prew_Selectlevel").x);
		Assert.Equal(5.245462f, At("Next_Selectlevel").x, 3);
	}

	// ---- 5. Choose a level ----

	[Fact]
	public void AnUnlockedLevelOpensTheTrainBrowserAndALockedOneDoesNothing(){
		// After one Next, level4 (built at 18) stands at x 3. Its lock collider sits at z -1, in
		// front of the button at z 0, so the raycast hits the lock first and Levelnumber stays 0.
		Open("LevelsUnlocked=3 Money=1234", "PlayBtn Next_Selectlevel level4");
		Assert.True(O("selectLevelPages").activeSelf);
		Assert.Equal(0, MenuPage.Levelnumber);
		Click("level3");
		host.Wait(3);
		Assert.Equal(3, MenuPage.Levelnumber);
		Assert.False(O("selectLevelPages").activeSelf);
		Assert.True(O("upgradePages").activeSelf);
		Assert.Equal("1234", O("Cash").guiText.text);
		Assert.Equal(34, O("Cash").guiText.fontSize);
	}

	// ---- 6. Browse trains ----

	[Fact]
	public void BrowsingShowsOwnedTrainsWithPlayAndLockedOnesWithCostAndBuy(){
		// From train 1, one Next shows train 2, which is locked.
		Open("Train3unlocked=true", "PlayBtn level1 Next_Upgrade");
		Assert.True(O("Prew_Upgrade").activeSelf);
		Assert.True(O("Buy_Upgrade").activeSelf && O("cost2_train").activeSelf);
		Assert.False(O("Play_Upgrade").activeSelf);
		Assert.Equal(1f, Alpha("lock2_train"));
		Assert.Equal(0f, Alpha("train_2"));
		Click("Next_Upgrade");
		host.Wait(1);
		Assert.True(O("Play_Upgrade").activeSelf);
		Assert.False(O("Buy_Upgrade").activeSelf || O("cost3_train").activeSelf);
		Assert.Equal(1f, Alpha("train_3"));
		// These clicks run one frame each with no wait, moving from train 3 to train 5.
		Click("Next_Upgrade");
		Click("Next_Upgrade");
		Assert.Equal(5, MenuPage.Trainnumber);
		Assert.False(O("Next_Upgrade").activeSelf);
		for(int n = 4; n >= 1; n--){
			Click("Prew_Upgrade");
		}
		host.Wait(1);
		Assert.Equal(1, MenuPage.Trainnumber);
		Assert.False(O("Prew_Upgrade").activeSelf);
		Assert.True(O("Play_Upgrade").activeSelf);
		Assert.Equal(1f, Alpha("train_1"));
	}

	[Fact]
	public void OpeningTheTrainBrowserShowsTrainOne(){
		Open("", "PlayBtn level1");
		Assert.Equal(1f, Alpha("train_1"));
	}

	[Fact]
	public void GoingBackFromLockedTrainFiveShowsNextAgainWhenTrainFourIsOwned(){
		// Four Next clicks go from train 1 to train 5; Prew returns to train 4, which is owned.
		Open("Train4unlocked=true", "PlayBtn level1 Next_Upgrade Next_Upgrade Next_Upgrade Next_Upgrade Prew_Upgrade");
		Assert.True(O("Next_Upgrade").activeSelf);
		Click("Next_Upgrade");
		Assert.Equal(5, MenuPage.Trainnumber);
	}

	// ---- 7. Buy a train ----

	[Fact]
	public void BuyingTakesTheCostMarksTheTrainOwnedAndShowsItWithPlay(){
		Open("Money=30000", "PlayBtn level1 Next_Upgrade Buy_Upgrade");
		// 30000 minus 5000 left means train 2 cost 25000.
		Assert.Equal(5000, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal("5000", O("Cash").guiText.text);
		Assert.True(O("Play_Upgrade").activeSelf);
		Assert.False(O("Buy_Upgrade").activeSelf);
		Assert.Equal(1f, Alpha("train_2"));
	}

	[Fact]
	public void BuyingWithoutEnoughMoneyShowsThePanelForTwoSecondsAndTakesNothing(){
		// Three Next clicks land on train 4, which 74999 cannot buy.
		Open("Money=74999", "PlayBtn level1 Next_Upgrade Next_Upgrade Next_Upgrade");
		Click("Buy_Upgrade");
		host.Wait(1.5f);
		Assert.Equal(1f, At("not_enougMoney").y, 3);
		host.Wait(2);
		Assert.Equal(-10f, At("not_enougMoney").y, 3);
		Assert.Equal(74999, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train4unlocked));
		Assert.True(O("Buy_Upgrade").activeSelf);
	}

	// ---- 8. Play ----

	[Fact]
	public void PlayLoadsTheLoadingSceneForTheChosenLevel(){
		Open("LevelsUnlocked=2", "PlayBtn level2");
		Click("Play_Upgrade");
		// Host.Frame sees a level other than MenuPage, so it records "Loading" in host.scene
		// instead of rebuilding.
		Assert.Equal("LEVEL2", loading.levelname);
		Assert.Equal("Loading", host.scene);
	}

	// ---- 9. Home ----

	[Theory]
	[InlineData("StoreBtn", "Home_store")]
	[InlineData("PlayBtn", "Home_Selectlevel")]
	[InlineData("PlayBtn level1", "Home_Upgrade")]
	public void HomeClearsTheFinishedLevelAndReloadsOnTheMenu(string route, string home){
		Open("", route);
		MenuPage old = host.page;
		MenuPage.islevelcomplete = true;
		Click(home);
		host.Wait(3);
		// A new page object proves Frame reloaded MenuPage through Load.
		Assert.NotSame(old, host.page);
		Assert.False(MenuPage.islevelcomplete);
		Assert.False(O("selectLevelPages").activeSelf);
		Assert.Equal(-2.25f, At("PlayBtn").y, 3);
	}

	// ---- 10. More games ----

	[Theory]
	[InlineData("", "MoregamesBtn")]
	[InlineData("StoreBtn", "More_store")]
	[InlineData("PlayBtn", "More_Selectlevel")]
	[InlineData("PlayBtn level1", "More_Upgrade")]
	public void MoreGamesAsksTheAdServiceForItsPage(string route, string more){
		Open("", route);
		// Checks the text is absent first, so the match after the click comes from that click
		// alone.
		Assert.DoesNotContain("more games page", output.ToString());
		Click(more);
		Assert.Contains("more games page", output.ToString());
	}
}
