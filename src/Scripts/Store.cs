/*
 * Runs the in-app purchase store screen. Start looks up the screen's GUITexture elements by name
 * and hides the buy button of every pack already recorded as bought in PlayerPrefs. It then
 * subscribes to the billing failure events, animates the title, background and pack panels in with
 * staggered iTween moves and fades, and queries the store inventory for eight product ids. Update
 * sends each press to loadonclick, which hit-tests the back button and eight buy buttons. A buy
 * hit starts a purchase of the matching allSkus entry. A failed purchase re-queries the inventory,
 * and OnDestroy removes the handlers that Start added.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	GUITexture Optionsbg;
	GUITexture storebg;
	GUITexture Noads ;
	GUITexture minipack ;
	GUITexture superpack ;
	GUITexture boosterpack ;
	GUITexture hugepack ;
	GUITexture megapack ;
	GUITexture ultrapack ;
	GUITexture Propack ;
	GUITexture storeTitle;
	GUITexture storeTitle1;
	GUITexture BackBtn ;
	GUITexture Gplus ;
	GUITexture facebook ;
	
	
	/// <summary>
	/// Set to true just before the back button loads NewMenu.
	/// </summary>
	public static bool fromStore=false;

	/// <summary>
	/// Buy buttons, assigned in Start from pack1_buy to pack8_buy. This order matches allSkus
	/// indices 0 to 7 in loadonclick and the skus array in Start.
	/// </summary>
	public static GUITexture buyNoads;
	public static GUITexture buyminiPack;
	public static GUITexture buyboosterPack;
	public static GUITexture buyproPack;
	public static GUITexture buysuperPack;
	public static GUITexture buymegaPack;
	public static GUITexture buyultraPack;
	public static GUITexture buyhugePack;
	
	/// <summary>
	/// Set to true by any buy click, and reset to false in Start and after a failed purchase.
	/// </summary>
	public static bool onTimeclick;
	private bool mgamesclicked;
	
	public static bool Storebool = false;
	
	// Use this for initialization
	void Start ()
	{
		print("this is store");
		
		// Each element is fetched by its object name, so renaming an object in the scene leaves
		// its field unassigned here.
		Optionsbg = GUIUtils.FindAndFit("Optionsbg");
		Noads = GUIUtils.FindAndFit("Noads");
		minipack = GUIUtils.FindAndFit("minipack");
		superpack = GUIUtils.FindAndFit("superpack");
		boosterpack = GUIUtils.FindAndFit("boosterpack");
		hugepack = GUIUtils.FindAndFit("hugepack");
		megapack = GUIUtils.FindAndFit("megapack");
		ultrapack = GUIUtils.FindAndFit("ultrapack");
		storebg = GUIUtils.FindAndFit("storebg");
		Propack = GUIUtils.FindAndFit("Propack");
		storeTitle = GUIUtils.FindAndFit("storeTitle");
		storeTitle1 = GUIUtils.FindAndFit("storeTitle1");
		BackBtn = GUIUtils.FindAndFit("BackBtn");
		Gplus = GUIUtils.FindAndFit("Gplus");
		facebook = GUIUtils.FindAndFit("facebook");
		
		buyNoads = GUIUtils.FindAndFit("pack1_buy");
		buyminiPack=GUIUtils.FindAndFit("pack2_buy");
		buyboosterPack=GUIUtils.FindAndFit("pack3_buy");
		buyproPack=GUIUtils.FindAndFit("pack4_buy");
		buysuperPack=GUIUtils.FindAndFit("pack5_buy");
		buymegaPack=GUIUtils.FindAndFit("pack6_buy");
		buyultraPack=GUIUtils.FindAndFit("pack7_buy");
		buyhugePack=GUIUtils.FindAndFit("pack8_buy");
		// Must run after the buy buttons above are assigned, because it deactivates them.
		checkLocks();
		// These handlers are removed in OnDestroy. The events are static, so without that step
		// they would keep calling into a destroyed store.
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		
		// GUITexture positions are in viewport units, so y 0.84 is near the top of the screen. The
		// titles and background slide in over 0.5 to 1.5 s.
		iTween.MoveTo(storeTitle.gameObject,iTween.Hash("y",0.84f,"time",1.5f));
		iTween.MoveTo(storeTitle1.gameObject,iTween.Hash("y",0.0f,"time",1));
		iTween.MoveTo(Optionsbg.gameObject,iTween.Hash("x",0.04f,"time",0.5f,"delay",0.2f));
		
		// Each panel fades to full alpha over 1 s. Start delays step from 0.6 s to 1.5 s so the
		// packs appear one after another, and Gplus and Back follow at 1.6 s.
		iTween.FadeTo(Noads.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.6f));
		iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.8f));
		iTween.FadeTo(boosterpack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.0f));
		iTween.FadeTo(Propack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.1f));
		iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.2f));
		iTween.FadeTo(megapack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.3f));
		iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.4f));
		iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.5f));
		
		iTween.FadeTo(Optionsbg.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.3f));
		iTween.FadeTo(Gplus.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.6f));
		iTween.FadeTo(BackBtn.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.6f));
		Gplus.enabled=false;
		string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
		onTimeclick=false;
		// Eight product ids in the same order as the buy buttons.
		string[] skus = {"com.norvatec.citycarracing3d.noads",
		"com.norvatec.citycarracing3d.minipack",
		"com.norvatec.citycarracing3d.boosterpack",
		"com.norvatec.citycarracing3d.propack",
		"com.norvatec.citycarracing3d.superpack",
		"com.norvatec.citycarracing3d.megapack",
		"com.norvatec.citycarracing3d.ultrapack",
		"com.norvatec.citycarracing3d.hugepack"};
	 
		// Results come back through the billing manager's events, and of those this class listens
		// only to the failure ones.
		GoogleIAB.queryInventory( skus );
	
		onTimeclick=false;
		
}

	
	/// <summary>
	/// Hides each pack's buy button when that pack's PlayerPrefs key holds exactly "true". Any
	/// other stored value, or a key that was never set, leaves the button visible.
	/// </summary>
	void checkLocks()
	{
		if(PlayerPrefs.GetString(gameEnum.NoAds)=="true")
		{
			buyNoads.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.miniPack)=="true")
		{
			buyminiPack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.boosterPack)=="true")
		{
			buyboosterPack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.proPack)=="true")
		{
			buyproPack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.superPack)=="true")
		{
			buysuperPack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.megaPack)=="true")
		{
			buymegaPack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.ultraPack)=="true")
		{
			buyultraPack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.hugePack)=="true")
		{
			buyhugePack.gameObject.SetActive(false);
		}
		
	}
		
	/// <summary>
	/// Clears onTimeclick and queries the same eight ids again after a purchase fails.
	/// </summary>
	void purchaseFailedEvent(string error,int tempParam=0){
		onTimeclick =false;
		
		string[] tempSkus = {"com.norvatec.citycarracing3d.noads",
												"com.norvatec.citycarracing3d.minipack",
												"com.norvatec.citycarracing3d.boosterpack",
												"com.norvatec.citycarracing3d.propack",
												"com.norvatec.citycarracing3d.superpack",
												"com.norvatec.citycarracing3d.megapack",
												"com.norvatec.citycarracing3d.ultrapack",
												"com.norvatec.citycarracing3d.hugepack"};

		GoogleIAB.queryInventory( tempSkus );
	}
	
	void queryInventoryFailedEvent( string error)
	{
	}

	void OnDestroy()
	{
		Prime31.GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}

	/// <summary>
	/// On touch devices Unity also reports the first touch as mouse button 0, so taps reach
	/// loadonclick too.
	/// </summary>
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
	{
			loadonclick(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// The checks are independent ifs, not else-ifs, so a press inside several overlapping rects
	/// triggers every matching action.
	/// </summary>
	void loadonclick(Vector2 position){
		if(BackBtn.GetScreenRect().Contains(position)) {
			fromStore = true;
			Application.LoadLevel("NewMenu");
			
		}
		if(buyNoads.GetScreenRect().Contains(position)) {
			// Index 0 of allSkus goes with the no-ads button, and each later button uses the next
			// index.
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0]);
			onTimeclick = true;
		}
		if(buyminiPack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1]);
			onTimeclick = true;
		}
		if(buyboosterPack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2]);
			onTimeclick = true;
		}
		if(buyproPack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[3]);
			onTimeclick = true;
		}
		if(buysuperPack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[4]);
			onTimeclick = true;
		}
		if(buymegaPack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[5]);
			onTimeclick = true;
		}
		if(buyultraPack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[6]);
			onTimeclick = true;
		}
		if(buyhugePack.GetScreenRect().Contains(position)) {
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[7]);
			onTimeclick = true;
		}
		if(facebook.GetScreenRect().Contains(position)) {
		}
		if(Gplus.GetScreenRect().Contains(position)) {
		}	
}
}
