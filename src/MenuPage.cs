/*
 * Drives the main menu scene: it shows and hides five page groups (menu, settings, store, level
 * select, train upgrade), turns taps into page changes, and handles level choice and train
 * purchases. Awake snaps every page off-screen or hidden with near-zero-duration iTween moves and
 * fades, then seeds saved progress in PlayerPrefs. Start then brings in either the main menu or
 * the level-select page, depending on the static islevelcomplete flag. From then on Update
 * raycasts each tap and matches the hit object's name to choose which In/Out animation pair runs.
 * The static Trainnumber and Levelnumber carry the current selection into the Loading scene and
 * are read by other scripts.
 */
using UnityEngine;





/// <summary>
/// Each page has an In method that activates its root and tweens its pieces to on-screen positions
/// after staggered delays. Its Out method parks the same pieces at off-screen coordinates with
/// durations of 0.0001 s or less, so they jump there almost at once.
/// </summary>
public class MenuPage : MonoBehaviour
{

	/// <summary>
	/// Root objects for each page; the In and Out methods toggle these with SetActive around their
	/// tweens.
	/// </summary>
	public GameObject menuPages;
	public GameObject settingPages;
	public GameObject storePages;
	public GameObject selectLevelPages;
	public GameObject upgradePages;

	public GameObject menu_bg;
	public GameObject title_menu;
	public GameObject play_menu;
	public GameObject setting_menu;
	public GameObject moreGames_menu;
	public GameObject title2;
	

	public GameObject setting_bg;
	public GameObject home_setting;
	public GameObject sound_setting;
	public GameObject setting_logo;
	public GameObject settingbglogo;
	/// <summary>
	/// GUITexture panels that Start resizes from screen width and that the menu In and Out methods
	/// slide on and off.
	/// </summary>
	public GUITexture left;
	public GUITexture right;
	

	public GameObject store_bg; 
	public GameObject downbar_store;
	public GameObject home_store;
	public GameObject moreGames_store;
	public GameObject buyBtn1;
	public GameObject buyBtn2;
	public GameObject buyBtn3;
	public GameObject selecttop;
	
	
	public GameObject selectLevel_bg;
	public GameObject levels_selectLevel;
	public GameObject home_selectLevel;
	public GameObject moreGames_selectLevel;
	public GameObject next_selectLevel;
	public GameObject prew_selectLevel;
	
	
	public GameObject upgradetitle;
	public GameObject  upgrade_bg;
	public GameObject  trains_upgrade;
	public GameObject  play_upgrade;
	public GameObject  buy_upgrade;
	public GameObject  home_upgrade;
	public GameObject  moreGames_upgrade;
	public GameObject  next_upgrade;
	public GameObject  prew_upgrade;
	public GameObject  moneybg_upgrade;
	public GameObject  not_enougMoney;
	public GameObject  trainobjs;
	/// <summary>
	/// Found by name in UPInAnimation, not assigned in the Inspector; the Buy_Upgrade handler
	/// writes the new balance into it, so it must run after UPInAnimation has run at least once.
	/// </summary>
	GameObject Cash;

	/// <summary>
	/// Static, so it survives Application.LoadLevel; Start reads it to choose between the main menu
	/// and level select, and the home buttons clear it before reloading this scene.
	/// </summary>
	public static bool islevelcomplete;
	/// <summary>
	/// Index of the train on show in the upgrade page, from 1 to 5; Next_Upgrade and Prew_Upgrade
	/// step it and Buy_Upgrade picks the price and unlock key from it.
	/// </summary>
	public static int Trainnumber;
	/// <summary>
	/// Set when a level button is tapped and turned into the scene name "LEVEL" + number when
	/// Play_Upgrade is pressed.
	/// </summary>
	public static int Levelnumber;

	
	public GameObject train_1;
	public GameObject train_2;
	public GameObject train_3;
	public GameObject train_4;
	public GameObject train_5;

	/// <summary>
	/// Lock overlays and price labels exist only for trains 2 to 5, since train 1 is unlocked by
	/// default in Initiateplayerpref.
	/// </summary>
	public GameObject lock2_train;
	public GameObject lock3_train;
	public GameObject lock4_train;
	public GameObject lock5_train;

	public GameObject cost2_train;
	public GameObject cost3_train;
	public GameObject cost4_train;
	public GameObject cost5_train;
	
	/// <summary>
	/// Indexed by level number; SLInAnimation reads entries 1 to 9 and expects each one to have a
	/// SpriteRenderer and a parent with a BoxCollider.
	/// </summary>
	public GameObject [] AllLevels;
	
	/// <summary>
	/// Page index of the level-select strip, kept in step with the strip's x position at -15 units
	/// per page (count 2 means x = -30).
	/// </summary>
	int count;
	
	/// <summary>
	/// All five Out animations run first so that every page starts hidden before Start shows one of
	/// them. Trainnumber is reset to 1 because the static keeps its value across scene loads.
	/// </summary>
	private void Awake(){
		MenuPageOutAnimation();
		SettingOutAnimation();
		StoreOutAnimation();
		SLOutAnimation() ;
		UPOutAnimation() ;
		Trainnumber = 1;
		
		// Must run before any page that reads the saved keys, such as the level lock loop and the
		// Cash readout.
		Initiateplayerpref ();
		PromiseAdsManager.Instance.ShowAd (GameState.MENU);
	}
	
	/// <summary>
	/// Each GUITexture is sized by passing its inset size and a 1280x720 reference to
	/// Guitexscale.buttoncalculations, then dividing the screen width by the ydashval and zval it
	/// leaves. The left panel's inset starts at +Screen.width and the right one's at -Screen.width.
	/// </summary>
	private void Start(){
		
		Guitexscale.buttoncalculations (left.guiTexture.pixelInset.width, left.guiTexture.pixelInset.height, 1280f, 720);
		left.guiTexture.pixelInset = new Rect(Screen.width * 1f, 0, Screen.width/Guitexscale.ydashval, Screen.width/Guitexscale.zval);
		
		Guitexscale.buttoncalculations (right.guiTexture.pixelInset.width, right.guiTexture.pixelInset.height, 1280f, 720);
		right.guiTexture.pixelInset = new Rect(Screen.width * -1f, 0, Screen.width/Guitexscale.ydashval, Screen.width/Guitexscale.zval);
		
		// After a finished level the scene opens straight on level select; otherwise it opens on
		// the main menu.
		if(!islevelcomplete){
			MenuPageInAnimation();
		  }
		else{
		    SLInAnimation();
		}
		
	}
	
	
	// ------------- Menu page function --------------------------------------------
	
	void  MenuPageInAnimation(){
		menuPages.SetActive(true);
		iTween.FadeTo(menu_bg.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));
		
		iTween.FadeTo(title_menu.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.7f));
		iTween.FadeTo(title2.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.7f));

		iTween.MoveTo(left.gameObject,iTween.Hash("x",-0.999f,"time",0.5f,"delay",0.6f));
		iTween.MoveTo(right.gameObject,iTween.Hash("x",1.946f,"time",0.5f,"delay",0.7f));


		iTween.MoveTo(play_menu.gameObject,iTween.Hash("y",-2.25f,"time",1f,"delay",1f,"easetype","easeOutExpo"));
		iTween.MoveTo(setting_menu.gameObject,iTween.Hash("x",-3.26f,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_menu.gameObject,iTween.Hash("x",3.17f,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));

	}
	/// <summary>
	/// Snaps the menu pieces to off-screen spots (x of ±3 or ±15, y of -5) and alpha 0, so
	/// MenuPageInAnimation has somewhere to tween back from.
	/// </summary>
	void  MenuPageOutAnimation(){
	
		iTween.FadeTo(menu_bg.gameObject,iTween.Hash("alpha",0f,"time",0.000001f));
		
		iTween.FadeTo(title_menu.gameObject,iTween.Hash("alpha",0,"time",0.0001f));		
		iTween.FadeTo(title2.gameObject,iTween.Hash("alpha",0,"time",0.0001f));		
		
		iTween.MoveTo(left.gameObject,iTween.Hash("x",-3f,"time",0.00001f));
		iTween.MoveTo(right.gameObject,iTween.Hash("x",3f,"time",0.00001f));

		
		iTween.MoveTo(play_menu.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(setting_menu.gameObject,iTween.Hash("x",-15f,"time",0.0001f));
		iTween.MoveTo(moreGames_menu.gameObject,iTween.Hash("x",15f,"time",0.0001f));
	}
	
	
	
	
	// -------------- setting page function ---------------------------------------------
	
	
	void  SettingInAnimation(){
		settingPages.SetActive(true);
		settingbglogo.SetActive(true);
		setting_logo.SetActive(true);
		
		iTween.FadeFrom(settingbglogo.gameObject,iTween.Hash("alpha",0f,"time",1,"delay",0.3f));
		iTween.FadeFrom(setting_logo.gameObject,iTween.Hash("alpha",0f,"time",1,"delay",1f));
		
		iTween.MoveTo(home_setting.gameObject,iTween.Hash("y",-1.7f,"z",48,"time",1f,"delay",1f,"easetype","easeOutExpo"));
		iTween.MoveTo(sound_setting.gameObject,iTween.Hash("y",-1.7f,"z",48,"time",1f,"delay",1f,"easetype","easeOutExpo"));
		
	}
	/// <summary>
	/// The page root is deactivated 0.1 s later through Invoke, not at once, so the near-instant
	/// moves of the home and sound buttons run before the root goes inactive.
	/// </summary>
	void  SettingOutAnimation(){
		settingbglogo.SetActive(false);
		setting_logo.SetActive(false);

		
		iTween.MoveTo(home_setting.gameObject,iTween.Hash("y",-15f,"z",20,"time",0.0001f));
		iTween.MoveTo(sound_setting.gameObject,iTween.Hash("y",-15f,"z",20,"time",0.0001f));
		Invoke("settingPagesfalse",0.1f);
	}
	
	void settingPagesfalse(){
		settingPages.SetActive(false);
		
	}
	
	// -------------------- Store Page Animation --------------------------------
	
	void  StoreInAnimation(){
		storePages.SetActive(true);
		
		iTween.FadeTo(store_bg.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));
		iTween.MoveTo(downbar_store.gameObject,iTween.Hash("y",-2.63f,"time",1,"delay",1f));
		
		iTween.MoveTo(home_store.gameObject,iTween.Hash("y",-2.25f,"time",1f,"delay",1.8f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_store.gameObject,iTween.Hash("y",-2.25f,"time",1f,"delay",2f,"easetype","easeOutExpo"));
		
		iTween.MoveTo(buyBtn1.gameObject,iTween.Hash("x",-4.2,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(buyBtn2.gameObject,iTween.Hash("y",-0.8,"time",1f,"delay",1.4f,"easetype","easeOutExpo"));
		iTween.MoveTo(buyBtn3.gameObject,iTween.Hash("x",4,"time",1f,"delay",1.6f,"easetype","easeOutExpo"));
		
	}
	/// <summary>
	/// The store root is deactivated before its tweens are queued, in contrast to the settings
	/// page, which delays its deactivation.
	/// </summary>
	void StoreOutAnimation(){
		storePages.SetActive(false);
		
		iTween.FadeTo(store_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.MoveTo(downbar_store.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		
		iTween.MoveTo(home_store.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(moreGames_store.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		
		iTween.MoveTo(buyBtn1.gameObject,iTween.Hash("x",-10f,"time",0.0001f));
		iTween.MoveTo(buyBtn2.gameObject,iTween.Hash("y",-10f,"time",0.0001f));
		iTween.MoveTo(buyBtn3.gameObject,iTween.Hash("x",10f,"time",0.0001f));
	}
	
	//-------------------- Select Level Animation ------------------------------
	
	
	
	void  SLInAnimation(){
		selectLevelPages.SetActive(true);
		
		iTween.MoveTo(selectLevel_bg.gameObject,iTween.Hash("z",49.9f,"time",1,"delay",0.5f));
		iTween.FadeTo(selectLevel_bg.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));
		
		
		iTween.MoveTo(selecttop.gameObject,iTween.Hash("y",4.052f,"time",1,"delay",0.5f));
		iTween.FadeTo(selecttop.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));
		
		iTween.FadeTo(levels_selectLevel.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));
		iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",0f,"time",1,"delay",0.5f));

		iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",5.245462f,"time",1f,"delay",1f,"easetype","easeOutExpo"));
		iTween.MoveTo(home_selectLevel.gameObject,iTween.Hash("y",-2.25f,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_selectLevel.gameObject,iTween.Hash("y",-2.25f,"time",1f,"delay",1.4f,"easetype","easeOutExpo"));
		
		
		// For each index i from 1 to 9, when i is below LevelsUnlocked the lock sprite is hidden
		// and the collider on its parent is disabled; otherwise both are enabled. With
		// LevelsUnlocked = 3, entries 1 and 2 lose their lock and entries 3 to 9 keep it.
		for(int i=1; i< 10; i++ ){
			if(i < PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
				print ("falos ...");
				AllLevels[i].transform.gameObject.GetComponent<SpriteRenderer>().enabled =false;
				AllLevels[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled =false;
			}
			else{
				print ("truee ...");
				AllLevels[i].transform.gameObject.GetComponent<SpriteRenderer>().enabled =true;
				AllLevels[i].transform.parent.gameObject.GetComponent<BoxCollider>().enabled =true;
			}
		}
	}
	/// <summary>
	/// Puts the level-select pieces back off-screen; the background is pushed to z 53.2 over 1 s,
	/// not snapped like the rest.
	/// </summary>
	void  SLOutAnimation(){
		selectLevelPages.SetActive(false);
		
		iTween.MoveTo(selectLevel_bg.gameObject,iTween.Hash("z",53.19778f,"time",1,"delay",0.3f));
		iTween.FadeTo(selectLevel_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		
		iTween.FadeTo(selecttop.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(levels_selectLevel.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		
		iTween.MoveTo(home_selectLevel.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(moreGames_selectLevel.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",10f,"time",0.0001f));
		iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-10f,"time",0.0001f));
	}
	
	//----------------------- Upgrade Animation ---------------------------------
	
	void  UPInAnimation(){
		upgradePages.SetActive(true);
		prew_upgrade.SetActive(false);
		
		iTween.MoveTo(upgrade_bg.gameObject,iTween.Hash("x",-0.04f,"time",1,"delay",0.3f));
		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));

		iTween.MoveTo(trainobjs.gameObject,iTween.Hash("x",0f,"time",1,"delay",0.1f));		
		iTween.FadeTo(trains_upgrade.gameObject,iTween.Hash("alpha",1f,"time",1,"delay",0.5f));		
		
		iTween.MoveTo(upgradetitle.gameObject,iTween.Hash("y",3.806539f,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(home_upgrade.gameObject,iTween.Hash("y",-2.1f,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",-2.25f,"time",1f,"delay",1.3f,"easetype","easeOutExpo"));
		iTween.MoveTo(moreGames_upgrade.gameObject,iTween.Hash("y",-2.1f,"time",1f,"delay",1.4f,"easetype","easeOutExpo"));
		
		iTween.MoveTo(moneybg_upgrade.gameObject,iTween.Hash("y",4.28f,"time",1f,"delay",1f,"easetype","easeOutExpo"));
		iTween.MoveTo(next_upgrade.gameObject,iTween.Hash("x",5.9f,"time",1f,"delay",1f,"easetype","easeOutExpo"));
		iTween.MoveTo(prew_upgrade.gameObject,iTween.Hash("x",-5.9f,"time",0.1f,"delay",0.01f,"easetype","easeOutExpo"));
		
		// Looks up the Cash text object by name, scales its font to screen width / 37 (40 px on a
		// 1480-wide screen) and shows the saved money balance.
		Cash = GameObject.Find("Cash");
		Cash.guiText.fontSize = Screen.width/37;
		Cash.guiText.text = PlayerPrefs.GetInt(gameEnum.Money).ToString();
		// Hides every train, lock and price, then fades in only train 1 to match the page's
		// starting selection.
		TrainsVisibles();
		iTween.FadeTo(train_1.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
	}
	
	void  TrainsUpgrade(){
		train_1.SetActive(true);
	}
	/// <summary>
	/// Slides the background and train strip 24 units out to opposite sides over 1 s, and snaps the
	/// buttons, money panel and not-enough-money panel off-screen.
	/// </summary>
	void  UPOutAnimation(){
		upgradePages.SetActive(false);
		TrainsVisibles();
		
		iTween.MoveTo(upgrade_bg.gameObject,iTween.Hash("x",-24f,"time",1,"delay",0.3f));
		iTween.MoveTo(trainobjs.gameObject,iTween.Hash("x",24f,"time",1,"delay",0.1f));

		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",0,"time",0.0001f));		
		iTween.FadeTo(trains_upgrade.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		
		iTween.MoveTo(upgradetitle.gameObject,iTween.Hash("y",9.806539f,"time",1f,"delay",1.2f,"easetype","easeOutExpo"));
		
		iTween.MoveTo(home_upgrade.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(moreGames_upgrade.gameObject,iTween.Hash("y",-5f,"time",0.0001f));
		iTween.MoveTo(moneybg_upgrade.gameObject,iTween.Hash("y",10f,"time",0.0001f));
		
		iTween.MoveTo(next_upgrade.gameObject,iTween.Hash("x",10f,"time",0.0001f));
		iTween.MoveTo(prew_upgrade.gameObject,iTween.Hash("x",-10f,"time",0.0001f));
		
		iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",-10f,"time",0.0001f));
		
	}
	
	/// <summary>
	/// Resets the train area to blank: every train and lock faded to alpha 0, every price label and
	/// the buy button deactivated. Every train switch calls this first and then fades in only the
	/// one object it wants shown.
	/// </summary>
	void TrainsVisibles(){
		iTween.FadeTo(train_1.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(train_5.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		
		iTween.FadeTo(lock2_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(lock3_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(lock4_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		iTween.FadeTo(lock5_train.gameObject,iTween.Hash("alpha",0,"time",0.0001f));
		
		cost2_train.SetActive(false);
		cost3_train.SetActive(false);
		cost4_train.SetActive(false);
		cost5_train.SetActive(false);
		buy_upgrade.SetActive(false);
		
	}
	
	/// <summary>
	/// Writes each default only when its key is absent, so progress already saved is kept. Trains
	/// are stored as the strings "true" or "false", and the level count as an int starting at 1.
	/// </summary>
	void Initiateplayerpref(){
		if(! PlayerPrefs.HasKey(gameEnum.LevelsUnlocked)){
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,1);
		}
		
		if(! PlayerPrefs.HasKey(gameEnum.Train1unlocked)){
			PlayerPrefs.SetString(gameEnum.Train1unlocked,"true");
		}
		
		if(! PlayerPrefs.HasKey(gameEnum.Train2unlocked)){
			PlayerPrefs.SetString(gameEnum.Train2unlocked,"false");
		}
		
		if(! PlayerPrefs.HasKey(gameEnum.Train3unlocked)){
			PlayerPrefs.SetString(gameEnum.Train3unlocked,"false");
		}
		
		if(! PlayerPrefs.HasKey(gameEnum.Train4unlocked)){
			PlayerPrefs.SetString(gameEnum.Train4unlocked,"false");
		}
		
		if(! PlayerPrefs.HasKey(gameEnum.Train5unlocked)){
			PlayerPrefs.SetString(gameEnum.Train5unlocked,"false");
		}
		
		if(! PlayerPrefs.HasKey(gameEnum.Money)){
			PlayerPrefs.SetString(gameEnum.Money,"0");
		}
		
		// Deactivates the lock object of each train already bought and hides the buy button.
		if(PlayerPrefs.GetString(gameEnum.Train2unlocked) == "true"){
			lock2_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.Train3unlocked) == "true"){
			lock3_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.Train4unlocked) == "true"){
			lock4_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.Train5unlocked) == "true"){
			lock5_train.SetActive(false);
			buy_upgrade.SetActive(false);
		}
		
		print (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}
	
	/// <summary>
	/// Invoked 2 s after a failed purchase to slide the warning panel back down to y = -10.
	/// </summary>
	void NotEnoughMoney(){
		iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",-10f,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
	}
	
	
	
	//----------------- Raycast For All Btn -------------------
	
	void Update(){
		// On each left press or touch, a ray from the main camera is cast up to 10000 units and
		// the name of the collider it hits decides the action. The checks are separate ifs, so
		// they are all tested, and the handler whose string equals the name runs.
		if (Input.GetMouseButtonDown(0)) { 
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit, 10000)){
				
				// -------MEnu page Btn ------------------
				
				if(hit.collider.gameObject.name == "PlayBtn"){
					// Play hides the menu at once and starts level select 0.5 s later through
					// Invoke, leaving room for the menu to clear.
					MenuPageOutAnimation();
					Invoke("SLInAnimation",0.5f);
				}
				
				if(hit.collider.gameObject.name == "StoreBtn"){
					MenuPageOutAnimation();
					StoreInAnimation();
				}
				
				if(hit.collider.gameObject.name == "SettingBtn"){
					MenuPageOutAnimation();
					Invoke("SettingInAnimation",0.5f);
				}
				
				//--------------- Store Btn ------------------
				
				if(hit.collider.gameObject.name == "Home_store"){
					// Going home reloads the whole scene instead of tweening back; clearing the
					// flag makes Start open on the main menu.
					islevelcomplete = false;
					Application.LoadLevel("MenuPage");
				}
				
				//------------------ Setting Btn -------------
				
				if(hit.collider.gameObject.name == "Home_setting"){
					// The menu returns 0.7 s later so the settings page, whose root is deactivated
					// 0.1 s after SettingOutAnimation, is gone first.
					Invoke("MenuPageInAnimation",0.7f);
					SettingOutAnimation();
				}
				
				// --------------- Selectlevel Btn -----------------
				
				if(hit.collider.gameObject.name == "Home_Selectlevel"){
					islevelcomplete = false;
					Application.LoadLevel("MenuPage");
				}
				
				// More games Button Clicked
				
				if(hit.collider.gameObject.name == "MoregamesBtn"){
				
					print ("more games...........");
					PromiseAdsManager.Instance.ShowMoreGamesNew ();
				
				}
				
				if(hit.collider.gameObject.name == "More_store"){
					
					print ("more games...........");
					PromiseAdsManager.Instance.ShowMoreGamesNew ();
				
				}
				
				if(hit.collider.gameObject.name == "More_Selectlevel"){
					
					print ("more games...........");
					PromiseAdsManager.Instance.ShowMoreGamesNew ();
				
				}
				
				// --------------- Click level selection ---------------
				
				for(int i=1;i<=10;i++){
					if( hit.collider.gameObject.name == "level"+i && i <= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) ){
						Levelnumber = i;
						Debug.Log("Call Ad Here");
						print ("levels............"+Levelnumber);
						SLOutAnimation();
						UPInAnimation();
						
					}
				}
				
				// Each press moves the strip one page left (15 units). The previous arrow appears
				// on the first step, and the next arrow is parked off-screen at page 4 (x = -60).
				if(hit.collider.gameObject.name == "Next_Selectlevel"){
					count ++;
					if(count == 1){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-15,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
						iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-5.261381f,"time",0.0001f));
					}
					else if(count == 2){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-30,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
					}
					else if(count == 3){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-45,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
					}
					else if(count == 4){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-60,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
						iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",10f,"time",0.0001f));
					}
				}
				
				// Mirrors the next button: each press moves the strip back 15 units. The next
				// arrow comes back when the index reaches 3, and the previous arrow is parked when
				// it reaches 0.
				if(hit.collider.gameObject.name == "Prew_Selectlevel"){
					count --;
					if(count == 3){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-45,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
						iTween.MoveTo(next_selectLevel.gameObject,iTween.Hash("x",5.245462f,"time",0.0001f));
					}
					else if(count == 2){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-30,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
					}
					else if(count == 1){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",-15,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
					}
					else if(count == 0){
						iTween.MoveTo(levels_selectLevel.gameObject,iTween.Hash("x",0,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
						iTween.MoveTo(prew_selectLevel.gameObject,iTween.Hash("x",-10f,"time",0.0001f));
					}
				}
				
				// ------------ Upgrade Btn ------------
				
				if(hit.collider.gameObject.name == "Play_Upgrade"){
					loading.levelname = "LEVEL"+Levelnumber;
					Application.LoadLevel("Loading");
				}
				if(hit.collider.gameObject.name == "Home_Upgrade"){
					islevelcomplete = false;
					Application.LoadLevel("MenuPage");
				}
				
				if(hit.collider.gameObject.name == "More_Upgrade"){
					PromiseAdsManager.Instance.ShowMoreGamesNew ();
					print ("more games");
				}
				
				
				// Leaves the upgrade page for the store without reloading the scene.
				if(hit.collider.gameObject.name == "StoreBtn_Upgrade"){
					UPOutAnimation();
					StoreInAnimation();
				}
				
				
				// Train n costs 25000 × (n - 1): 25000, 50000, 75000 or 100000. A purchase goes
				// through only when the balance covers the price and the train is not yet marked
				// "true". It then deducts the price, saves the unlock, refreshes the Cash text and
				// shows the unlocked train with Play enabled. With 60000 saved, buying train 3
				// leaves 10000. Otherwise the not-enough-money panel rises to y = 1 and is pulled
				// back down 2 s later.
				if(hit.collider.gameObject.name == "Buy_Upgrade"){
					if(Trainnumber == 2){
						if(PlayerPrefs.GetInt(gameEnum.Money) >= 25000 && PlayerPrefs.GetString(gameEnum.Train2unlocked) != "true"){
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money) - 25000);
							PlayerPrefs.SetString(gameEnum.Train2unlocked,"true");
							Cash.guiText.text = PlayerPrefs.GetInt(gameEnum.Money).ToString();
							TrainsVisibles();
							iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else{
								iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1f,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
								Invoke ("NotEnoughMoney",2);
						}
					}
					
					else if(Trainnumber == 3){
						if(PlayerPrefs.GetInt(gameEnum.Money) >= 50000 && PlayerPrefs.GetString(gameEnum.Train3unlocked) != "true"){
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money) - 50000);
							PlayerPrefs.SetString(gameEnum.Train3unlocked,"true");
							Cash.guiText.text = PlayerPrefs.GetInt(gameEnum.Money).ToString();
							TrainsVisibles();
							iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else{
								iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1f,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
								Invoke ("NotEnoughMoney",2);
						}
					}
					
					else if(Trainnumber == 4){
						if(PlayerPrefs.GetInt(gameEnum.Money) >= 75000 && PlayerPrefs.GetString(gameEnum.Train4unlocked) != "true"){
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money) - 75000);
							PlayerPrefs.SetString(gameEnum.Train4unlocked,"true");
							Cash.guiText.text = PlayerPrefs.GetInt(gameEnum.Money).ToString();
							TrainsVisibles();
							iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else{
								iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1f,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
								Invoke ("NotEnoughMoney",2);
						}
					}
					
					else if(Trainnumber == 5){
						if(PlayerPrefs.GetInt(gameEnum.Money) >= 100000 && PlayerPrefs.GetString(gameEnum.Train5unlocked) != "true"){
							PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money) - 100000);
							PlayerPrefs.SetString(gameEnum.Train5unlocked,"true");
							Cash.guiText.text = PlayerPrefs.GetInt(gameEnum.Money).ToString();
							TrainsVisibles();
							iTween.FadeTo(train_5.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
						else{
								iTween.MoveTo(not_enougMoney.gameObject,iTween.Hash("y",1f,"time",1f,"delay",0.1f,"easetype","easeOutExpo"));
								Invoke ("NotEnoughMoney",2);
						}
					}
				
				}
				
				// Steps to the next train, never past 5. Each step shows either the lock overlay
				// with the buy button and price, when the saved flag is "false", or the train
				// itself with Play. Play is disabled while a locked train is shown, so only
				// unlocked trains can start a level.
				if(hit.collider.gameObject.name == "Next_Upgrade" && Trainnumber < 5){
					Trainnumber ++;
					print (Trainnumber +"  ............");
					if(Trainnumber == 2){
						
						prew_upgrade.SetActive(true);
						print ("train.....2=="+PlayerPrefs.GetString(gameEnum.Train2unlocked));
						if(PlayerPrefs.GetString(gameEnum.Train2unlocked) == "false"){
							print ("train two unlock.....");
							TrainsVisibles();
							iTween.FadeTo(lock2_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));

							lock2_train.SetActive(true);
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost2_train.SetActive(true);
						}

						else{
							TrainsVisibles();
							iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					
					if(Trainnumber == 3){ 
						if(PlayerPrefs.GetString(gameEnum.Train3unlocked) == "false" ){
							TrainsVisibles();
							iTween.FadeTo(lock3_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));

							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost3_train.SetActive(true);
						}
						else{
							TrainsVisibles();
							iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					
					if(Trainnumber == 4){
						if(PlayerPrefs.GetString(gameEnum.Train4unlocked) == "false" ){
							next_upgrade.SetActive(true);
							TrainsVisibles();
							iTween.FadeTo(lock4_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost4_train.SetActive(true);
							
						}
						else{
							TrainsVisibles();
							iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}

					if(Trainnumber == 5){
						if(PlayerPrefs.GetString(gameEnum.Train5unlocked) == "false" ){
							// At the last train the next arrow is hidden while it is locked, since
							// no higher index exists.
							next_upgrade.SetActive(false);
							TrainsVisibles();
							iTween.FadeTo(lock5_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost5_train.SetActive(true);
							
						}
						else{
							TrainsVisibles();
							iTween.FadeTo(train_5.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
				}
				
				// Steps back one train, never below 1. At train 1 the previous arrow is hidden and
				// Play is enabled without checking the saved flag, because train 1 is unlocked by
				// default.
				if(hit.collider.gameObject.name == "Prew_Upgrade" && Trainnumber > 1){
					Trainnumber --;
					print (Trainnumber +"  :............");
					
					if(Trainnumber == 1){
						prew_upgrade.SetActive(false);
						TrainsVisibles();
						iTween.FadeTo(train_1.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
						play_upgrade.SetActive(true);
					}
					if(Trainnumber == 2){ 
						
						print ("train.....2");
						if(PlayerPrefs.GetString(gameEnum.Train2unlocked) == "false" ){
							print ("train two unlock.....");
							TrainsVisibles();
							iTween.FadeTo(lock2_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost2_train.SetActive(true);
						}
						else{
							TrainsVisibles();
							iTween.FadeTo(train_2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					if(Trainnumber == 3){
						if(PlayerPrefs.GetString(gameEnum.Train3unlocked) == "false" ){
							TrainsVisibles();
							iTween.FadeTo(lock3_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost3_train.SetActive(true);
						}
						else{
							TrainsVisibles();
							iTween.FadeTo(train_3.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
					
					if(Trainnumber == 4){
						// Coming back from train 5 to train 4 reactivates the next arrow that
						// train 5 may have hidden.
						next_upgrade.SetActive(true);
						if(PlayerPrefs.GetString(gameEnum.Train4unlocked) == "false" ){
							TrainsVisibles();
							iTween.FadeTo(lock4_train.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(false);
							buy_upgrade.SetActive(true);
							cost4_train.SetActive(true);
							
						}
						else{
							TrainsVisibles();
							iTween.FadeTo(train_4.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.1f));
							play_upgrade.SetActive(true);
						}
					}
				}
			}
		}
	}
}
