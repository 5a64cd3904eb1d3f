/*
 * Runs the car upgrade screen: it sizes GUITexture widgets relative to the screen, animates them
 * in with iTween, and draws the selected car's stats, its price and the player's coins in OnGUI.
 * Update polls each click against every widget's screen rectangle. The paint, rim and vinyl tabs
 * choose which of three boards is enabled, and relatedToTiles reads that choice to fill nine tiles
 * with matching prices and to hide owned items. Next and Prev step the static CarCount through the
 * cars, and Buy spends MenuPage.TotalCoins and records ownership in PlayerPrefs. A static
 * popupshowing flag blocks most clicks while a popup is open, and Start must run first because it
 * finds the popup widgets that Update tests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from carPaint, whose static price and ownership arrays, carNumm, mee instance and the
/// ChangeColors, selectNextVehicle and selectPrevVehicle calls are used below.
/// </summary>
public class UpgradeGui_page : carPaint {

	public GUITexture UpgardeTitle;
	public GUITexture UpgardeFooter;
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	public GUITexture UpgradePaint;
	public GUITexture UpgradeRims;
	public GUITexture UpgradeVinyls;
	public GUITexture UpgradeNext;
	public GUITexture UpgradePrev;
	public GUITexture UpgradeBUy;
	public GUITexture UpgradePaintBoard;
	public GUITexture UpgradeRimBoard;
	public GUITexture UpgradeVinylBoard;

	/// <summary>
	/// Popup shown when a car purchase can't be made; its close and buy-coins widgets are found by
	/// name in Start.
	/// </summary>
	public GameObject buyPopupGroup;
	/// <summary>
	/// Popup shown after a successful car purchase; Unlockclose hides it.
	/// </summary>
	public GameObject unlockpopUp;

	GUITexture board;
	GUITexture close;
	GUITexture buyButton;

	GUITexture Unlockboard;
	GUITexture Unlockclose;

	public GUIStyle guiStyle;
	public GUIStyle guiStyle2;
	public GUIStyle guiStyle3;


	/// <summary>
	/// Nine item tiles laid out as a 3x3 grid; every loop here indexes 0 to 8, so this array and
	/// tilecost_gui need at least nine entries.
	/// </summary>
	public GUITexture[] Tiles;
	public GUITexture AvailMoney;
	public GUITexture CostMoney;

	public GUIText[] tilecost_gui;

	public GUITexture Store1s;
	/// <summary>
	/// These four arrays are parallel with 16 entries each and are indexed by carPaint.carNumm in
	/// OnGUI, so carNumm must stay within 0 to 15.
	/// </summary>
	private string[] VehicleName = {"ThunderBolt", "Max 09", "Flaiyer GT3", "Glitch sport VT", "yakma super MV", "Tooster CT", "prime Rage v6", "Vrangler Flame", "Stormer sport ZV", "SubUrban Triathlon ZX", "Dangler Flame c3", "Crima Blaze", "Peujeot", "Jorex jolt j60", "Bhondazuki Ht ", "Genegalli Gt A2"};
	private string[] VehicleSpeeds = {"100", "120", "120", "150", "160", "180", "180", "190", "200", "200", "200", "200", "210", "210", "230", "250"};
	private string[] VehiclePower = {"100", "115", "135", "150", "180", "150", "250", "275", "300", "325", "350", "400", "460", "510", "330", "450"};
	private string[] VehicleWeight = {"2105", "2165", "3135", "3150", "4695", "4860", "5250", "5275", "6405", "6375", "7550", "7300", "7460", "8510", "10400", "10450"};


	/// <summary>
	/// The initial value is replaced in Start by MenuPage.TotalCoins.
	/// </summary>
	public string AvailMoneystr = "15000";
	string costMoneystr = "15000";

	/// <summary>
	/// Running tile index for the grid loop in Start; it ends at 9 once all nine tiles are placed.
	/// </summary>
	int count;
	/// <summary>
	/// Static, so it keeps its value across scene loads; while true, Update ignores tile, tab,
	/// store, buy and navigation clicks.
	/// </summary>
	public static bool popupshowing;
	/// <summary>
	/// Static index of the shown car, used for price and ownership lookups; Start does not reset
	/// it, so the screen opens on the car selected last.
	/// </summary>
	public static int CarCount;
	/// <summary>
	/// Keeps OnGUI from drawing until displaycost has run.
	/// </summary>
	bool showOngui = false;
	public static UpgradeGui_page mee = null;

	/// <summary>
	/// Debounce flags: a click clears one, and enableNextbtn or enablePrevbtn sets it again 1.3
	/// seconds later.
	/// </summary>
	bool enableNext = true;
	bool enablePrev = true;
	void Start () 
	{
		// Tiles and price labels stay hidden until relatedToTiles, run from displaycost after 1.5
		// seconds, decides which to show.
		for (int i=0; i<=8; i++)
		{
			Tiles[i].enabled = false;
			tilecost_gui[i].enabled = false;
		}

		mee = this;

		// Sizes scale with the screen; Screen.width / 7 is integer division, so at 1280x720 the
		// title is about 1066.7 by 182 pixels.
		UpgardeTitle.pixelInset = new Rect (0, 0, Screen.width/1.2f, Screen.width / 7);
		UpgardeFooter.pixelInset = new Rect (0, 0, Screen.width *1.2f, Screen.height/5);

		ContinueGui.pixelInset = new Rect (0, 0, Screen.width / 8 ,Screen.height / 15);
		BackGui.pixelInset = new Rect (0, 0, Screen.width / 13 ,Screen.height / 15);

		UpgradePaint.pixelInset = new Rect (0, 0, Screen.width / 5.7f ,Screen.height / 5.3f);
		UpgradeRims.pixelInset = new Rect (0, 0, Screen.width / 5.7f ,Screen.height / 5.3f);
		UpgradeVinyls.pixelInset = new Rect (0, 0, Screen.width / 5.7f ,Screen.height / 5.3f);

		// The found texture replaces whatever was assigned to the public field.
		Store1s = GUIUtils.FindAndFit("Store1s");

		UpgradeNext.pixelInset = new Rect (0, 0, Screen.width / 8 ,Screen.height / 12);
		UpgradePrev.pixelInset = new Rect (0, 0, Screen.width / 8 ,Screen.height / 12);
		UpgradeBUy.pixelInset = new Rect (0, 0, Screen.width / 9 ,Screen.height / 15);

		UpgradePaintBoard.pixelInset = new Rect (0, 0, Screen.width / 3.6f ,Screen.height / 1.8f);
		UpgradeRimBoard.pixelInset = new Rect (0, 0, Screen.width / 3.6f ,Screen.height / 1.8f);
		UpgradeVinylBoard.pixelInset = new Rect (0, 0, Screen.width / 3.6f ,Screen.height / 1.8f);

		AvailMoney.pixelInset = new Rect (0, 0, Screen.width / 4f ,Screen.height / 7.4f);
		CostMoney.pixelInset = new Rect (0, 0, Screen.width / 5f ,Screen.height / 5.8f);

		//pop Ups
		board = GUIUtils.FindAndFit("backgroundPop");
		close = GUIUtils.FindAndFit("cloadPopup");
		buyButton = GUIUtils.FindAndFit("buyCoins");

		Unlockboard = GUIUtils.FindAndFit("unlockbackgroundPop");
		Unlockclose = GUIUtils.FindAndFit("unlockedcloadPopup");

		// Both popups start hidden and the static popupshowing is cleared, since it may still be
		// true from an earlier visit.
		buyPopupGroup.SetActive(false);
		unlockpopUp.SetActive(false);

		popupshowing = false;

		upgradetweening();
		AvailMoneystr = MenuPage.TotalCoins.ToString();

		// Builds the price text for the car at CarCount, so a price of 12000 becomes "12000$".
		costMoneystr = carPaint.VehiclePrices [CarCount] + "$";

		// A value of 1 marks the car as owned: owned cars show Continue, others show Buy and the
		// cost.
		if (carPaint.IsVehiclesBuyed [CarCount] == 1) {
			ContinueGui.enabled = true;
			UpgradeBUy.enabled = false;
			CostMoney.enabled = false;
		} else {
			ContinueGui.enabled = false;
			UpgradeBUy.enabled = true;
			CostMoney.enabled = true;
		}

		for (int i=0; i<=2; i++)
		{
			for (int j=0; j<=2; j++)
			{
				// Places tiles row by row: column j is offset by j*(width/13) and row i moves down
				// by height/6.8. At 1280x720 the steps are about 98.5 and 105.9 pixels, and tiles
				// are 1280/17 = 75 pixels square by integer division.
				Tiles[count].pixelInset= new Rect (j*(Screen.width/13f)  ,(-i)*(Screen.height/6.8f) ,Screen.width / 17, Screen.width / 17);
				count++;
				// count has already been incremented, so count-1 is the tile just placed; it fades
				// in after 1.7 seconds.
				iTween.FadeTo (Tiles [count-1].gameObject, iTween.Hash ("alpha", 1,"time",1,"delay",1.7f));
			}
		}

		// Paint is the default tab, so the first relatedToTiles call fills tiles from the color
		// prices.
		UpgradePaintBoard.enabled = true;
		UpgradeRimBoard.enabled = false;
		UpgradeVinylBoard.enabled  = false;

		guiStyle.fontSize = Screen.width / 35;
		guiStyle2.fontSize = Screen.width / 50;
		guiStyle3.fontSize = Screen.width / 28;
		// Cost labels and OnGUI drawing appear 1.5 seconds after this coroutine starts.
		StartCoroutine ("displaycost");

		// Hides the arrows at either end of the car list; these checks use carPaint.carNumm, not
		// CarCount.
		if (carPaint.carNumm >= carPaint.mee.AllCars.Length - 1) {
			UpgradeNext.gameObject.active = false;
		} 
		if (carPaint.carNumm <=0) {
			UpgradePrev.gameObject.active = false;
		}

		print(PlayerPrefs.GetString(gameEnum.car0)+" : enums : "+PlayerPrefs.GetString(gameEnum.car1));
	}

	/// <summary>
	/// Waits 1.5 seconds, then fills the tiles and lets OnGUI draw.
	/// </summary>
	IEnumerator displaycost()
	{
		yield return new WaitForSeconds(1.5f);
		relatedToTiles();
		showOngui = true;
	}

	/// <summary>
	/// Slides the footer, title and three tab buttons into place and fades in the other controls;
	/// Back and Continue start fading only after 8 seconds.
	/// </summary>
	void upgradetweening()
	{
		iTween.MoveTo (UpgardeFooter.gameObject, iTween.Hash ("y", 0f , "time", 0.5, "delay", 0));
		iTween.MoveTo (UpgardeTitle.gameObject, iTween.Hash ("y",  0.8f, "time", 0.5, "delay", 0));
		iTween.MoveFrom (UpgradePaint.gameObject, iTween.Hash ("x", 319f , "time", 1, "delay", 0.8));
		iTween.MoveFrom (UpgradeRims.gameObject, iTween.Hash ("x", 462f , "time", 1, "delay", 0.5));
		iTween.MoveFrom (UpgradeVinyls.gameObject, iTween.Hash ("x", 6f , "time", 1, "delay", 0.3));
		iTween.FadeTo (UpgradeNext.gameObject, iTween.Hash ("alpha", 0.5f , "time", 1, "delay", 1f));
		iTween.FadeTo (AvailMoney.gameObject, iTween.Hash ("alpha", 0.5f , "time", 1, "delay", 1f));
		iTween.FadeTo (BackGui.gameObject, iTween.Hash ("alpha", 1 , "time", 1, "delay", 8f));
		iTween.FadeTo (ContinueGui.gameObject, iTween.Hash ("alpha", 0.5 , "time", 1, "delay", 8f));
		iTween.FadeTo (Store1s.gameObject, iTween.Hash ("alpha", 1 , "time", 1, "delay", 1.4f));
	}

	/// <summary>
	/// Sends the same widgets to other positions and zero alpha, mostly at once since time is 0.
	/// </summary>
	void upgradenottweening()
	{
		iTween.MoveTo (UpgardeFooter.gameObject, iTween.Hash ("y", -1.99f, "time", 0.5, "delay", 0));
		iTween.MoveTo (UpgardeTitle.gameObject, iTween.Hash ("y", -0.18f, "time", 0, "delay", 0));
		iTween.MoveTo (UpgradePaint.gameObject, iTween.Hash ("x", 1.59f , "time", 0, "delay", 0));
		iTween.MoveTo (UpgradeRims.gameObject, iTween.Hash ("x", 1.57f, "time", 0, "delay", 0));
		iTween.MoveTo (UpgradeVinyls.gameObject, iTween.Hash ("x", 1.68f, "time", 0, "delay", 3));
		iTween.MoveTo (UpgradePaintBoard.gameObject, iTween.Hash ("x", 1.68f, "time", 0, "delay", 0));

		iTween.FadeTo (UpgradeNext.gameObject, iTween.Hash ("alpha", 0 , "time", 0, "delay", 0f));
		iTween.FadeTo (AvailMoney.gameObject, iTween.Hash ("alpha", 0 , "time", 0, "delay", 0f));
		iTween.FadeTo (BackGui.gameObject, iTween.Hash ("alpha", 0 , "time", 0, "delay", 0f));
		iTween.FadeTo (ContinueGui.gameObject, iTween.Hash ("alpha", 0 , "time", 0, "delay", 0f));
		iTween.FadeTo (Store1s.gameObject, iTween.Hash ("alpha", 0 , "time", 0, "delay", 0f));

	}

	/// <summary>
	/// Each label gets the active board's price, and a tile and its label are shown only while that
	/// item's flag is not 1.
	/// </summary>
	void relatedToTiles()
	{
		int tileFontSize = Screen.width / 50; 
		for (int i = 0; i <= 8; i++) 
		{
			// Every label gets the same offset, so where each one lands depends on its own
			// transform position.
			tilecost_gui [i].pixelOffset = new Vector2 (Screen.width / 22, Screen.height / 1.54f);
			tilecost_gui [i].fontSize = tileFontSize;

			// These are three separate checks; the tab handlers enable one board, but if several
			// were enabled the rim prices would win because that check runs last.
			if (UpgradePaintBoard.enabled) {
				tilecost_gui [i].text = carPaint.ColorPrices [i] + "$";
				if (carPaint.IsColorBuyed [i] == 1) {
					tilecost_gui[i].enabled = false;
					Tiles[i].enabled = false;
				} 
				else {
					tilecost_gui[i].enabled = true;
					Tiles[i].enabled = true;
				}
			}
			if (UpgradeVinylBoard.enabled) {
				tilecost_gui [i].text = carPaint.VinylsPrices [i] + "$";
				if (carPaint.IsVinylsBuyed [i] == 1) {
					tilecost_gui[i].enabled = false;
					Tiles[i].enabled = false;
				} 
				else {
					tilecost_gui[i].enabled = true;
					Tiles[i].enabled = true;
				}
			}
			if (UpgradeRimBoard.enabled) {
				tilecost_gui [i].text = carPaint.RimPrices [i] + "$";
				if (carPaint.IsRimsBuyed [i] == 1) {
					tilecost_gui[i].enabled = false;
					Tiles[i].enabled = false;
				} 
				else {
					tilecost_gui[i].enabled = true;
					Tiles[i].enabled = true;
				}
			}
		}
	}







	/// <summary>
	/// Draws the name and stats for carPaint.carNumm, the coin total, and the price only while the
	/// car at CarCount is unowned.
	/// </summary>
	void OnGUI()
	{
		if (!showOngui)
			return;
		GUI.Label (new Rect (Screen.width/3.7f, Screen.height/1.15f, Screen.width/38,Screen.width/38), VehicleName[carPaint.carNumm], guiStyle);
		GUI.Label (new Rect (Screen.width/6f, Screen.height/1.08f, Screen.width/38,Screen.width/38), "Speed :"+VehicleSpeeds[carPaint.carNumm]+"km/hr", guiStyle2);
		GUI.Label (new Rect (Screen.width/3f, Screen.height/1.08f, Screen.width/38,Screen.width/38), "Power :"+VehiclePower[carPaint.carNumm]+" bhp", guiStyle2);
		GUI.Label (new Rect (Screen.width/2f, Screen.height/1.08f, Screen.width/38,Screen.width/38), "Weight :"+VehicleWeight[carPaint.carNumm]+" lbs", guiStyle2);
		GUI.Label (new Rect (Screen.width/10.5f, Screen.height/5f, Screen.width/20,Screen.width/70), AvailMoneystr, guiStyle3);
		if (carPaint.IsVehiclesBuyed [CarCount] == 0) {
			GUI.Label (new Rect (Screen.width/4f, Screen.height/1.305f, Screen.width/20,Screen.width/20), costMoneystr, guiStyle);
		}
	}

	void Update () 
	{
		
		// Every check below runs on the same click in order, so overlapping rectangles can trigger
		// more than one handler.
		if (Input.GetMouseButtonDown(0))
		{
			for (int i=0; i<=8; i++)
			{
				// Passes the tile's name and index to ChangeColors from carPaint.
				if (Tiles [i].GetScreenRect().Contains(Input.mousePosition) && !popupshowing) 
				{
					ChangeColors(Tiles[i].name,i);
				}
			}

			if (UpgradePaint.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
			{
				UpgradePaintBoard.enabled = true;
				UpgradeRimBoard.enabled = false;
				UpgradeVinylBoard.enabled = false;
				// Each tab also points the menu camera at a different reference with its own
				// speeds, then refreshes the tiles for the new board.
				MenuPage.mee.SpeedPos = 4f;
				MenuPage.mee.SpeedRot = 1.3f;
				MenuPage.mee.CamRef = MenuPage.mee.CamRef3;
				relatedToTiles();
			}

			if (UpgradeRims.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
			{
				UpgradePaintBoard.enabled = false;
				UpgradeRimBoard.enabled = true;
				UpgradeVinylBoard.enabled = false;
				MenuPage.mee.SpeedPos = 2f;
				MenuPage.mee.SpeedRot = 0.8f;
				MenuPage.mee.CamRef = MenuPage.mee.CamRef4;
				relatedToTiles();
			}

			if (Store1s.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
			{
				// Loads the store scene directly, unlike the popup's buy-coins button, which goes
				// through the loading scene.
				Application.LoadLevel ("store");
			}

			if (UpgradeVinyls.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
			{
				UpgradePaintBoard.enabled = false;
				UpgradeRimBoard.enabled = false;
				UpgradeVinylBoard.enabled = true;
				MenuPage.mee.SpeedPos = 2f;
				MenuPage.mee.SpeedRot = 0.8f;
				MenuPage.mee.CamRef = MenuPage.mee.CamRef5;
				relatedToTiles();
			}

			// Clicks count only while Buy is enabled, which the code keeps true only for unowned
			// cars.
			if (UpgradeBUy.GetScreenRect().Contains(Input.mousePosition)  && UpgradeBUy.enabled && !popupshowing)
			{
				// Buys only when the coins cover the price and the car is unowned; otherwise the
				// coin popup opens. With 15000 coins and a 12000 price, 3000 is saved and read
				// back.
				if (MenuPage.TotalCoins >= carPaint.VehiclePrices [CarCount] && carPaint.IsVehiclesBuyed [CarCount] == 0) {
					MenuPage.TotalCoins -= carPaint.VehiclePrices [CarCount];
					PlayerPrefs.SetInt (gameEnum.TotalCoins, (int)MenuPage.TotalCoins);
					PlayerPrefs.Save ();
					MenuPage.TotalCoins = PlayerPrefs.GetInt (gameEnum.TotalCoins);
					ContinueGui.enabled = true;
					UpgradeBUy.enabled = false;
					CostMoney.enabled = false;
					carPaint.IsVehiclesBuyed [CarCount] = 1;
					AvailMoneystr = MenuPage.TotalCoins.ToString ();
					// Marks the car owned under its own PlayerPrefs key for CarCount 0 to 15; any
					// other index sets no key.
					if (CarCount == 0) {
						PlayerPrefs.SetString (gameEnum.car0, "true");
						print ("buyed 1 car");
					}
					if (CarCount == 1) {
						PlayerPrefs.SetString (gameEnum.car1, "true");
						print ("buyed 2 car");
					}
					if (CarCount == 2) {
						PlayerPrefs.SetString (gameEnum.car2, "true");
						print ("buyed 3 car");
					}
					if (CarCount == 3) {
						PlayerPrefs.SetString (gameEnum.car3, "true");
						print ("buyed 4 car");
					}
					if (CarCount == 4) {
						PlayerPrefs.SetString (gameEnum.car4, "true");
					}
					if (CarCount == 5) {
						PlayerPrefs.SetString (gameEnum.car5, "true");
					}
					if (CarCount == 6) {
						PlayerPrefs.SetString (gameEnum.car6, "true");
					}
					if (CarCount == 7) {
						PlayerPrefs.SetString (gameEnum.car7, "true");
					}
					if (CarCount == 8) {
						PlayerPrefs.SetString (gameEnum.car8, "true");
					}
					if (CarCount == 9) {
						PlayerPrefs.SetString (gameEnum.car9, "true");
					}
					if (CarCount == 10) {
						PlayerPrefs.SetString (gameEnum.car10, "true");
					}
					if (CarCount == 11) {
						PlayerPrefs.SetString (gameEnum.car11, "true");
					}
					if (CarCount == 12) {
						PlayerPrefs.SetString (gameEnum.car12, "true");
					}
					if (CarCount == 13) {
						PlayerPrefs.SetString (gameEnum.car13, "true");
					}
					if (CarCount == 14) {
						PlayerPrefs.SetString (gameEnum.car14, "true");
					}
					if (CarCount == 15) {
						PlayerPrefs.SetString (gameEnum.car15, "true");
					}
					// Setting popupshowing makes Update ignore other clicks until Unlockclose is
					// pressed.
					unlockpopUp.SetActive(true);
					popupshowing = true;
				}
				else{
					buyPopupGroup.SetActive (true);
					popupshowing = true;
				}
			}

			if (UpgradeNext.GetScreenRect().Contains(Input.mousePosition)&& enableNext && !popupshowing)
			{
				print(carPaint.carNumm+" : kim :"+CarCount);
				// Steps forward only below the last AllCars index, then updates the price and
				// buttons, starts the debounce and shows Prev again.
				if (CarCount < (carPaint.mee.AllCars.Length - 1 )) {
					CarCount++;
					costMoneystr = carPaint.VehiclePrices [CarCount] + "$";
					if (carPaint.IsVehiclesBuyed [CarCount] == 1) {
						ContinueGui.enabled = true;
						UpgradeBUy.enabled = false;
						CostMoney.enabled = false;
					} else {
						ContinueGui.enabled = false;
						UpgradeBUy.enabled = true;
						CostMoney.enabled = true;
					}

					// Blocks further Next clicks for 1.3 seconds.
					enableNext = false;
					StartCoroutine ("enableNextbtn");
					selectNextVehicle(CarCount);
					UpgradePrev.gameObject.active = true;
					// Hides Next once carPaint.carNumm reaches the last car.
					if (carPaint.carNumm >= carPaint.mee.AllCars.Length - 1) {
						UpgradeNext.gameObject.active = false;
					} 
				}
			}
			if (UpgradePrev.GetScreenRect().Contains(Input.mousePosition)&& enablePrev && !popupshowing)
			{
				print(carPaint.carNumm+" : kim :"+CarCount);
				// Mirrors Next: steps back only above index 0 and hides Prev once carNumm reaches
				// 0.
				if (CarCount > 0) {
					CarCount--;
					enablePrev = false;
					costMoneystr = carPaint.VehiclePrices [CarCount] + "$";
					if (carPaint.IsVehiclesBuyed [CarCount] == 1) {
						ContinueGui.enabled = true;
						UpgradeBUy.enabled = false;
						CostMoney.enabled = false;
					} else {
						ContinueGui.enabled = false;
						UpgradeBUy.enabled = true;
						CostMoney.enabled = true;
					}
					StartCoroutine ("enablePrevbtn");
					selectPrevVehicle(CarCount);
					UpgradeNext.gameObject.active = true;
					if (carPaint.carNumm <= 0) {
						UpgradePrev.gameObject.active = false;
					} 
				}
			}
			// Close buttons skip the popupshowing check, so they respond whenever their rectangles
			// are clicked.
			if (Unlockclose.GetScreenRect().Contains(Input.mousePosition))
			{
				unlockpopUp.SetActive (false);
				print ("sam leave roon2");
				popupshowing = false;
			}

			if (close.GetScreenRect().Contains(Input.mousePosition))
			{
				buyPopupGroup.SetActive (false);
				popupshowing = false;
				print ("sam leave roon2");
			}
			// Acts only while a popup is open: it sets the target scene and loads the loading
			// scene.
			if(buyButton.GetScreenRect().Contains(Input.mousePosition) && popupshowing)
			{
				Loading.levelName = "store";
				Application.LoadLevel("loading");
				print ("sam leave roon2");
			}

		}
	}

	/// <summary>
	/// Re-enables Next 1.3 seconds after the click in Update cleared it.
	/// </summary>
	IEnumerator enableNextbtn()
	{
		yield return new WaitForSeconds (1.3f);
		enableNext = true;
	}

	/// <summary>
	/// Same delay for Prev, restoring enablePrev after 1.3 seconds.
	/// </summary>
	IEnumerator enablePrevbtn()
	{
		yield return new WaitForSeconds (1.3f);
		enablePrev = true;
	}

}
