/*
 * Works through the menu, weapon and area screens by the commands their buttons send, then checks
 * what is shown through the harness's active-object lookup and what PrefsManager saved. The cash
 * figures trace each purchase or reward from the 5000 a fresh save starts with, and the printed
 * lines stand in for billing and opened links.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void FirstLaunchSavesTheDefaultsOnce () {
		// A fresh save starts with 5000 cash, gun 1, secondary 0 and area 0 unlocked, and gun 1
		// selected; a second launch still shows 5000.
		Assert.Equal ("5000", TextOf ("totalCash"));
		Assert.Equal (PrefsManager.unLocked, PrefsManager.getGunStatus (1));
		Assert.Equal (PrefsManager.unLocked, PrefsManager.getSecondaryStatus (0));
		Assert.Equal (PrefsManager.unLocked, PrefsManager.getCurrentLevelStatus (0));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedGun"));
		Program.Start (false);
		Assert.Equal ("5000", TextOf ("totalCash"));
	}

	[Fact]
	public void PlayLeadsThroughTheGunsToTheAreasAndBackGoesBack () {
		Run ("MainUIController OnClickPlay");
		Assert.NotNull (Shown ("primaryGuns3D1"));
		Assert.Null (Shown ("mainMenu"));
		Run ("MainUIController OnClickGunSelectionBack");
		Assert.NotNull (Shown ("mainMenu"));
		Assert.Null (Shown ("guns3D"));
		// Secondary 2 is chosen here, and moving on to the areas sets the selection back to 0.
		Run ("MainUIController OnClickPlay", "WeaponSelection onClickGunsCatoguryButton Secondary", "WeaponSelection OnClickSecondaryGunButton 2");
		Assert.Equal (2, PrefsManager.getSelectedSecondary ());
		Run ("MainUIController OnClickGunSelectionPlay");
		Assert.Equal (0, PrefsManager.getSelectedSecondary ());
		Assert.NotNull (Shown ("levelsSelection"));
		Assert.Null (Shown ("guns3D"));
		Run ("MainUIController OnClickBack");
		Assert.NotNull (Shown ("mainMenu"));
		Assert.Null (Shown ("levelsSelection"));
	}

	[Fact]
	public void AStoreBundleIsNotPaidSoNothingIsGranted () {
		Run ("MainUIController OnClickStore");
		Assert.NotNull (Shown ("store"));
		Run ("MainUIController OnClickStoreBack");
		Assert.Null (Shown ("store"));
		// The bundle is not paid, so the store closes and the cash stays 5000.
		Run ("MainUIController OnClickStore", "MainUIController OnClickBundle cash_10000");
		Assert.Contains ("Billing: cash_10000 was not paid", Printed);
		Assert.Null (Shown ("store"));
		Assert.Equal (5000, PrefsManager.getTotalCash ());
	}

	[Fact]
	public void FreeCashFromTheMenuComesWithARewardedVideo () {
		// Accepting adds 250 (5000 to 5250). With no video the not-available notice replaces the
		// dialog, and declining closes the dialog without cash.
		Run ("MainUIController FreeCash", "MainUIController FreeCashYes");
		Assert.Equal ("5250", TextOf ("totalCash"));
		Assert.Null (Shown ("FreeCashDialoge"));
		Run ("set AddsManager videoAvailable false", "MainUIController FreeCash", "MainUIController FreeCashYes");
		Assert.NotNull (Shown ("videoNotAvailble"));
		Assert.Null (Shown ("FreeCashDialoge"));
		Run ("MainUIController Ok", "MainUIController FreeCash", "MainUIController FreeCashNo");
		Assert.Null (Shown ("videoNotAvailble"));
		Assert.Null (Shown ("FreeCashDialoge"));
		Assert.Equal (5250, PrefsManager.getTotalCash ());
	}

	[Fact]
	public void ExitAsksWithTheMenuBlockedBeforeTheGameQuits () {
		// The quit dialog blocks the menu's CanvasGroup; No restores it, and only Yes sets
		// Engine.quit.
		Run ("MainUIController OnClickExit");
		Assert.NotNull (Shown ("quitDialog"));
		Assert.False (Find<CanvasGroup> ().interactable);
		Run ("MainUIController OnClickNo");
		Assert.Null (Shown ("quitDialog"));
		Assert.True (Find<CanvasGroup> ().interactable);
		Assert.False (Engine.quit);
		Run ("MainUIController OnClickExit", "MainUIController OnClickYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RateUsMoreGamesAndPrivacyOpenTheirLinks () {
		// The rate link ends in Application.identifier; the object named after objectDeactive is
		// hidden.
		Run ("MainUIController OnClickRateUs", "MainUIController OnRateUs");
		Assert.NotNull (Shown ("rateUsDialog"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, Printed);
		Run ("MainUIController objectDeactive rateUsDialog", "MainUIController OnClickMoreGames", "MainUIController OnMoreGames", "MainUIController OnClickPrivacyPolicy");
		Assert.Null (Shown ("rateUsDialog"));
		Assert.NotNull (Shown ("moreGamesDialog"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=", Printed);
		Assert.Contains ("OpenURL https://studio.example/privacy-policy/", Printed);
	}

	[Fact]
	public void TheWeaponScreenShowsItsTabsAndTheArrowsStepFromTheShownGun () {
		Run ("MainUIController OnClickPlay", "WeaponSelection onClickGunsCatoguryButton Grenades");
		Assert.NotNull (Shown ("grenadesPanel"));
		Assert.Null (Shown ("primaryGunsPanel"));
		Run ("WeaponSelection onClickGunsCatoguryButton Secondary", "WeaponSelection OnClickSecondaryGunButton 1");
		Assert.NotNull (Shown ("secondaryGuns3D1"));
		Assert.Equal (1, PrefsManager.getSelectedSecondary ());
		// Two Nexts from gun 1 reach gun 3, which is locked, so it shows a buy button and a price
		// of 3000.
		Run ("WeaponSelection onClickGunsCatoguryButton Primary", "WeaponSelection OnClickGunButtonNext", "WeaponSelection OnClickGunButtonNext");
		Assert.Equal (3, PrefsManager.getSelectedGun ());
		Assert.NotNull (Shown ("primaryGuns3D3"));
		Assert.NotNull (Shown ("buyBtn", "primaryGuns3"));
		Assert.Equal ("3000", TextOf ("pricePanel", "primaryGuns3"));
		// Three more Nexts from gun 3 stop at gun 5.
		Run ("WeaponSelection OnClickGunButtonNext", "WeaponSelection OnClickGunButtonNext", "WeaponSelection OnClickGunButtonNext");
		Assert.Equal (5, PrefsManager.getSelectedGun ());
		// On the next launch the arrows step from gun 5, which Start shows.
		Program.Start (false);
		Run ("MainUIController OnClickPlay", "WeaponSelection OnClickGunButtonPrevious");
		Assert.Equal (4, PrefsManager.getSelectedGun ());
		// Four presses from gun 4 leave gun 1 shown, with its play button and the selected sprite.
		Run ("WeaponSelection OnClickGunButtonPrevious", "WeaponSelection OnClickGunButtonPrevious", "WeaponSelection OnClickGunButtonPrevious", "WeaponSelection OnClickGunButtonPrevious");
		Assert.NotNull (Shown ("playBtn", "primaryGuns1"));
		Assert.Equal ("selected", Shown ("primaryBtnImage1").GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void BuyingAGunTakesItsPriceOnceConfirmedAndOnlyWithEnoughCash () {
		// Next shows gun 2; No closes its popup without a charge, and Yes charges 1500 (5000 to
		// 3500).
		Run ("MainUIController OnClickPlay", "WeaponSelection OnClickGunButtonNext", "WeaponSelection OnClickBuy true");
		Assert.NotNull (Shown ("primaryBuyPopUp"));
		Run ("WeaponSelection OnClickNo true");
		Assert.Null (Shown ("primaryBuyPopUp"));
		Assert.Equal (5000, PrefsManager.getTotalCash ());
		Run ("WeaponSelection OnClickBuy true", "WeaponSelection OnClickYes true");
		Assert.Equal (3500, PrefsManager.getTotalCash ());
		Assert.Equal (PrefsManager.unLocked, PrefsManager.getGunStatus (2));
		Assert.NotNull (Shown ("playBtn", "primaryGuns2"));
		// Secondary 2 costs 2000, which leaves 1500.
		Run ("WeaponSelection onClickGunsCatoguryButton Secondary", "WeaponSelection OnClickSecondaryGunButton 2", "WeaponSelection OnClickBuy false", "WeaponSelection OnClickYes false");
		Assert.Equal (1500, PrefsManager.getTotalCash ());
		Assert.Equal (PrefsManager.unLocked, PrefsManager.getSecondaryStatus (2));
		// Gun 3 costs 3000, more than the 1500 left, so the notice shows and blocks the screen
		// until OK.
		Run ("WeaponSelection onClickGunsCatoguryButton Primary", "WeaponSelection OnClickGunButtonNext", "WeaponSelection OnClickBuy true");
		Assert.NotNull (Shown ("notEnoughCash"));
		Assert.False (Find<CanvasGroup> ().interactable);
		Run ("WeaponSelection OnClickNotEnoughCashOK");
		Assert.Null (Shown ("notEnoughCash"));
		Assert.True (Find<CanvasGroup> ().interactable);
		// The notice's store button opens the store, and the cash stays 1500.
		Run ("WeaponSelection OnClickBuy false", "WeaponSelection OnClickNotEnoughStore");
		Assert.NotNull (Shown ("store"));
		Assert.Equal (1500, PrefsManager.getTotalCash ());
	}

	[Fact]
	public void BuyingAGrenadeAddsOneWhileTheCashLasts () {
		// One grenade costs 200 (5000 to 4800) and raises the count to 4.
		Run ("MainUIController OnClickPlay", "WeaponSelection onClickGunsCatoguryButton Grenades", "WeaponSelection OnClickBuyGrenade");
		Assert.Equal ("4", TextOf ("grenadeAmountText"));
		Assert.Equal (4800, PrefsManager.getTotalCash ());
		// setTotalCash adds its argument, so 4800 - 4700 leaves 100, too little for another
		// grenade.
		PrefsManager.setTotalCash (-4700);
		Run ("WeaponSelection OnClickBuyGrenade");
		Assert.NotNull (Shown ("notEnoughCash"));
		Assert.Equal ("4", TextOf ("grenadeAmountText"));
		Assert.Equal (100, PrefsManager.getTotalCash ());
	}

	[Fact]
	public void FreeCashFromTheWeaponScreenComesWithARewardedVideo () {
		Run ("MainUIController OnClickPlay", "WeaponSelection OnClickFreeCash");
		// The 250 reward shows on the weapon screen's own cash text.
		Assert.Equal ("5250", TextOf ("totalCash", "gunSelection"));
	}

	[Fact]
	public void AreasShowLockAndBestTimeAndAnUnlockedOneOpensGameplay () {
		Run ("MainUIController OnClickPlay", "MainUIController OnClickGunSelectionPlay");
		// Buttons are labelled from 1, so LevelSelection1 reads AREA # 2; area 0 has no best time
		// yet.
		Assert.Equal ("AREA # 2", TextOf ("levelTxt", "LevelSelection1"));
		Assert.Equal ("--:--", TextOf ("levelTimeText", "LevelSelection0"));
		Assert.Null (Shown ("levelLock", "LevelSelection0"));
		Assert.NotNull (Shown ("levelLock", "LevelSelection1"));
		Run ("LevelSelection1 loadLevel");
		// A locked area only prints that it is not interactable.
		Assert.Contains ("LevelSelection1 is not interactable", Printed);
		// 3 s plus the win's delay is recorded as 4 sec, which then shows on the area's button,
		// and area 1 unlocks.
		Run ("LevelSelection0 loadLevel", "wait 0.04", "UIController OnCLickLevelStart", "wait 3");
		ClearWaves ();
		Assert.Equal ("4 sec", TextOf ("usedTimeText"));
		Run ("UIController OnCLickHome", "MainUIController OnClickPlay", "MainUIController OnClickGunSelectionPlay");
		Assert.Equal ("4 sec", TextOf ("levelTimeText", "LevelSelection0"));
		Assert.Null (Shown ("levelLock", "LevelSelection1"));
	}
}
