/*
 * Runs the game's menus: five slide-in screens in Screen are moved between two anchor points, and
 * many popups are simply switched on or off. Most popup openers are toggles. If the popup is
 * showing, they hide it and the shared close button. Otherwise they first call AllScreenClose so
 * only one menu is up, then show it. Sliding a screen in or out goes through ScreenOpen and
 * ScreenClose, which keep Screenis in step and change the camera through GetscreenOpen. Other
 * managers are reached through their static instance fields, so they must exist before any button
 * here is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first UIManager to run Awake; a later one never replaces it.
    /// </summary>
    public static UIManager instance;

    public bool screenOpen;

    /// <summary>
    /// Slide screens, indexed the way the openers below use them: 0 main, 1 upgrade, 2 bag, 3
    /// skill, 4 cash shop. Screenis must be at least as long, because its entries are written by
    /// the same index.
    /// </summary>
    public GameObject[] Screen;
    /// <summary>
    /// Screenis[i] is true only while Screen[i] sits at screenOpenPos; ScreenOpen reads it to
    /// decide between opening and closing.
    /// </summary>
    public bool[] Screenis;
    public GameObject diaTest;

    /// <summary>
    /// Slide screens stay active and are hidden by moving them to screenClosePos, not by SetActive.
    /// </summary>
    public Transform screenOpenPos;
    public Transform screenClosePos;

    public Camera MainCamera;

    public GameObject UnitOutScreen;

    public GameObject TierSellScreen;
    public GameObject UnitSellScreen;
    public GameObject TierSellMenu;

    public Text B_TierAmount;
    public Text C_TierAmount;
    public Text D_TierAmount;
    public Text E_TierAmount;

    public Text TierSellGold;
    public Text UnitSellTier;
    public Text UnitSellTierAmount;
    public Text UnitSellGold;

    public Text buyMemberSlotDia;
    public Text curMemberSlot;
    public Text nextMemberSlot;

    public Text BuyBagSlotDia;
    public Text curBagSlots;
    public Text nextBagSlot;

    public Text curBagSlot;
    public Text MaxBagSlot;

    public Image OutUnitName;
    public Text avatarName;
    public Image avatarIcon;

    public Sprite avatar02;
	public Sprite avatar03;
	public Sprite avatar04;

	public GameObject UnitAbilityScreen;
    public GameObject BagAbilityScreen;

    public GameObject MixBoxScreen;
    public GameObject TierUpScreen;
    public GameObject BuyMemberSlotScreen;
    public GameObject BuyBagSlotScreen;

    public GameObject StageScreen;
    public GameObject EventChestScreen;
    public GameObject EventChestGoldScreen;
    public Text EventChestGoldText;
    public GameObject GambleScreen;
    public GameObject SkillResetScreen;
    public GameObject StageBossClearScreen;
    public GameObject QuestScreen;
    public GameObject CollectionScreen;

    public GameObject OptionScreen;
    public GameObject ExitScreen;
    public GameObject CloseButton;

	public GameObject avatarSelectScreen;
    public GameObject BossLevelResetScreen;
    public GameObject avatarScreen;

    private void Awake ()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Every slide screen is turned on once here and parked off view, so later opening only changes
    /// its position.
    /// </summary>
    void Start()
    {
        MainCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

        for (int i = 0; i < Screen.Length; i++)
        {
            Screen[i].SetActive(true);
            Screen[i].transform.position = screenClosePos.position;
        }
		
		// A saved count of 100 or more marks the review prompt as finished, so its button is
		// hidden.
		reviewCount = PlayerPrefs.GetInt("ReviewCount");
		if(reviewCount >= 100)
		{
			reviewButtonScreen.SetActive(false);
		}
    }
	
	public GameObject L_SelectScreen;
	public GameObject L_SelectReCheckScreen;
	public void L_SelectScreenOpen()
	{
		L_SelectScreen.SetActive(true);
	}
	public void L_SelectReCheckScreenOpen()
	{
		L_SelectReCheckScreen.SetActive(true);
	}
	
	/// <summary>
	/// Counts prompts toward the next review popup; 100 is the value that stops counting for good.
	/// </summary>
	public int reviewCount;
	/// <summary>
	/// Example: a saved 35 becomes 36, which is over 35, so the popup opens and 0 is saved. At 100
	/// or more nothing changes.
	/// </summary>
	public void ReviewOpenCount()
	{
		if(reviewCount < 100)
		{
			reviewCount++;
			if(reviewCount > 35)
			{
				ReviewScreenOpen();
				reviewCount = 0;
			}
			PlayerPrefs.SetInt("ReviewCount", reviewCount);
		}
	}
	
	public void FBGo()
	{
		Application.OpenURL("https://www.facebook.com/qualanopage/");
	}
	
	/// <summary>
	/// Opens the store page, then stores 100 so neither ReviewOpenCount nor Start shows the review
	/// again.
	/// </summary>
	public void ReviewGo()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.QualaNo.Necromancer");
		reviewButtonScreen.SetActive(false);
		reviewCount = 100;
		PlayerPrefs.SetInt("ReviewCount", reviewCount);
	}
	
	public GameObject reviewScreen;
	public GameObject reviewButtonScreen;
	
	/// <summary>
	/// Toggle: if the popup is showing it is hidden; otherwise everything else is closed first. The
	/// UI sound plays either way.
	/// </summary>
	public void ReviewScreenOpen()
	{
		if(reviewScreen.activeInHierarchy == true)
		{
			reviewScreen.SetActive(false);
			CloseButton.SetActive(false);
        }
        else
        {
			AllScreenClose();
			reviewScreen.SetActive(true);
			CloseButton.SetActive(true);
		}
		SoundManager.instance.UISound();
	}
	
	public GameObject rebirthScreen;
	public GameObject rebirthREScreen;
	public GameObject skillResetInfo;
	
	public void RebirthREScreenOpen()
	{
		if(rebirthREScreen.activeInHierarchy == true)
		{
			rebirthREScreen.SetActive(false);
			CloseButton.SetActive(false);
        }
        else
        {
			AllScreenClose();
			rebirthREScreen.SetActive(true);
			CloseButton.SetActive(true);
		}
		SoundManager.instance.UISound();
	}
	
	public void RebirthScreenOpen()
	{
		if(rebirthScreen.activeInHierarchy == true)
		{
			rebirthScreen.SetActive(false);
			CloseButton.SetActive(false);
        }
        else
        {
			AllScreenClose();
			rebirthScreen.SetActive(true);
			CloseButton.SetActive(true);
		}
		SoundManager.instance.UISound();
	}

	public GameObject testCash01;
	public GameObject testCash02;
	public GameObject testCash03;
	public GameObject testCash04;
	public GameObject testCash05;

	public void BossLevelResetScreenOpen()
	{
		if(BossLevelResetScreen.activeInHierarchy == true)
		{
			BossLevelResetScreen.SetActive(false);
			CloseButton.SetActive(false);
        }
        else
        {
			AllScreenClose();
			BossLevelResetScreen.SetActive(true);
			CloseButton.SetActive(true);
		}
		SoundManager.instance.UISound();
	}
	
	/// <summary>
	/// Numbers 2 to 4 pick a sprite and translated name at index num minus 1. Any other number
	/// shows the screen with whatever sprite and name it last had. Other menus are not closed
	/// first.
	/// </summary>
	public void AvatarScreenOpen(int num)
	{
		avatarScreen.SetActive(true);
		CloseButton.SetActive(true);
		
		if(num == 2)
		{
			avatarIcon.sprite = avatar02;
            avatarName.text = TranslationManager.instance.pc_avatarTextList[1];
		}
		if(num == 3)
		{
			avatarIcon.sprite = avatar03;
            avatarName.text = TranslationManager.instance.pc_avatarTextList[2];
        }
		if(num == 4)
		{
			avatarIcon.sprite = avatar04;
            avatarName.text = TranslationManager.instance.pc_avatarTextList[3];
        }
		SoundManager.instance.UISound();
    }

    public void AvatarSelectScreenOpen()
	{
        // Avatar choice is only allowed while curStageId is 0. At any other stage an info message
        // is shown and the screen is kept hidden.
        if (StageManager.instance.curStageId == 0)
        {
            if (avatarSelectScreen.activeInHierarchy == true)
            {
                avatarSelectScreen.SetActive(false);
                CloseButton.SetActive(false);
            }
            else
            {
                AllScreenClose();
                avatarSelectScreen.SetActive(true);
                CloseButton.SetActive(true);
            }
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[18]);
			avatarSelectScreen.SetActive(false);
        }

		SoundManager.instance.UISound();
	}
	
	/// <summary>
	/// GetKeyDown is true for the one frame of the press, so it is read every frame.
	/// </summary>
	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExitScreenOpen();
		}
	}
	
	/// <summary>
	/// Always opens, unlike the toggles. Escape in Update calls it, so pressing it again leaves the
	/// exit screen up.
	/// </summary>
	public void ExitScreenOpen()
	{
		AllScreenClose();
		ExitScreen.SetActive(true);
		CloseButton.SetActive(true);
		SoundManager.instance.UISound();
	}
	public void ExitScreenClose()
	{
		ExitScreen.SetActive(false);
		CloseButton.SetActive(false);
		SoundManager.instance.UISound();
	}
	
	public void DevilEvolutionGo()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.QualaNo.DevilEvolution");
	}
	
	public void QuitGame()
	{
		Application.Quit();
	}

    public void OptionScreenOpen()
    {
        if (OptionScreen.activeInHierarchy == true)
        {
            OptionScreen.SetActive(false);
            CloseButton.SetActive(false);
        }
        else
        {
            AllScreenClose();
            OptionScreen.SetActive(true);
            CloseButton.SetActive(true);
        }
        SoundManager.instance.UISound();
    }

    public void CollectionScreenOpen()
    {

        if (CollectionScreen.activeInHierarchy == true)
        {
            CollectionScreen.SetActive(false);
            CloseButton.SetActive(false);
        }
        else
        {
            AllScreenClose();
            CollectionScreen.SetActive(true);
            CloseButton.SetActive(true);
        }
        SoundManager.instance.UISound();
    }

    public void QuestScreenOpen()
    {
        if (QuestScreen.activeInHierarchy == true)
        {
            QuestScreen.SetActive(false);
            CloseButton.SetActive(false);
        }
        else
        {
            AllScreenClose();
            QuestScreen.SetActive(true);
            CloseButton.SetActive(true);
        }
        SoundManager.instance.UISound();
    }

    /// <summary>
    /// Opens over whatever is showing, without closing other menus.
    /// </summary>
    public void SkillResetScreenOpen()
    {
        SkillResetScreen.SetActive(true);
        CloseButton.SetActive(true);
        SoundManager.instance.UISound();
    }

    /// <summary>
    /// AllScreenClose first clears every Screenis entry. With Screenis[2] false, ScreenOpen(2)
    /// takes its opening branch and slides the bag in. ScreenOpen does not hide GambleScreen, so
    /// both end up visible together.
    /// </summary>
    public void GambleScreenOpen()
    {
        AllScreenClose();
        GambleScreen.SetActive(true);
        CloseButton.SetActive(true);
        Screenis[2] = false;
        ScreenOpen(2);

        SoundManager.instance.UISound();
    }

    /// <summary>
    /// Plays no sound. AllScreenClose calls it, so it also runs whenever any menu is opened through
    /// that path.
    /// </summary>
    public void GambleScreenClose()
    {
        GambleScreen.SetActive(false);
        CloseButton.SetActive(false);

    }

    public void StageScreenOpen()
    {
        // Blocked while the stage manager reports the portal closed; a not-enough-cost message is
        // shown instead.
        if (StageManager.instance.portalClose == false)
        {
            AllScreenClose();
            StageScreen.SetActive(true);
            int savedStageGrade = PlayerPrefs.GetInt("StageGrade");
            // The limit is read under a key ending in the saved grade number. A missing value
            // reads as 0 and becomes 2.
            int stageLimit = PlayerPrefs.GetInt("StageLimit" + savedStageGrade);

            if(savedStageGrade == 0)
            {
                savedStageGrade = 1;
            }
            if(stageLimit == 0)
            {
                stageLimit = 2;
            }

            StageManager.instance.UpdateStage(StageManager.instance.curstageGrade, stageLimit);

            SoundManager.instance.UISound();
        }
        else
        {
            SoundManager.instance.UISound();
            CostManager.instance.NotEnoughCost(TranslationManager.instance.NotEnoughCostInfo[0]);
        }
    }

    public void EventChestGoldOpen()
    {
		EventChestGoldScreen.SetActive(true);
		// Reward is stage id times grade times 100; stage 3 at grade 2 gives 600.
		// EventChestAddGold works it out again with the same formula, so the amount paid matches
		// the text while the stage is unchanged.
		int amount = StageManager.instance.curStageId * StageManager.instance.curstageGrade * 100;
		EventChestGoldText.text = amount.ToString();
		SoundManager.instance.UISound();
		CloseButton.SetActive(true);
	}

	public void EventChestAddGold()
	{
		int amount = StageManager.instance.curStageId * StageManager.instance.curstageGrade * 100;
		// The gold is added to the total, then the gain animation plays for the same amount.
		CostManager.instance.AddToGold(amount);
		CostManager.instance.AddAni(amount);
		EventChestGoldClose();
		CloseButton.SetActive(false);
		SoundManager.instance.UISound();
	}

	public void EventChestGoldClose()
    {
        EventChestGoldScreen.SetActive(false);
        CloseButton.SetActive(false);
        SoundManager.instance.UISound();
    }

    public void EventChestOpen()
    {
        EventChestScreen.SetActive(true);
        CloseButton.SetActive(true);
        SoundManager.instance.UISound();
    }

    public void EventChestClose()
    {
        EventChestScreen.SetActive(false);
        CloseButton.SetActive(false);
        SoundManager.instance.UISound();
    }

    public void BuyMemberSlotScreenOpen()
    {
        CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[27]);
    }

    /// <summary>
    /// Price is 10 per slot above 34: 40 slots show 60, 34 slots show 0. The next count is simply
    /// the current one plus 1.
    /// </summary>
    public void BuyBagSlotScreenOpen()
    {
        BuyBagSlotDia.text = ((Inventory.instance.slotAmount - 34) * 10).ToString();
        curBagSlots.text = Inventory.instance.slotAmount.ToString();
        nextBagSlot.text = (Inventory.instance.slotAmount + 1).ToString();
        BuyBagSlotScreen.SetActive(true);
        CloseButton.SetActive(true);
        SoundManager.instance.UISound();
    }

    public void TierSellMenuOpen()
    {
        if (TierSellMenu.activeInHierarchy == true)
        {
            TierSellMenu.SetActive(false);
            CloseButton.SetActive(false); 
        }
        else
        {
            // Opening is refused while the mix box is open, but the sound still plays.
            if (Inventory.instance.mixboxOn == false)
            {
                TierSellMenu.SetActive(true);
                
                CloseButton.SetActive(true);
                
            }
        }
        SoundManager.instance.UISound();
    }

    /// <summary>
    /// Toggles on Inventory.mixboxOn, not on the screen's active state, so the flag and the screen
    /// must be kept in step. When closing, ClosetheMixBox runs before the flag is cleared. Opening
    /// hides only the gamble panel and leaves the rest as it is.
    /// </summary>
    public void MixBoxScreenOpen()
    {
        if(Inventory.instance.mixboxOn == true)
        {
            MixBox.instance.ClosetheMixBox();
            Inventory.instance.mixboxOn = false;
            MixBoxScreen.SetActive(false);
            CloseButton.SetActive(false);
        }
        else
        {
            Inventory.instance.mixboxOn = true;

            GambleScreen.SetActive(false);
            Inventory.instance.mixboxOn = true;

            MixBoxScreen.SetActive(true);
            CloseButton.SetActive(true);
        }

        SoundManager.instance.UISound();
    }

    public void CashShopScreenOpen()
    {
        // Bonus text is refreshed before the shop slides in, so it shows current values.
        CashShopManager.instance.AddGoldBonusText();

        ScreenOpen(4);
        SoundManager.instance.UISound();
    }

    public void SkillScreenOpen()
    {
        ScreenOpen(3);
        SoundManager.instance.UISound();
    }

    public void BagScreenOpen()
    {
        ScreenOpen(2);
        // The sort runs after ScreenOpen, so it also runs when this press closes the bag.
        Inventory.instance.SortOfitemDatas();
        SoundManager.instance.UISound();
    }

    public void BagScreenClose()
    {
        ScreenClose(2);
        SoundManager.instance.UISound();
    }

    public void UpgradeScreenOpen()
    {
        UpgradeManager.instance.SortOfUpgradeData();
        ScreenOpen(1);
        SoundManager.instance.UISound();
    }

    public void MainScreenOpen()
    {
        ScreenOpen(0);
        SoundManager.instance.UISound();
    }

    /// <summary>
    /// Toggle for slide screens. An open index is closed through ScreenClose, which then closes all
    /// menus. A closed index is slid in after every other slide screen is parked, so at most one is
    /// at screenOpenPos. Before either branch, the small panels that can lie over a slide screen
    /// are switched off.
    /// </summary>
    void ScreenOpen(int ScreenNum)
    {
        BagAbilityScreen.SetActive(false);
        UnitAbilityScreen.SetActive(false);
        avatarScreen.SetActive(false);
        CollectionScreen.SetActive(false);
        QuestScreen.SetActive(false);
        TierSellMenu.SetActive(false);

        // Same order as in MixBoxScreenOpen: the mix box is closed before its flag is cleared.
        if (Inventory.instance.mixboxOn == true)
        {
            MixBox.instance.ClosetheMixBox();
            Inventory.instance.mixboxOn = false;
            MixBoxScreen.SetActive(false);
        }

        if (Screenis[ScreenNum] == true)
        {
            ScreenClose(ScreenNum);
        }
        else
        {
            for (int i = 0; i < Screen.Length; i++)
            {
                Screen[i].transform.position = screenClosePos.position;
                Screenis[i] = false;
            }
            
            Screen[ScreenNum].transform.position = screenOpenPos.position;
            Screenis[ScreenNum] = true;
            // Switches the camera to its open-screen framing.
            GetscreenOpen(true);
            CloseButton.SetActive(true);
        }

        SoundManager.instance.UISound();
    }

    /// <summary>
    /// After parking this screen, AllScreenClose also closes every popup and the mix box, not just
    /// this screen.
    /// </summary>
    void ScreenClose(int ScreenNum)
    {
        Screen[ScreenNum].transform.position = screenClosePos.position;
        Screenis[ScreenNum] = false;
        SoundManager.instance.UISound();
        CloseButton.SetActive(false);

        GetscreenOpen(false);
        AllScreenClose();

    }

    /// <summary>
    /// Resets to no menus: every slide screen is parked, its flag cleared and the camera restored,
    /// and all popups are switched off. EventChestGoldClose plays the UI sound, so each call makes
    /// a sound even when nothing was open.
    /// </summary>
    public void AllScreenClose()
    {
        for (int i = 0; i < Screen.Length; i++)
        {
            Screen[i].transform.position = screenClosePos.position;
            Screenis[i] = false;
        }

        GetscreenOpen(false);
        GambleScreenClose();
        CollectionScreen.SetActive(false);
        QuestScreen.SetActive(false);

        if (Inventory.instance.mixboxOn == true)
        {
            MixBox.instance.ClosetheMixBox();
            Inventory.instance.mixboxOn = false;
            MixBoxScreen.SetActive(false);
        }
        BuyMemberSlotScreen.SetActive(false);
        BuyBagSlotScreen.SetActive(false);
        UnitAbilityScreen.SetActive(false);
        BagAbilityScreen.SetActive(false);
        EventChestGoldClose();
        CloseButton.SetActive(false);
        OptionScreen.SetActive(false);
        TierSellMenu.SetActive(false);
		avatarSelectScreen.SetActive(false);
		avatarScreen.SetActive(false);
		ExitScreen.SetActive(false);
		TierSellMenu.SetActive(false);
		reviewScreen.SetActive(false);
		StageScreen.SetActive(false);
		rebirthScreen.SetActive(false);
		rebirthREScreen.SetActive(false);
		BossLevelResetScreen.SetActive(false);
	}

    /// <summary>
    /// Looks up the camera by its MainCamera tag on every call, not trusting the stored field. Open
    /// widens the view to 10.2 and lowers the camera 4 units. Closed puts it back to 9.6 at the
    /// origin. The z of -10 is kept in both cases.
    /// </summary>
    bool GetscreenOpen(bool Open)
    {
        MainCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        screenOpen = Open;
        if(Open == true)
        {
	    Debug.Log(MainCamera);
            MainCamera.orthographicSize = 10.2f;
            MainCamera.gameObject.transform.localPosition = new Vector3(0f,-4f,-10f);
        }
        if (Open == false)
        {
            MainCamera.orthographicSize = 9.6f;
            MainCamera.gameObject.transform.localPosition = new Vector3(0f, 0f, -10f);
        }

        return Open;
    }

}
