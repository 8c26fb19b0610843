using UnityEngine;
#if UNITY_ANDROID
using UnityEngine.Advertisements;
#endif


#region Using because of XML

#endregion

#if UNITY_ADS || UNITY_UNIFIED_ADS
using UnityEngine.Advertisements;
#endif


public class MenuPageHandler : MonoBehaviour
{
	public static MenuPageHandler Instance;
	public ePAGESELECTED mSelectedPage;

	public GameObject _RemoveAdsButton;
	public GameObject _DailyRewardsBtn;
	public GameObject _StorePage;
	public GameObject _CameraFinalPos;
	public GameObject _TractorFinalPos;
	public GameObject _TRactorMenu;
	public GameObject _CameraMenu;
	
	#region variables
	[Space(10)]
	[SerializeField]GameObject _gTractorWithBoard;
	[SerializeField]GameObject[] _Wheels;
	
	[Space(10)]
	[SerializeField]GameObject _gSwipeCamera;
	[SerializeField]SwipeControl _sSwipeControl;
	
	[Space(10)]
	[SerializeField]GameObject _gCameraObj;
	[SerializeField]GameObject _gSettings;
	[SerializeField]GameObject _gStore;
	[SerializeField]GameObject _gLevels;
	[SerializeField]GameObject _gMode;

	[Space(10)]
	[SerializeField]ButtonAnims _UIMenu;
	[SerializeField]ButtonAnims _UISettings;
	[SerializeField]ButtonAnims _UIStore;
	[SerializeField]ButtonAnims _UILevels;
	[SerializeField]ButtonAnims _UIMode;
	[SerializeField]ButtonAnims _UIExit;
	[SerializeField]GameObject _UIDailyBonus;

	[Space(10)]
	[SerializeField]Transform posMainCamera;
	[SerializeField]Transform posTractorZoomOutCamera;
	[SerializeField]Transform posTractorZoomInCamera;
	[SerializeField]Transform posTractorStart;
	[SerializeField]Transform posTractorCenter;
	[SerializeField]Transform posTractorEnd;
	
	#endregion

	#region  Google PlayService
	[SerializeField]GUITexture _SignInToggleButton;
	[SerializeField]Texture2D[] _SignInButtons;
	#endregion
	
	#region 
	[SerializeField]Texture2D _CameraFadeTexture;
	#endregion
	
	#region Tractor horn

	[SerializeField]GameObject GreenTactor;
	[SerializeField]GameObject RedTractor;
	#endregion
	
	#region Wheels for title tractor
	
	public GameObject[] _WheelForTitleTractor;
	#endregion
	bool CheckForRatePopUp = false;
	private int ratepopNo = 1;

	bool isTouchDrag = false;
	bool isTouch = false;
	Vector3 _stPos = Vector3.zero;
	Vector3 _enPos = Vector3.zero;


	private void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GlobalVariables.mb_IsIntroScene=false;
		if(!PlayerPrefs.HasKey(GlobalVariables.sTotalUnlockedLevels))
		{
			PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,1);
		}

		if(!PlayerPrefs.HasKey(GlobalVariables.sCoinsAvaliable))
		{
			PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable,100);
		}
		
		_gSwipeCamera.GetComponent<Camera>().enabled=false;
		
		Instance=this;
		GlobalVariables.mGameScene=eCURRENTSCENE.MENU;
		CheckForRatePopUp = false;
		
		if(PlayerPrefs.GetInt("ISFromLoadingPage")==0)
		{
			PlayerPrefs.SetInt("ISFromLoadingPage",1);
			float lfTime=5.0f;
			iTween.MoveTo(_CameraMenu, iTween.Hash("position",_CameraFinalPos.transform.position,
			                                       "time",lfTime,
				"delay",0.1f,
			                                       "easetype",iTween.EaseType.easeOutQuad));
			iTween.RotateTo(_CameraMenu,iTween.Hash("rotation",_CameraFinalPos.transform.eulerAngles,
			                                        "time",lfTime-1.0f,
				"delay",0f,
			                                        "easetype",iTween.EaseType.linear));
			
			lfTime=lfTime+3.0f;
			
			for (int i = 0; i < _WheelForTitleTractor.Length; i++) {
				iTween.RotateBy(_WheelForTitleTractor[i],iTween.Hash("amount",new Vector3(8.0f,0f,0f),
				                                       "time",lfTime,
				                                       "easetype",iTween.EaseType.easeOutQuad));
			}
			
			iTween.MoveTo(_TRactorMenu,iTween.Hash("path",iTweenPath.GetPath("TractorPath"),
			                                       "time",lfTime,
				"delay",0.1f,
			                                       "easetype",iTween.EaseType.easeOutQuad,"orienttopath",true));
			
			
			int gameEntryCount = PlayerPrefs.GetInt("GameEntryCount");
			gameEntryCount++;
			if(PlayerPrefs.GetInt("RateGame") == 0 && gameEntryCount != 0)
			{
				if(gameEntryCount % 3 == 0 || gameEntryCount % 5 == 0)
				{
					if(gameEntryCount % 5 == 0)
					{
						ratepopNo = 2;
					}
					CheckForRatePopUp = true;
				}
				else
				{
					CheckForRatePopUp = false;
				}
			}
			else
			{
				CheckForRatePopUp = false;
			}
			
			PlayerPrefs.SetInt("GameEntryCount",gameEntryCount);
			
			lfTime=lfTime+0.1f;
			
			Invoke ("MainMenuAnimation",lfTime);
			
			lfTime=lfTime+ 1.5f ;
			
			Invoke("EnableTouch",lfTime);
		}
		else
		{
			SetCameraOnStart();
		}
	}
	
	private void SetCameraOnStart()
	{
		_CameraMenu.transform.position = _CameraFinalPos.transform.position;
		_TRactorMenu.transform.position = _TractorFinalPos.transform.position;
		_CameraMenu.transform.rotation = _CameraFinalPos.transform.rotation;
		_TRactorMenu.transform.rotation = _TractorFinalPos.transform.rotation;
		
		Invoke("EnableTouch",1.5f);
		Invoke ("MainMenuAnimation",0.1f);
		CheckDailyBonusButton();
	}
	
	private void Start()
	{
		GlobalVariables.mb_TouchEnabled = false;

		CheckForButtonVisibilities(); 
		ResetShaderForCredits();
		onSetUnlocked();
		ChangeSignInButton();
		Invoke("ChangeSignInButton",1.0f);
		Invoke("runActionss",2.5f);
		AdsManager.Instance.SetStatus(ReachedPage.Menu,GlobalVariables.iCurrentLevel);
		SetCostForInappButtons();
		CheckDailyBonusButton();
		if(PlayerPrefs.GetInt("StartMenu",0) == 0)
		{
			PlayerPrefs.SetInt("StartMenu",1);
			Debug.Log ("done tracking for StartMenu=");
		}

	}
	
	
	private void runActionss()
	{
	}
	
	#region Enable/Disable Events
	private void OnEnable()
	{
	}
	
	private void HandleauthenticationFailedEvent (string obj)
	{
		Debug.Log("Authentication failed :: " + obj);
	}
	
	private void OnDisable()
	{

	}
	
	private void HandleauthenticationSucceededEvent (string obj)
	{
		ChangeSignInButton();
	}
	#endregion
	
	private void SetGreenTractor(bool isGreen)
	{
		GreenTactor.SetActive(isGreen);
		RedTractor.SetActive(!isGreen);
	}
	
	
	private void MainMenuAnimation()
	{
		if(CheckForRatePopUp)
		{
			ratePopUpEnable();
			return;
		}

		Invoke("InvokeAnimationAfterDelay",1.85f);
		
		_UIMenu.CallAllAnims();


	}
	
	private void InvokeAnimationAfterDelay()
	{
		EnableREmoveAdsbuttonAnimation(true);
	}
	
	private void EnableREmoveAdsbuttonAnimation(bool IStrue)
	{
		

	}
	
	private void EnableTouch()
	{
		GlobalVariables.mb_TouchEnabled = true;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			OnButtonClick("UnityBackButton");

		if(!GlobalVariables.mb_TouchEnabled)
			return;

		Touch[] pTouches = Input.touches;
		if(pTouches.Length > 0)
		{
			Touch pTouch = pTouches[0];
			if(pTouch.phase == TouchPhase.Began)
			{
				_stPos=  Input.mousePosition;
				isTouchDrag=false;
			}
			else if(pTouch.phase == TouchPhase.Ended)
			{
				_enPos =  Input.mousePosition;
				
				if(Mathf.Abs(Vector3.Distance(_stPos,_enPos)) > 10.0f)
					isTouchDrag=true;
				
				if(!isTouchDrag)
					InputHandler(Input.mousePosition);
				
				isTouch=false;
				isTouchDrag = false;
			}
		}
	}
	
	void InputHandler(Vector3 pos)
	{
		Ray ray = _gCameraObj.GetComponent<Camera>().ScreenPointToRay(pos);
		RaycastHit hitInfo;
		
		if(Physics.Raycast(ray,out hitInfo,100.0f))
		{
			string objName = hitInfo.collider.name; 
			OnButtonClick(objName);
		}
	}

	void OnTouchSprite(string _str)
	{
		switch(_str)
		{
		case "FreeMode":
			GlobalVariables.mb_TouchEnabled = false;
			break;
		case "Level":
			GlobalVariables.mb_TouchEnabled = false;
			
			break;
		case "ZombieSelect_1":
			checkForLevelsClick(1);
			break;
		case "ZombieSelect_2":
			checkForLevelsClick(2);
			
			break;
		case "ZombieSelect_3":
			checkForLevelsClick(3);
			
			break;
		case "ZombieSelect_4":
			Debug.Log("Level 4 Selected");
			checkForLevelsClick(4);
			
			break;
		case "ZombieSelect_5":
			checkForLevelsClick(5);
			
			break;
		case "ZombieSelect_6":
			checkForLevelsClick(6);
			break;
		case "ZombieSelect_7":
			checkForLevelsClick(7);
			break;
		case "ZombieSelect_8":
			checkForLevelsClick(8);
			break;
		case "ZombieSelect_9":
			checkForLevelsClick(9);
			break;
		case "ZombieSelect_10":
			checkForLevelsClick(10);
			break;
		case "ZombieSelect_11":
			checkForLevelsClick(11);
			break;
		case "ZombieSelect_12":
			checkForLevelsClick(12);
			break;
		case "ZombieSelect_13":
			checkForLevelsClick(13);
			break;
		case "ZombieSelect_14":
			checkForLevelsClick(14);
			break;
		case "ZombieSelect_15":
			checkForLevelsClick(15);
			break;

		case "LButton1":
			Debug.Log("Haiiiiii");
			break;
			
		case "RButton2":
			break;
			
		}
	}
	
	private void checkForLevelsClick(int selected)
	{
		if( SwipeControl.mee.currentValue >= 2)
		{
				

			selected = SwipeControl.mee.currentValue + 2;
			
			if(selected == SwipeControl.mee.currentValue + 2)
			{
				if(selected > PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels))
				{
					return;
				}
				
				
				GlobalVariables.mb_TouchEnabled  = false;
				GlobalVariables.mGameMode = eGAMEPLAY_MODE.LEVEL;
				GlobalVariables.iCurrentLevel = selected;
				Debug.Log("Select Current Level" + GlobalVariables.iCurrentLevel);
				OnFreeModeClick();
				_sSwipeControl.currentValue = -10;
				_gSwipeCamera.GetComponent<Camera>().enabled = false;
			}
		}
		else
		{
				

			selected = SwipeControl.mee.currentValue + 1;
			
			if(selected == SwipeControl.mee.currentValue + 1)
			{
				if(selected > PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels))
				{
					return;
				}
				
				
				GlobalVariables.mb_TouchEnabled  = false;
				GlobalVariables.mGameMode = eGAMEPLAY_MODE.LEVEL;
				GlobalVariables.iCurrentLevel = selected;
				Debug.Log("Select Current Level" + GlobalVariables.iCurrentLevel);
				OnFreeModeClick();
				_sSwipeControl.currentValue = -10;
				_gSwipeCamera.GetComponent<Camera>().enabled = false;
			}
		}
	}
	
	public void OnButtonClick(string _ButtonName)
	{
		if(!GlobalVariables.mb_TouchEnabled)
			return;

		if(isUnlockPopup)
		{
			if(_ButtonName == "Yes")
			{
				OnYesUnlockClick();
			}
			else if(_ButtonName == "No")
			{
				OnNoUnlockclick(); 
			}
		}
		
		switch(mSelectedPage)
		{
		#region Menu
		case ePAGESELECTED.Menu:
			if(_ButtonName == "Play")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				SetGreenTractor(true);
				OnPlayClick();
			}
			
			else if(_ButtonName == "Store")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				SetGreenTractor(false);
				_StorePage.SetActive(true);
			}
			
			else if(_ButtonName == "Settings")
			{
				Debug.Log("Settings -- ");
				SoundsManager.Instance.OnButtonClickPlaySound();
				SetGreenTractor(true);
				OnSettingsButtonClick();
			}
			
			else if(_ButtonName == "LeaderBoard")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				Debug.Log("Move to Leaderboard --");
				

			}
			
			else if(_ButtonName == "Achievements")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				Debug.Log("Move to Achievements --");
			}
			
			else if(_ButtonName == "SignIn")
			{
				
				SoundsManager.Instance.OnButtonClickPlaySound();
				
				ChangeSignInButton();
				
			}
			
			else if(_ButtonName == "Shop")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				Debug.Log("Move to Shop --");
			}
			else if(_ButtonName == "MoreGames")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				Debug.Log("MoreGames -- ");
			}
			else if(_ButtonName == "UnityBackButton")
			{
				
				SoundsManager.Instance.OnButtonClickPlaySound();
				ShowExitPopUp();
			}
			else if(_ButtonName == "RemoveAds")
			{
				
				SoundsManager.Instance.OnButtonClickPlaySound();
				Debug.Log("RemoveAds -- ");
			}
			else if(_ButtonName == "DailyBonus")
			{
				
				SoundsManager.Instance.OnButtonClickPlaySound();
				ShowDailyBonus();
			}
			else if(_ButtonName == "Share")
			{
				FacebookHandler.Instance.Share(); 
			}
			break;
			#endregion
		#region InApps - Store
		case ePAGESELECTED.Store:
			if(_ButtonName == "Back" || _ButtonName == "UnityBackButton")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				OnStoreClose();
			}
			else if(_ButtonName == "NoAdsPurchase")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
			}
			else if(_ButtonName == "AllVehicles")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
			}
			else if(_ButtonName == "AllVehiclesAndLevels")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
			}
			break;
		#endregion
		#region Level
		case ePAGESELECTED.Level:
			if(_ButtonName == "Back" || _ButtonName == "UnityBackButton")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				OnLevelCloseClick();
			}
			else if(_ButtonName == "LButton1")
			{
				
				Example3DObjectCharacter.mee.swipeCtrl.clickEdgeToSwitch = true;
				Invoke("OffTouchButton",0.1f);
			}
			else if(_ButtonName == "RButton2")
			{

				Example3DObjectCharacter.mee.swipeCtrl.clickEdgeToSwitch = true;
				Invoke("OffTouchButton",0.1f);
			}
			else if(_ButtonName == "LevelCollider")
			{
				checkForLevelsClick(1);
				SoundsManager.Instance.OnButtonClickPlaySound();
			}
			else if(_ButtonName == "UnlockAll")
			{
			}
			
			break;
			#endregion
		#region Settings
		case ePAGESELECTED.Settings:
			if(_ButtonName == "Back" || _ButtonName == "UnityBackButton")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				OnSettingsCloseClick();
			}
			else if(_ButtonName == "Sound")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				GetComponent<MuteSound>().OnSoundButtonclick();
			}
			else if(_ButtonName == "CreditsButton")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				OnCreditsClick();
			}
			else if(_ButtonName == "PromoCode")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
			}
			else if(_ButtonName == "PrivacyPolicy")
			{
				Application.OpenURL("https://privacy.example/privacypolicy.html");
			}
			break;
			#endregion
		#region Mode
		case ePAGESELECTED.Mode:
			if(_ButtonName == "Back" || _ButtonName == "UnityBackButton")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				
				OnModeCloseClick();
			}
			else if(_ButtonName == "Level")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				OnLevelSelectionEnable();
			}
			else if(_ButtonName == "FreeMode")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				GlobalVariables.mb_TouchEnabled  = false;
				GlobalVariables.mGameMode = eGAMEPLAY_MODE.FREEMODE;
				OnFreeModeClick();
			}
			break;
			#endregion
		#region Shop
		case ePAGESELECTED.Shop:
			break;
			#endregion
		#region Exit
		case ePAGESELECTED.Exit:
			if(_ButtonName == "Exit")
			{
				Debug.Log("Exit");
				Application.Quit();
			}
			else if(_ButtonName == "PlayOn" || _ButtonName == "UnityBackButton")
			{
				closeExitPopUp();
			}
			else if(_ButtonName == "FeedBack")
			{
				onFeedBackClick();
			}
			break;
			#endregion
		#region Rate And Review
		case ePAGESELECTED.Rate:
			if(_ButtonName == "Yes")
			{
				OnRateItclick();
			}
			else if(_ButtonName == "No")
			{
				OnNoclick();
			}
			else if(_ButtonName == "Later"  || _ButtonName == "UnityBackButton")
			{
				OnLaterclick();
			}
			break;
			#endregion
		#region Daily Bonus
		case ePAGESELECTED.DailyBonus:
			if(_ButtonName.Contains("Claim"))
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				ClaimDailyBonus();
			}
			else if(_ButtonName == "Close")
			{
				SoundsManager.Instance.OnButtonClickPlaySound();
				CloseDailyBonus();
			}
			break;
			#endregion
		}
	}
	
	void OffTouchButton()
	{
		Example3DObjectCharacter.mee.swipeCtrl.clickEdgeToSwitch = false;
		
	}
	
	public void ChangeSignInButton()
	{
		
	}
	
	private void ShowExitPopUp()
	{
		mSelectedPage=ePAGESELECTED.None;
		_UIMenu.ReverseAll();
		
		_UIExit.CallAllAnims();
		Invoke("SetExitStateAfterDelay",0.5f);
	}
	
	private void closeExitPopUp()
	{
		mSelectedPage=ePAGESELECTED.None;
		_UIExit.ReverseAll();
		_UIMenu.CallAllAnims();
		Invoke("SetMenuStateAfterDelay",0.5f);
	}

	private void ShowDailyBonus()
	{
		mSelectedPage=ePAGESELECTED.None;
		_UIMenu.ReverseAll();
		StartCoroutine(_UIDailyBonus.GetComponent<PopUpEntryAnimation>().PopUpEntry(ePAGESELECTED.DailyBonus));
	}

	private void CloseDailyBonus()
	{
		mSelectedPage=ePAGESELECTED.None;

		StartCoroutine(_UIDailyBonus.GetComponent<PopUpEntryAnimation>().PopUpExit());
		_UIMenu.CallAllAnims();
		Invoke("SetMenuStateAfterDelay",0.5f);
	}

	private void ClaimDailyBonus()
	{
		int getDayCount = PlayerPrefs.GetInt(GlobalVariables._dailyBonusDaysCount);
		int getClaimAmount=0;

		switch(getDayCount)
		{
		case 1:
			getClaimAmount = 250;
			break;
		case 2:
			getClaimAmount = 500;
			break;
		case 3:
			getClaimAmount = 750;
			break;
		case 4:
			getClaimAmount = 1000;
			break;
		case 5:
			getClaimAmount = 1500;
			break;
		case 6:
			getClaimAmount = 2000;
			break;
		case 7:
			getClaimAmount = 2500;
			break;
		}

		getClaimAmount = getClaimAmount + PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
		PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable,getClaimAmount);
		PlayerPrefs.SetInt(GlobalVariables._dailyBonusClaimed,1);
		CheckDailyBonusButton();
		CloseDailyBonus();
	}

	private void CheckDailyBonusButton()
	{
		Debug.Log("****is Daily Bonus --" + GlobalVariables.isDailyBonusAvaliable + "----- Days Count " + PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed));
		if(!GlobalVariables.isDailyBonusAvaliable || PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed) == 1)
		{
			_DailyRewardsBtn.gameObject.tag="BG";
			_DailyRewardsBtn.gameObject.GetComponent<GUITexture>().enabled = false;
		}
	}

	private void SetMenuStateAfterDelay()
	{
		mSelectedPage=ePAGESELECTED.Menu;
	}
	
	private void SetExitStateAfterDelay()
	{
		mSelectedPage = ePAGESELECTED.Exit;
	}

	private void SetDailyBonusStateAfterDelay()
	{
		mSelectedPage = ePAGESELECTED.DailyBonus;
	}
	
	#region Play 
	private void OnPlayClick()
	{
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Mode;
		EnableREmoveAdsbuttonAnimation(false);
		_UIMenu.ReverseAll();
		EnableModeOnZoomOut();
		CameraMovementToModePage();
		Invoke("EnableModeUIAnimation",4.0f);
	}
	
	private void EnableModeUIAnimation()
	{
		_UIMode.CallAllAnims();
	}
	
	private void OnModeCloseClick()
	{
		_UIMode.ReverseAll();
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Menu;
		CameraMoveToMainCameraPos();
	}
	
	private void OnLevelSelectionEnable()
	{
		GlobalVariables.mb_TouchEnabled = false;
		_UIMode.ReverseAll();
		mSelectedPage = ePAGESELECTED.Level;

		CameraMoveToZoomOutPos();
		Invoke("EnableLevelsUI",3.75f);
	}
	
	private void EnableLevelsUI()
	{
		SetGreenTractor(false);
		uiObjectTobeEnabled(ePAGESELECTED.Level);
		EnableTractorCenterMovement();


		int levelUnlockNumber = PlayerPrefs.GetInt("Farming_LevelUnlockPopUp");
		levelUnlockNumber++;
		PlayerPrefs.SetInt("Farming_LevelUnlockPopUp",levelUnlockNumber);

		isUnlockPopup = false;


		_LevelsUnlockPopUp.SetActive(false);
		
		Invoke("EnableLevels",2.3f);
	}
	
	
	private void EnableLevels()
	{
		_UILevels.CallAllAnims();
		_gSwipeCamera.GetComponent<Camera>().enabled = true;
		_sSwipeControl.currentValue = 0;
	}
	
	private void OnFreeModeClick()
	{
		iTween.CameraFadeAdd(_CameraFadeTexture);
		iTween.CameraFadeTo(0.85f,1.0f);
		GlobalVariables.sSceneToBeLoaded = "VehicleSelectionPage";
		Invoke("ChangeScene",1.0f);
	}
	
	private void ChangeScene()
	{	EnableTouch();
		Application.LoadLevel("LoadingScene");
	}

	private void OnLevelCloseClick()
	{
		_sSwipeControl.currentValue = -10;
		_gSwipeCamera.GetComponent<Camera>().enabled = false;
		_UILevels.ReverseAll();
		CameraMoveToZoomOutPos();
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Mode;
		
		Invoke("SetTractorForMode",3.5f);
		Invoke("EnableTractorCenterMovement",3.5f);
		Invoke("EnableModeOnZoomOut",3.0f);
		Invoke("EnableModeUIAnimation",5.5f);
	}
	
	private void SetTractorForMode()
	{
		SetGreenTractor(true);
	}
	
	private void SetTractorForLevleselection()
	{
		SetGreenTractor(true);
	}
	
	private void EnableModeOnZoomOut()
	{
		uiObjectTobeEnabled(ePAGESELECTED.Mode);
	}
	#endregion
	
	#region Settings
	private void OnSettingsButtonClick()
	{
		EnableREmoveAdsbuttonAnimation(false);
		_UIMenu.ReverseAll();
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Settings;
		CameraMovementToModePage();
		uiObjectTobeEnabled(ePAGESELECTED.Settings);
		Invoke("EnableSettingsUI",4.5f);
	}
	
	private void EnableSettingsUI()
	{
		_UISettings.CallAllAnims();
	}
	
	
	private void OnSettingsCloseClick()
	{
		ResetShaderForCredits();
		_UISettings.ReverseAll();
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Menu;
		CameraMoveToMainCameraPos();
	}
	
	private void OnPromoClick()
	{
		
	}
	
	private void OnSoundButton()
	{
		
	}
	
	[SerializeField]Material _progressBarShader;
	[SerializeField]GameObject _CreditsButton;
	
	bool isShowCredits = false;
	
	private void OnCreditsClick()
	{
		GlobalVariables.mb_TouchEnabled = false;
		
		if(isShowCredits)
		{
			isShowCredits = false;
			iTween.MoveTo(_CreditsButton,iTween.Hash("position",new Vector3(-0.15f,1.11148f,-1.925833f),
				"time",0.5f,
			                                         "easetype",iTween.EaseType.linear,
			                                         "islocal",true));

			iTween.ValueTo(gameObject,iTween.Hash("from",0f,
			                                      "to",1.0f,
			                                      "time",0.5f,
			                                      "easetype",iTween.EaseType.linear,
			                                      "onupdate","SetValueForShader",
			                                      "oncomplete","OnProgressionComplete",
			                                      "oncompletetarget",gameObject));
		}
		else
		{
			isShowCredits = true;

			iTween.MoveTo(_CreditsButton,iTween.Hash("position",new Vector3(-0.26f,1.128412f,0.6550345f),
			    "time",0.5f,
			 	"easetype",iTween.EaseType.linear,
			 	"islocal",true));

			iTween.ValueTo(gameObject,iTween.Hash("from",1f,
			                                      "to",0f,
			                                      "time",0.5f,
			                                      "easetype",iTween.EaseType.linear,
			                                      "onupdate","SetValueForShader",
			                                      "oncomplete","OnProgressionComplete",
			                                      "oncompletetarget",gameObject));
		}
	}
	
	void OnProgressionComplete()
	{
		GlobalVariables.mb_TouchEnabled = true;
	}
	
	void SetValueForShader(float val)
	{
		_progressBarShader.SetFloat("_ProgressRev",val);
	}
	
	void ResetShaderForCredits()
	{
		_CreditsButton.transform.localPosition =new Vector3(-0.15f,1.11148f,-1.925833f);
		_progressBarShader.SetFloat("_ProgressRev",1f);
	}

	#endregion
	
	#region Store
	private void OnStoreButtonClick()
	{
		EnableREmoveAdsbuttonAnimation(false);
		_UIMenu.ReverseAll();
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Store;
		CameraMovementToModePage();
		uiObjectTobeEnabled(ePAGESELECTED.Store);
		Invoke("EnableStoreUI",4.5f);
	}
	
	private void EnableStoreUI()
	{
		_UIStore.CallAllAnims();
	}
	
	private void OnStoreClose()
	{
		_UIStore.ReverseAll();
		GlobalVariables.mb_TouchEnabled = false;
		mSelectedPage = ePAGESELECTED.Menu;
		CameraMoveToMainCameraPos();
	}
	#endregion
	
	
	#region Camera Movemnet
	private void CameraMovementToModePage()
	{
		iTween.MoveTo(_gCameraObj,iTween.Hash("position",posTractorZoomOutCamera.position,
		                                      "time",3.0f,
		                                      "easetype",iTween.EaseType.easeOutExpo));
		iTween.RotateTo(_gCameraObj,iTween.Hash("rotation",posTractorZoomOutCamera.eulerAngles,
		                                        "time",3.0f,
		                                        "easetype",iTween.EaseType.easeOutExpo));
		Invoke("EnableTractorCenterMovement",2.5f);
	}
	
	public void EnableTractorCenterMovement()
	{
		TractorMoveToCenter();
		Invoke("CameraMovementToTractorZoomInPos",1.35f);
		
		
	}
	
	private void CameraMovementToTractorZoomInPos()
	{
		iTween.MoveTo(_gCameraObj,iTween.Hash("position",posTractorZoomInCamera.position,
		                                      "time",1.0f,
		                                      "easetype",iTween.EaseType.linear,
		                                      "oncomplete","ZoomInComplete",
		                                      "oncompletetarget",gameObject));
	}
	
	public void ZoomInComplete()
	{
		EnableTouch();
	}
	
	private void CameraMoveToZoomOutPos()
	{
		iTween.MoveTo(_gCameraObj,iTween.Hash("position",posTractorZoomOutCamera.position,
		                                      "time",1.5f,
		                                      "easetype",iTween.EaseType.linear));
		Invoke("TractorMoveToEndPoint",1.0f);
	}
	
	private void CameraMoveToMainCameraPos()
	{
		iTween.MoveTo(_gCameraObj,iTween.Hash("position",posMainCamera.position,
		                                      "time",3.0f,
		                                      "easetype",iTween.EaseType.easeOutExpo));
		iTween.RotateTo(_gCameraObj,iTween.Hash("rotation",posMainCamera.eulerAngles,
		                                        "time",3.0f,
		                                        "easetype",iTween.EaseType.easeOutExpo));
		Invoke("OnMainMenuCameraMoved",2.5f);
	}
	
	public void OnMainMenuCameraMoved()
	{
		Invoke("InvokeAnimationAfterDelay",1.85f);
		
		_UIMenu.CallAllAnims();
		
		TractorMoveToStartPoint();
		Invoke("EnableTouch",1.5f);
		
	}
	#endregion
	
	private void uiObjectTobeEnabled(ePAGESELECTED eSP)
	{
		_gMode.SetActive(false);
		_gLevels.SetActive(false);
		
		_gSettings.SetActive(false);
		_gStore.SetActive(false);
		
		
		switch(eSP)
		{
		case ePAGESELECTED.Level:
			_gLevels.SetActive(true);
			break;
		case ePAGESELECTED.Mode:
			_gMode.SetActive(true);
			break;
		
		case ePAGESELECTED.Settings:
			_gSettings.SetActive(true);
			break;
		case ePAGESELECTED.Store:
			_gStore.SetActive(true);
			break;
		}
	}
	
	private void TractorMoveToCenter()
	{
		iTween.MoveTo(_gTractorWithBoard,iTween.Hash("position",posTractorCenter.position,
		                                             "time",2.0f,
		                                             "easetype",iTween.EaseType.easeOutQuad));
		for (int i = 0; i < _Wheels.Length; i++) {
			iTween.RotateBy(_Wheels[i],iTween.Hash("amount",new Vector3(3.0f,0f,0f),
			                                       "time",2.0f,
			                                       "easetype",iTween.EaseType.easeOutQuad));
			
		}
	}
	
	private void TractorMoveToEndPoint()
	{
		iTween.MoveTo(_gTractorWithBoard,iTween.Hash("position",posTractorEnd.position,
		                                             "time",2.0f,
		                                             "easetype",iTween.EaseType.easeInQuad));
		for (int i = 0; i < _Wheels.Length; i++) {
			iTween.RotateBy(_Wheels[i],iTween.Hash("amount",new Vector3(3.0f,0f,0f),
			                                       "time",2.0f,
			                                       "easetype",iTween.EaseType.easeInQuad));
			
		}
		
		Invoke("TractorMoveToStartPoint",2.1f);
	}
	
	private void TractorMoveToStartPoint()
	{
		_gTractorWithBoard.transform.position = posTractorStart.position;
	}
	
	public void resetButtonVisibility()
	{
	}
	
	
	[SerializeField]GameObject _gMenuRemoveAds;
	
	[SerializeField]GameObject _gLevelSelectionUnlock;
	
	[SerializeField]GameObject _gStoreRemoveAds;
	[SerializeField]GameObject _gStoreUnlockVehicles;
	[SerializeField]GameObject _gStoreUnlockAll;
	
	[SerializeField]SpriteRenderer[] _SpritesToChangeOpacity;
	private void onSetUnlocked()
	{
		Debug.Log("UnlockedLevels" + PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		int getUnlocked = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels);
		for (int i = 0; i < _SpritesToChangeOpacity.Length; i++) {
			if(i >= getUnlocked)
			{
				_SpritesToChangeOpacity[i].color = new Color(1.0f,1.0f,1.0f,0.5f);
			}
			else
			{
				_SpritesToChangeOpacity[i].color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
		}
	}
	
	void OnUnlockAllSucceded()
	{
		Debug.Log("Unlock all");
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,GlobalVariables.iTotalLevels);
		onSetUnlocked();
		
	}
	
	void OnUnlockAllClick()
	{
		Debug.Log("Unlock all Click");
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,GlobalVariables.iTotalLevels);
		CheckForButtonVisibilities();
	}
	
	
	[SerializeField]GameObject _unlockAllVehiclesButton;
	
	[SerializeField]GameObject _UnloackAllLevelsButton_shop;
	[SerializeField]GameObject _UnloackAllLevelsButton_LevleSelect;
	
	[SerializeField]GameObject _RemoveAdsMenu;
	[SerializeField]GameObject _RemoveAdsStore;
	public void CheckForButtonVisibilities()
	{
		
		if(PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles) == 1)
		{
			_unlockAllVehiclesButton.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) == GlobalVariables.iTotalLevels)
		{
			_UnloackAllLevelsButton_LevleSelect.SetActive(false);
			
			if(PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles) == 1)
			{
				_UnloackAllLevelsButton_shop.SetActive(false);
			}
		}
		
		if(PlayerPrefs.GetString("NoAds") == "true")
		{
			_RemoveAdsMenu.GetComponent<GUITexture>().enabled= false;
			_RemoveAdsStore.SetActive(false);
		}
		
		AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_5Levels);
		AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_AllLevels);
		
		onSetUnlocked();
	}

	public TextMesh _NoAdsCost;
	public TextMesh _AllVehiclesCost;
	public TextMesh _AllVehAndLevelCost;
	
	public TextMesh[] BuyPricesMesh;
	public void SetCostForInappButtons()
	{
		Debug.Log("Cost Change");
		_NoAdsCost.text = GlobalVariables._sNoAdsString;
		_AllVehiclesCost.text =GlobalVariables._sAllVehiclesString;
		_AllVehAndLevelCost.text =GlobalVariables._sAllLevelsAndVehiclesString;
	}
	
	#region Achievements
	
	[SerializeField]ButtonAnims _ratePopUP;
	
	
	private void ratePopUpEnable()
	{
		mSelectedPage = ePAGESELECTED.Rate;
		_ratePopUP.CallAllAnims();
	}

	
	private void OnRateItclick()
	{
		PlayerPrefs.SetInt("RateGame",1);
		CloseRatePopUp();
		Debug.Log("Rate called");
	}
	
	private void OnNoclick()
	{
		PlayerPrefs.SetInt("RateGame",0);
		PlayerPrefs.SetInt("CallRateAfterExit",1);
		CloseRatePopUp();
	}
	
	
	private void OnLaterclick()
	{
		PlayerPrefs.SetInt("RateGame",0);
		PlayerPrefs.SetInt("CallRateAfterExit",1);
		CloseRatePopUp();
	}
	

	private void CloseRatePopUp()
	{
		CheckForRatePopUp = false;
		mSelectedPage = ePAGESELECTED.Menu;
		_ratePopUP.ReverseAll();
		MainMenuAnimation();
	}
	
	#endregion
	
	bool isUnlockPopup = false;
	
	public GameObject _LevelsUnlockPopUp;
	
	
	#region Level Unlock PopUp

	private void OnYesUnlockClick()
	{
		CloseUnlockPopup();
	}

	private void OnNoUnlockclick()
	{
		CloseUnlockPopup();
	}

	private void CloseUnlockPopup()
	{
		isUnlockPopup = false;
		
		
		
		_LevelsUnlockPopUp.SetActive(false);
		
		uiObjectTobeEnabled(ePAGESELECTED.Level);
		
		Invoke("EnableLevels",0.1f);
	}
	#endregion 
	

	#region Feedback email PopUp
	
	private void onFeedBackClick()
	{
		
	}
	#endregion


   

}
