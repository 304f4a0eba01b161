using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the MenuPage scene: builds the scene as its scene file would hold it,
/// calls Awake and Start, runs frames on the clock and delivers clicks. Only what MenuPage uses
/// is built; page parts stand where MenuPage tweens them in, and Awake hides them.
/// </summary>
public class Host
{
	public const float frame = 0.02f;

	public MenuPage page;
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	// The scene loaded last; any other than MenuPage is not part of this code.
	public string scene = "MenuPage";

	// Arguments KEY=VALUE stand in for saved PlayerPrefs (a whole number with SetInt); "complete"
	// stands in for a finished level.
	public Host(params string[] args){
		foreach(string arg in args){
			string[] pair = arg.Split('=', 2);
			if(arg == "complete") MenuPage.islevelcomplete = true;
			else if(pair.Length < 2) Console.WriteLine("unknown argument: " + arg);
			else if(int.TryParse(pair[1], out int number)) PlayerPrefs.SetInt(pair[0], number);
			else PlayerPrefs.SetString(pair[0], pair[1]);
		}
		Load();
	}

	void Load(){
		Application.ClearScene();
		objects.Clear();
		Build();
		Call("Awake");
		Call("Start");
	}

	void Call(string method){
		typeof(MenuPage).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
	}

	public void Frame(){
		Call("Update");
		Input.mouseButtonDown = false;
		Time.Advance(frame);
		string next = Application.levelToLoad;
		if(next == "MenuPage") Load();
		else if(next != null) scene = next;
	}

	public void Wait(float seconds){
		for(float waited = 0; waited < seconds; waited += frame) Frame();
	}

	// Presses the mouse at the screen point of the object's centre for one frame; null when done.
	public string Click(string name){
		if(!objects.TryGetValue(name, out GameObject target)) return "no object named " + name;
		Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
		if(point.x <= 0 || point.y <= 0 || point.x >= Screen.width || point.y >= Screen.height) return name + " is off the screen";
		Input.mousePosition = point;
		Input.mouseButtonDown = true;
		Frame();
		return null;
	}

	public string Show(string name){
		if(!objects.TryGetValue(name, out GameObject target)) return "no object named " + name;
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		BoxCollider box = target.GetComponent<BoxCollider>();
		GUIText text = target.guiText;
		return name + ": active " + target.activeInHierarchy + ", position " + target.transform.position
			+ (sprite == null ? "" : ", alpha " + sprite.color.a.ToString("0.##", CultureInfo.InvariantCulture) + ", sprite " + (sprite.enabled ? "on" : "off"))
			+ (box == null ? "" : ", collider " + (box.enabled ? "on" : "off"))
			+ (text == null ? "" : ", text \"" + text.text + "\", font size " + text.fontSize);
	}

	// Makes an object at its local position and assigns it to MenuPage's field of that name, if
	// any. parts: S a SpriteRenderer, C a BoxCollider, T a GUIText, X a GUITexture.
	GameObject Add(string field, string name, GameObject parent, float x, float y, float z, string parts = "S"){
		GameObject o = new GameObject(name ?? field);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		if(parts.Contains('S')) o.AddComponent<SpriteRenderer>();
		if(parts.Contains('C')) o.AddComponent<BoxCollider>();
		if(parts.Contains('T')) o.AddComponent<GUIText>();
		if(parts.Contains('X')) o.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 320, 720);
		FieldInfo slot = field == null ? null : typeof(MenuPage).GetField(field);
		slot?.SetValue(page, slot.FieldType == typeof(GameObject) ? o : o.GetComponent<GUITexture>());
		objects[o.name] = o;
		return o;
	}

	// The menu sits at the back (z 49 to 50); the other pages' buttons stand in front of it.
	void Build(){
		Camera.main = Add(null, "Main Camera", null, 0, 0, -10, "").AddComponent<Camera>();
		page = Add(null, "MenuPage", null, 0, 0, 0, "").AddComponent<MenuPage>();

		GameObject menu = Add("menuPages", null, null, 0, 0, 0, "");
		Add("menu_bg", null, menu, 0, 0, 50);
		Add("title_menu", null, menu, 0, 2.5f, 49.5f);
		Add("title2", null, menu, 0, 1.2f, 49.5f);
		Add("left", null, menu, -0.999f, 0, 49, "X");
		Add("right", null, menu, 1.946f, 0, 49, "X");
		Add("play_menu", "PlayBtn", menu, 0, -2.25f, 49, "SC");
		Add(null, "StoreBtn", Add("setting_menu", "SettingBtn", menu, -3.26f, -2.25f, 49, "SC"), 0, 2, 0, "SC");
		Add("moreGames_menu", "MoregamesBtn", menu, 3.17f, -2.25f, 49, "SC");

		GameObject settings = Add("settingPages", null, null, 0, 0, 0, "");
		Add("setting_bg", null, settings, 0, 0, 49.8f);
		Add("home_setting", "Home_setting", settings, -1.5f, -1.7f, 48, "SC");
		Add("sound_setting", null, settings, 1.5f, -1.7f, 48);
		Add("setting_logo", null, settings, 0, 1.5f, 48);
		Add("settingbglogo", null, settings, 0, 0, 49);

		GameObject store = Add("storePages", null, null, 0, 0, 0, "");
		Add("store_bg", null, store, 0, 0, 40);
		Add("downbar_store", null, store, 0, -2.63f, 1);
		Add("home_store", "Home_store", store, -1.5f, -2.25f, 0, "SC");
		Add("moreGames_store", "More_store", store, 1.5f, -2.25f, 0, "SC");
		Add("buyBtn1", null, store, -4.2f, 1, 0);
		Add("buyBtn2", null, store, 0, -0.8f, 0);
		Add("buyBtn3", null, store, 4, 1, 0);

		GameObject select = Add("selectLevelPages", null, null, 0, 0, 0, "");
		Add("selectLevel_bg", null, select, 0, 0, 49.9f);
		Add("selecttop", null, select, 0, 4.052f, 0);
		GameObject levels = Add("levels_selectLevel", null, select, 0, 0, 0);
		Add("home_selectLevel", "Home_Selectlevel", select, -1.5f, -2.25f, 0, "SC");
		Add("moreGames_selectLevel", "More_Selectlevel", select, 1.5f, -2.25f, 0, "SC");
		Add("next_selectLevel", "Next_Selectlevel", select, 5.245462f, 0, 0, "SC");
		Add("prew_selectLevel", "Prew_Selectlevel", select, -5.261381f, 0, 0, "SC");
		// Two levels to each 15-unit page; from level 2 on, a lock stands in front of the button.
		page.AllLevels = new GameObject[10];
		for(int n = 1; n <= 10; n++){
			GameObject level = Add(null, "level" + n, levels, 15 * ((n - 1) / 2) + (n % 2 == 1 ? -3 : 3), 0.5f, 0, "SC");
			if(n > 1) page.AllLevels[n - 1] = Add(null, "locksprite" + n, Add(null, "lock" + n, level, 0, 0, -1, "C"), 0, 0, 0);
		}

		GameObject upgrade = Add("upgradePages", null, null, 0, 0, 0, "");
		Add("upgradetitle", null, upgrade, 0, 3.806539f, 0);
		Add("upgrade_bg", null, upgrade, -0.04f, 0, 40);
		Add("trains_upgrade", null, upgrade, 0, 0, 39);
		GameObject trains = Add("trainobjs", null, upgrade, 0, 0, 0, "");
		for(int n = 1; n <= 5; n++){
			Add("train_" + n, null, trains, 0, 1, 0);
			if(n > 1){
				Add("lock" + n + "_train", null, trains, 0, 1, -0.5f);
				Add("cost" + n + "_train", null, trains, 0, -0.5f, 0);
			}
		}
		Add("play_upgrade", "Play_Upgrade", upgrade, 0, -2.25f, 0, "SC");
		Add("buy_upgrade", "Buy_Upgrade", upgrade, 0, -2.25f, 0, "SC");
		Add("home_upgrade", "Home_Upgrade", upgrade, -3, -2.1f, 0, "SC");
		Add("moreGames_upgrade", "More_Upgrade", upgrade, 3, -2.1f, 0, "SC");
		Add(null, "StoreBtn_Upgrade", Add("moneybg_upgrade", null, upgrade, -5, 4.28f, 0), 2.5f, 0, 0, "SC");
		Add("next_upgrade", "Next_Upgrade", upgrade, 5.9f, 0, 0, "SC");
		Add("prew_upgrade", "Prew_Upgrade", upgrade, -5.9f, 0, 0, "SC");
		Add("not_enougMoney", null, upgrade, 0, 1, -1);
		Add(null, "Cash", upgrade, 0, 0, 0, "T");
	}
}
