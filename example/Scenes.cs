/*
 * Program.Start registers BuildMain and BuildGameplay in Engine.scenes, and Engine.Load calls one
 * of them while Engine.building is set, so the SetActive calls made here only record each object's
 * state. After the build returns, Load syncs every object, and only those active in the hierarchy
 * get Awake and OnEnable. Every object is made through Make, whose GameObject constructor appends
 * it to Engine.objects, and each parent exists before its children, which keeps that list parents
 * first. Guns and Area fill the repeated parts of the shop and of the levels, keeping their arrays
 * in step by index. The static clearPlayerPrefs is read only when Gameplay is built, so setting it
 * affects the next Gameplay load.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes "Main" and "Gameplay" as the editor would lay them out: every field that the
/// scripts read is filled, dialogs and popups start hidden. An object is named after the field that
/// holds it (an array's entries with their index), or after its component's class.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The LevelsController's inspector box that wipes the saved prefs when Gameplay opens.
	/// </summary>
	public static bool clearPlayerPrefs;

	/// <summary>
	/// The parent is attached before SetActive is called. With a null parent the object is a root,
	/// which is where Program's show command starts printing, and an inactive root hides its whole
	/// subtree.
	/// </summary>
	static GameObject Make (string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject (name, typeof (RectTransform));
		if (parent != null) {
			go.transform.SetParent (parent.transform);
		}
		go.SetActive (active);
		return go;
	}
	/// <summary>
	/// Program's commands find the component either by this object name or by the class T.
	/// </summary>
	static T Add<T> (string name, GameObject parent, bool active = true) where T : Component, new () {
		return Make (name, parent, active).AddComponent<T> ();
	}
	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}
	/// <summary>
	/// Entries are named by appending the index, so Many ("star", panel, 3) makes star0, star1 and
	/// star2; all of them share the one active flag.
	/// </summary>
	static GameObject[] Many (string name, GameObject parent, int count, bool active = true) {
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) {
			all [i] = Make (name + i, parent, active);
		}
		return all;
	}
	static AudioSource Source (Component owner, AudioClip clip) {
		AudioSource source = owner.gameObject.AddComponent<AudioSource> ();
		source.clip = clip;
		return source;
	}

	public static void BuildMain () {
		// The camera is the first object of the scene, so Camera.main, which takes the first
		// camera on an active object, finds it.
		Add<multiRez> ("Camera", null).gameObject.AddComponent<Camera> ();
		Add<AddsManager> ("AddsManager", null);
		Add<InAppManager> ("InAppManager", null);
		Add<SoundPoolInit> ("SoundPoolInit", null);

		MainUIController menu = Add<MainUIController> ("MainUIController", null);
		menu.tapSound = new AudioClip { name = "tapSound" };
		menu.source = menu.gameObject.AddComponent<AudioSource> ();
		menu.mainCanvas = Add<CanvasGroup> ("mainCanvas", null);
		GameObject canvas = menu.mainCanvas.gameObject;
		menu.mainMenu = Make ("mainMenu", canvas);
		menu.totalCash = Label ("totalCash", menu.mainMenu);
		Label ("TyperWriter", menu.mainMenu, "Every shot counts").gameObject.AddComponent<TyperWriter> ().textTimer = 0.1f;
		Add<Image> ("SimpleFade", menu.mainMenu).gameObject.AddComponent<SimpleFade> ();
		SimpleMove move = Add<SimpleMove> ("SimpleMove", menu.mainMenu);
		move.finalPosition = new Vector3 (0, 200, 0);
		move.time = 0.5f;
		SimpleScale scale = Add<SimpleScale> ("SimpleScale", menu.mainMenu);
		scale.finalSize = new Vector3 (1.2f, 1.2f, 1);
		scale.time = 1;
		scale.isLoop = true;
		Add<Button> ("ShowLeaderBoard", menu.mainMenu).gameObject.AddComponent<ShowLeaderBoard> ();
		menu.store = Make ("store", canvas, false);
		// guns3D and the dialogs below are roots outside mainCanvas, so changing the canvas does
		// not hide or show them. Because they are inactive, scripts inside them, such as the
		// SimpleRotate models that Guns adds under guns3D, get no Awake until they are turned on.
		menu.guns3D = Make ("guns3D", null, false);
		menu.gunSelection = Make ("gunSelection", canvas);
		menu.levelsSelection = Make ("levelsSelection", canvas);
		menu.FreeCashDialoge = Make ("FreeCashDialoge", null, false);
		menu.videoNotAvailble = Make ("videoNotAvailble", null, false);
		menu.loading = Make ("loading", null, false);
		menu.quitDialog = Make ("quitDialog", null, false);
		menu.rateUsDialog = Make ("rateUsDialog", null, false);
		menu.moreGamesDialog = Make ("moreGamesDialog", null, false);

		WeaponSelection shop = menu.gunSelection.AddComponent<WeaponSelection> ();
		shop.mainCanvas = menu.mainCanvas;
		shop.totalCash = Label ("totalCash", menu.gunSelection);
		shop.selected = new Sprite { name = "selected" };
		shop.nonSelected = new Sprite { name = "nonSelected" };
		shop.selectedCategory = new Color (1, 0.8f, 0, 1);
		shop.nonSelectedCategory = Color.white;
		shop.primaryCategoryText = Label ("primaryCategoryText", menu.gunSelection, "Primary");
		shop.secondaryCategorytext = Label ("secondaryCategorytext", menu.gunSelection, "Secondary");
		shop.grenadesCategorytext = Label ("grenadesCategorytext", menu.gunSelection, "Grenades");
		shop.primaryGunsPanel = Make ("primaryGunsPanel", menu.gunSelection);
		shop.secondaryGunsPanel = Make ("secondaryGunsPanel", menu.gunSelection);
		shop.grenadesPanel = Make ("grenadesPanel", menu.gunSelection);
		shop.grenadeAmountText = Label ("grenadeAmountText", shop.grenadesPanel);
		shop.grenadePrice = 200;
		shop.primaryGuns3DParent = Make ("primaryGuns3DParent", menu.guns3D);
		shop.secondaryGuns3DParent = Make ("secondaryGuns3DParent", menu.guns3D);
		// Gun 0 is never reached by the arrows; gun 1 is the free one.
		Guns ("primary", new[] { 0, 0, 1500, 3000, 6000, 10000 }, shop.primaryGunsPanel, shop.primaryGuns3DParent, out shop.primaryGuns, out shop.primaryGuns3D, out shop.primaryBtnImage);
		// Secondary gets ids 0 to 2 with prices 0, 800 and 2000; Guns gives each out array one
		// entry per price.
		Guns ("secondary", new[] { 0, 800, 2000 }, shop.secondaryGunsPanel, shop.secondaryGuns3DParent, out shop.secondaryGuns, out shop.secondaryGuns3D, out shop.secondaryBtnImage);
		shop.primaryBuyPopUp = Make ("primaryBuyPopUp", null, false);
		shop.secondaryBuyPopUp = Make ("secondaryBuyPopUp", null, false);
		shop.notEnoughCash = Make ("notEnoughCash", null, false);

		// Three level buttons with levelNo 0 to 2, one for each area that BuildGameplay places in
		// controller.levels.
		for (int i = 0; i < 3; i++) {
			LevelSelection area = Add<LevelSelection> ("LevelSelection" + i, menu.levelsSelection);
			area.gameObject.AddComponent<Button> ();
			area.levelNo = i;
			area.levelTxt = Label ("levelTxt", area.gameObject);
			area.levelLock = Make ("levelLock", area.gameObject);
			area.starPanel = Make ("starPanel", area.gameObject);
			area.star = Many ("star", area.starPanel, 3);
			area.levelTimeText = Label ("levelTimeText", area.gameObject);
			area.tapSound = menu.tapSound;
			area.source = Source (area, menu.tapSound);
		}
	}

	/// <summary>
	/// One pass per price fills all three out arrays at index i, so guns[i], guns3D[i] and
	/// buttons[i] belong to the gun whose gunID is i; for primary, index 2 is named primaryGuns2
	/// and its pricePanel reads 1500. Each gun panel and 3D model starts hidden while its button
	/// image stays visible, and isPrimary holds only for kind "primary".
	/// </summary>
	static void Guns (string kind, int[] prices, GameObject panel, GameObject models, out GameObject[] guns, out GameObject[] guns3D, out Image[] buttons) {
		guns = new GameObject[prices.Length];
		guns3D = new GameObject[prices.Length];
		buttons = new Image[prices.Length];
		for (int i = 0; i < prices.Length; i++) {
			buttons [i] = Add<Image> (kind + "BtnImage" + i, panel);
			WeaponStatus gun = Add<WeaponStatus> (kind + "Guns" + i, panel, false);
			gun.gunID = i;
			gun.gunPrice = prices [i];
			gun.isPrimary = kind == "primary";
			gun.buyBtn = Make ("buyBtn", gun.gameObject);
			gun.playBtn = Make ("playBtn", gun.gameObject);
			gun.pricePanel = Label ("pricePanel", gun.gameObject, prices [i].ToString ()).gameObject;
			guns [i] = gun.gameObject;
			guns3D [i] = Add<SimpleRotate> (kind + "Guns3D" + i, models, false).gameObject;
		}
	}

	public static void BuildGameplay () {
		// Load has destroyed all of Main's objects by now, so Gameplay makes its own camera and
		// ads manager.
		Add<multiRez> ("Camera", null).gameObject.AddComponent<Camera> ();
		Add<AddsManager> ("AddsManager", null);
		RateUS_Popup rateUs = Add<RateUS_Popup> ("RateUS_Popup", null);
		// RateUS_Popup itself stays active, so its Awake runs at load and sets instance; only the
		// popup child starts hidden.
		rateUs.popup = Make ("popup", rateUs.gameObject, false);

		LevelsController controller = Add<LevelsController> ("LevelsController", null);
		UIController ui = Add<UIController> ("UIController", null);
		controller.isClearPlayerPrefs = clearPlayerPrefs;
		// The controller and the UI refer to each other, and both links are in place before either
		// one is woken.
		controller._UIController = ui;
		ui._levelController = controller;
		ui.clickSound = new AudioClip { name = "clickSound" };
		ui.source = ui.gameObject.AddComponent<AudioSource> ();

		ui.envoirment = Make ("envoirment", null);
		LevelTimeTrial harbour = Area<LevelTimeTrial> (0, ui.envoirment, "Clear the harbour before the clock runs out");
		harbour.levelsTime = 60;
		harbour.timeFor3Star = 40;
		harbour.timeFor2Star = 20;
		LevelFreeTime village = Area<LevelFreeTime> (1, ui.envoirment, "Take your time, and spare the villagers");
		village.timeFor3Star = 30;
		village.timeFor2Star = 60;
		LevelTimeTrial bridge = Area<LevelTimeTrial> (2, ui.envoirment, "Hold the bridge");
		bridge.levelsTime = 90;
		bridge.timeFor3Star = 60;
		bridge.timeFor2Star = 30;
		// Index i of levels is the area built with number i, matching LevelSelection.levelNo in
		// Main.
		controller.levels = new[] { harbour.gameObject, village.gameObject, bridge.gameObject };

		FPSPlayer player = Add<FPSPlayer> ("ourPlayer", null);
		PlayerWeapons weapons = player.gameObject.AddComponent<PlayerWeapons> ();
		weapons.weaponOrder = new WeaponBehavior[6];
		controller.gunsScope = new Sprite[6];
		// weaponOrder and gunsScope are filled at the same index; weapon 3, for example, starts
		// with 5 bulletsLeft and 30 bulletsToReload. PlayerWeapons.Start indexes weaponOrder with
		// firstWeapon, which therefore has to stay below 6.
		for (int i = 0; i < 6; i++) {
			weapons.weaponOrder [i] = Add<WeaponBehavior> ("weaponOrder" + i, player.gameObject);
			weapons.weaponOrder [i].bulletsLeft = 5;
			weapons.weaponOrder [i].bulletsToReload = 10 * i;
			controller.gunsScope [i] = new Sprite { name = "gunsScope" + i };
		}
		controller.ourPlayer = player.gameObject;
		controller.player = weapons;
		ui.player = player;
		ui.playerWeapon = weapons;

		GameObject hud = Make ("HUD", null);
		weapons.ZoomImage = Make ("ZoomImage", hud);
		weapons.ZoomImage.AddComponent<Image> ();
		ui.hudWaveText = Label ("hudWaveText", hud);
		ui.hudEnemyText = Label ("hudEnemyText", hud);
		ui.playerHealthText = Label ("playerHealthText", hud);
		ui.playerHealthImage = Add<Image> ("playerHealthImage", hud);
		ui.ammoText = Label ("ammoText", hud);
		ui.hudHeadshotText = Label ("hudHeadshotText", hud);
		ui.hudTimeText = Label ("hudTimeText", hud);
		ui.hudLevelStar = Many ("hudLevelStar", hud, 3);
		ui.headShotEffect = Make ("headShotEffect", null, false);

		// Each dialog is an inactive root with its labels as children, so showing a dialog brings
		// its labels with it.
		ui.levelsStartDialog = Make ("levelsStartDialog", null, false);
		ui.startLevelText = Label ("startLevelText", ui.levelsStartDialog);
		ui.pauseDialog = Make ("pauseDialog", null, false);
		ui.sensitivitySlider = Add<Slider> ("sensitivitySlider", ui.pauseDialog);
		ui.gameOverDialog = Make ("gameOverDialog", null, false);
		ui.gameOverMessage = Label ("gameOverMessage", ui.gameOverDialog);
		ui.levelCompleteDialog = Make ("levelCompleteDialog", null, false);
		ui.usedTimeText = Label ("usedTimeText", ui.levelCompleteDialog);
		ui.headshotText = Label ("headshotText", ui.levelCompleteDialog);
		ui.CashText = Label ("CashText", ui.levelCompleteDialog);
		ui.playerLevelStar = Many ("playerLevelStar", ui.levelCompleteDialog, 3);
		Add<ShareChanged> ("ShareChanged", ui.levelCompleteDialog).gameObject.AddComponent<Button> ();
		ui.loading = Make ("loading", null, false);
	}

	/// <summary>
	/// An area: two waves of enemies and friendlies, two headshots to take, 100 cash a star.
	/// </summary>
	static T Area<T> (int number, GameObject environment, string message) where T : Level, new () {
		T level = Add<T> ("levels" + number, environment);
		level.LevelStartMessage = message;
		level.headShotCount = 2;
		level.cashFor1Star = 100;
		level.playerStartPosition = Make ("playerStartPosition", level.gameObject).transform;
		// Area n starts the player at (10n, 2, 0), turned 45n degrees about the up axis; the
		// bridge, number 2, starts at (20, 2, 0) turned 90 degrees.
		level.playerStartPosition.position = new Vector3 (10 * number, 2, 0);
		level.playerStartPosition.rotation = Quaternion.AngleAxis (45 * number, Vector3.up);
		level.levelsWave = new Level.Wave[2];
		for (int w = 0; w < 2; w++) {
			// Wave w has 3 - w enemies, so 3 and then 2, and one friendly each; each wave gets its
			// own parent object under the area.
			level.levelsWave [w] = new Level.Wave { waveParent = Make ("levelsWave" + w, level.gameObject), levelsEnemy = 3 - w, levelsFriendly = 1 };
		}
		return level;
	}
}
