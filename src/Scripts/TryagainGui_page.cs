/*
 * Shows the result screen after a run. Start stores the instance in mee, finds and sizes its
 * elements, shows an ad and plays the DistanceText audio. Once camfollow reports the camera has
 * stopped, Update fills in the score texts a single time, adds the run's coins to
 * MenuPage.TotalCoins and saves them. Clicks go through loadonclick, which either switches scenes
 * via the loading scene, opens more games, or shares.
 */
using UnityEngine;
using System;

public class TryagainGui_page : MonoBehaviour
{
	public GUITexture moregamesGui;
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	public GUIText LevelScore;
	public GUIText TotalDistanceText;
	public GUIText ScoreeText;
	public GUIText OvertakesText;
	public GUIText TimeBonusText;
	GUITexture fbBtns;
	
	GUITexture AchiGui ;
	GUITexture leadrGui ;

	
	public GUITexture TryTitle;
	public GUITexture TryFooter;
	public GUITexture yourScore;
	public GUITexture HomeGui;
	public GUITexture titlebg;
	public GUITexture TryGui;
	public GUITexture MoreGui;
	public GUITexture tryfade;
	
private	GameObject Playareacontrols;
	public static bool fromfail;




	
	GUITexture UpgradeNow;
	
	public static bool showupgradefromtry;
	
	/// <summary>
	/// Points at the most recently started instance, set in Start.
	/// </summary>
	public static TryagainGui_page mee=null;
	
	// Use this for initialization
	private bool runonce=true;
	void Start ()
	{
		mee=this;
		runonce=true;
		fromfail=true;
		fbBtns = GUIUtils.FindAndFit("facebooks");
		
		showupgradefromtry=false;
		
		Playareacontrols =GameObject.Find("NewPlayareabtns");
		
		// Insets use integer division of screen size. On a 1280x720 screen TryTitle gets (0, 3,
		// 1280, 120), because 720/200 is 3 and 720/6 is 120.
		TryTitle.pixelInset=new Rect(0f,Screen.height/200,Screen.width,Screen.height/6);
		yourScore.pixelInset=new Rect(0f,Screen.height/200,Screen.width/3,Screen.height/7);
		titlebg.pixelInset=new Rect(0f,Screen.height/180,Screen.width/2,Screen.width/15);
		HomeGui.pixelInset=new Rect(0f,Screen.height/180,Screen.width/11,Screen.width/12);
		TryGui.pixelInset=new Rect(0f,Screen.height/150,Screen.width/11,Screen.width/12);
		MoreGui.pixelInset=new Rect(0f,Screen.height/200,Screen.width/15,Screen.width/15);
		tryfade.pixelInset=new Rect(0f,Screen.height/200,Screen.width/10,Screen.width/15);
	
		UpgradeNow=GUIUtils.FindAndFit("upragdebtn");
		
		AchiGui = GUIUtils.FindAndFit("AchivGui");
		leadrGui = GUIUtils.FindAndFit("LeadrBoardGUI");
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		
		// Invoke calls these methods by name, so renaming them silently stops the calls.
		Invoke("addDelayLCompl",1f);
		
		Invoke("delaySubmitScore",0.5f);
		
		// Needs an object named DistanceText with an AudioSource in the scene.
		GameObject.Find("DistanceText").GetComponent<AudioSource>().Play();
		
	}
	
	void calladd()
	{
	}
	
	void addDelayLCompl()
	{
	}
	
	void delaySubmitScore()
	{
	}
	
void loadonclick(Vector2 position){
		
		// Set on every press, whether or not any button was hit.
		fromfail=true;
		if(ContinueGui.GetScreenRect().Contains(position)) 
		{
			// The target level is passed to Loading through static fields before the loading scene
			// opens.
			Loading.loadNow=false;
			Loading.levelName="MainGame";
			Application.LoadLevel("loading");
		}
		if(moregamesGui.GetScreenRect().Contains(position)) 
		{
			// Appends the current name to the history. For example, oldgames "a" with newgamename
			// "b" becomes "a_b", and newgamename is then reset.
			PlayerPrefs.SetString("oldgames",PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
			PlayerPrefs.SetString("newgamename","newgms");
			PromiseAdsManager.Instance.ShowMoreGamesNew();
	
			print("moregamesGui");
				
		}
		if(BackGui.GetScreenRect().Contains(position)) 
		{
			Loading.loadNow=false;
			Loading.levelName="NewMenu";
			Application.LoadLevel("loading");
		print("tryMeny");
		}
		if(UpgradeNow.GetScreenRect().Contains(position)) 
		{
			showupgradefromtry=true;
			Loading.loadNow=false;
			Loading.levelName="NewMenu";
			Application.LoadLevel("loading");
			PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_SELECTION);
			Invoke("calladd",2.2f);
		}
		if(fbBtns.GetScreenRect().Contains(position)) 
			{
			print("fbBtns");
			IntegerMoreGames.Share();
			}
		if(AchiGui.GetScreenRect().Contains(position)) 
			{
			print("AchiGui");
			
			}
		if(leadrGui.GetScreenRect().Contains(position)) 
			{
			print("leadrGui");
			
			}
			
}

	
		
	
	
	// Update is called once per frame
	void Update ()
	{
		// runonce limits this block to a single frame. Without it the run's coins would be added
		// again on every frame.
		if(camfollow.mee.stopthiscamera&&runonce ) 
		{
			
			Playareacontrols.SetActive(false);
			
			ScoreeText.fontSize=Screen.width/30;
			ScoreeText.pixelOffset=new Vector2(Screen.width/1.8f,Screen.height/1.8f);
			ScoreeText.text="Coins Earned       : "+ carControlls.mee.levelScore +" $  ";
			
			TotalDistanceText.fontSize=Screen.width/30;
			TotalDistanceText.pixelOffset=new Vector2(Screen.width/1.8f,Screen.height/2.1f);
			TotalDistanceText.text="Total Distance      : "+ carControlls.mee.LevelDistance+" km  ";
			
			OvertakesText.fontSize=Screen.width/35;
			OvertakesText.pixelOffset=new Vector2(Screen.width/1.8f,Screen.height/2.5f);
			OvertakesText.text="Close OverTakes       : "+ carControlls.mee.CloseOverTakes ;
			
			TimeBonusText.fontSize=Screen.width/35;
			TimeBonusText.pixelOffset=new Vector2(Screen.width/1.8f,Screen.height/3);
			// Shows total elapsed seconds times 10, so 2 min 5 s gives 1250.
			TimeBonusText.text="Time Bonus               : "+ ((camfollow.displayMinutes*60+camfollow.displaySeconds)*10) +" $";
			
			float distanceCoins=(carControlls.mee.LevelDistance*10.0f);
			float overtakeCoins=(carControlls.mee.CloseOverTakes*50.0f);
			float timeCoins=(10.0f*((camfollow.displayMinutes*60.0f)+(camfollow.displaySeconds)));
		
			// Adds distance×10, overtakes×50, seconds×10 and levelScore. For distance 3, 2
			// overtakes, 1:05 and a levelScore of 40, that is 30+100+650+40 = 820.
			MenuPage.TotalCoins+=distanceCoins+overtakeCoins+timeCoins+carControlls.mee.levelScore;
			LevelScore.fontSize=Screen.width/30;
			
			LevelScore.text=MenuPage.TotalCoins+"";
			// The cast drops any fractional coins before saving.
			PlayerPrefs.SetInt(gameEnum.TotalCoins,(int)MenuPage.TotalCoins);
			PlayerPrefs.Save();
			
			
			
			runonce=false;
			
		}
		
		if(Input.GetMouseButtonDown(0))
	{
			
			loadonclick(Input.mousePosition);
		}
	}
}
