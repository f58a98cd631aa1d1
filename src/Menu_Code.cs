/*
 * Runs a menu by gliding one camera between page objects and routing each tap through a string
 * state machine held in STATE. Start sizes the camera from the screen's aspect ratio, applies
 * saved settings and unlocks from PlayerPrefs, pins edge GUI to the screen bounds, then starts a
 * coroutine that refreshes missions by day. Every Update animates side icons, consumes a pending
 * coin purchase, handles a press, drag or release according to STATE, and finally eases the camera
 * toward TargetPage. PlayerPrefs is the shared store between Start, the tap handlers and
 * UpdateText.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ System.Serializable ]
public class Menu_Code : MonoBehaviour {
    /// <summary>
    /// Current menu screen as a string; every branch in Update compares against it. Values set in
    /// this class are Main, Shop, Shopped, Stage, Chall, Endless, Restart, Achieve, Credits,
    /// Powerups, Skills, Respec, Outfits, Setup, Help, HelpInstructions, HelpResources,
    /// HelpObstacles and Rate. A value matching none of these leaves taps with no handler.
    /// </summary>
    public string STATE;

    /// <summary>
    /// Page x recorded at the start of a horizontal drag; the dragged camera x is this value plus
    /// three times the pointer's travel.
    /// </summary>
    public float originEye;
	/// <summary>
	/// Pointer coordinate, relative to the camera, recorded when a drag starts: x for Main and
	/// Stage swipes, y for the Powerups list.
	/// </summary>
	public float originPos;

    public Sprite ActiveIcon;
    public Sprite InactiveIcon;
    public GameObject MainIcons;
    public GameObject PlayIcon;
    public GameObject ShopIcon;
    public GameObject OptionIcon;
    public Sprite OnBtn;
    public Sprite OffBtn;
    /// <summary>
    /// Started with Begin when CreditsPage opens; leaving turns off its SCROLLING flag and
    /// deactivates its object.
    /// </summary>
    public Credits_Code Credits;	
    public GameObject ShopArrows;
    /// <summary>
    /// Direction flag for the shop arrow pulse: true grows the scale toward 1.5, false shrinks it
    /// toward 1.
    /// </summary>
    public bool ShopArrowed = false;
    public GameObject ShopGUI;

    public GameObject PowerupList;
    /// <summary>
    /// PowerupList's local y when a vertical drag starts; the drag offset is applied to this stored
    /// value rather than the current one, so the list does not drift between frames.
    /// </summary>
    public float OriPowerupList;
    /// <summary>
    /// Its Play state is triggered when a respec is attempted with fewer than 2000 coins.
    /// </summary>
    public Animator MONEH;
    public GameObject RespecPage;
    public Achievements_Code Achievements;
    public GameObject RatePage;

    public GameObject StageGUI;
    public GameObject World1Icon;
    public GameObject World2Icon;
    public GameObject World3Icon;
    public GameObject World4Icon;
    public GameObject World5Icon;

    public TextMesh ScoreBox;
    public TextMesh DistBox;

    public GameObject FBIcon;
    public GameObject HelpIcon;
    public GameObject CoinIcon;

    public Missions_Code Missions;
    public SpriteRenderer Chall1;
    public TextMesh Chall1Box;
    public SpriteRenderer Chall2;
    public TextMesh Chall2Box;
    public SpriteRenderer Chall3;
    public TextMesh Chall3Box;
    public SpriteRenderer Chall4;
    public TextMesh Chall4Box;

	/// <summary>
	/// Page the camera travels toward; the end of Update moves the camera each frame until its x
	/// and y match this page.
	/// </summary>
	public GameObject TargetPage;
	/// <summary>
	/// Object under the pointer at press time; it stays set through the drag and is cleared on
	/// release, which is how a button press is told apart from a swipe on empty space.
	/// </summary>
	public GameObject PressedBtn;

	/// <summary>
	/// Single saved return point for the coin shop and Help screens; a second save overwrites it,
	/// so there is only one level of back navigation.
	/// </summary>
	public GameObject PrevPage;
	public string PrevState;

    /// <summary>
    /// Filled with store price strings each time the coin shop opens.
    /// </summary>
    public TextMesh Shop1Price, Shop2Price,Shop3Price,Shop4Price;
    public GameObject PurchasedPage;
    /// <summary>
    /// Used as a signal: a non-empty text naming a coin pack makes the next Update in the Shop
    /// state show the purchase popup and then clear the text.
    /// </summary>
    public TextMesh PurchasedItem;
    public SpriteRenderer BoughtPic;
    public Sprite Coins1, Coins2, Coins3, Coins4;
	public GaemCenter GC;
	
	/// <summary>
	/// Prepares the menu once per scene load: camera size, saved settings, unlocks and layout all
	/// run before the first Update, which moves the camera toward TargetPage from the first frame.
	/// </summary>
	public void Start() {
        float width = gameObject.camera.pixelWidth;
        float height = gameObject.camera.pixelHeight;
        // Maps aspect ratio to an orthographic size: 16:9 gives 1.78 - 1 = 0.78, times 10 floors
        // to 7, so 11 - 7 = 4; 3:2 gives 5 and then 6; 4:3 gives 3 and then 8. Wider screens get
        // smaller sizes.
        float factor = 11 - Mathf.Floor((width * 1f / height - 1) * 10);
        // Clamped to 5 through 7, so the 16:9 result of 4 becomes 5 and the 4:3 result of 8
        // becomes 7.
        if (factor > 7) factor=7; else if (factor < 5) factor = 5;

        // Set before any screen-to-world conversion below, because the edge positions computed
        // later depend on this size.
        Camera.main.orthographicSize = factor;
        // The rate prompt opens at launch once RateCoin reaches 2000 and the player has not
        // answered Yes or No; Later leaves Rated at 0, so the prompt returns on the next launch.
        if (PlayerPrefs.GetInt("Rated") == 0 && PlayerPrefs.GetInt("RateCoin") >= 2000) {
            STATE = "Rate";
            RatePage.SetActive(true);
        }
        // Ads are only requested on the two mobile platforms; every other banner call in this
        // class is guarded the same way.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) AdMobCode.SharedCode().RequestBanner();
        audio.Play();
        // The menu's slides and camera motion scale by Time.deltaTime, which stays zero while the
        // time scale is zero, so the scale is restored here.
        if (Time.timeScale != 1) Time.timeScale = 1;
        // Missing keys default to enabled, so a first run starts with music and sound on.
        if (!PlayerPrefs.HasKey("Music")) PlayerPrefs.SetInt("Music", 1);
        if (!PlayerPrefs.HasKey("Sound")) PlayerPrefs.SetInt("Sound", 1);
        // Music off is applied by muting this source and showing the Off sprite; the toggle
        // handler later reads that sprite to learn the current state, so the two must stay in
        // step.
        if (PlayerPrefs.GetInt("Music") == 0) {
            audio.volume = 0f;
            (GameObject.Find("MusicBtn").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OffBtn;
        }
        // Only the sprite records sound off here; each sound effect checks the Sound key at the
        // moment it plays.
        if (PlayerPrefs.GetInt("Sound") == 0) (GameObject.Find("SoundBtn").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OffBtn;

        // First run: only stage 1 is open and no lock objects are removed.
        if (!PlayerPrefs.HasKey("MaxStage")) PlayerPrefs.SetInt("MaxStage", 1);
        else {
            int unlocked = PlayerPrefs.GetInt("MaxStage");
            Object[] stageIcons = Resources.LoadAll("GUI2", typeof(Sprite));
            // Unlocks stages 2 through MaxStage: with MaxStage 6 the loop removes LockS2 to
            // LockS6, swaps the sprites of 02Btn to 06Btn and enables their colliders so the
            // raycast in Update can hit them.
            for (int x = 2; x <= unlocked; x++) {
                GameObject lock2 = GameObject.Find("LockS"+x.ToString());
                Destroy(lock2);
                string x2;
                // Pads single-digit numbers to two digits, matching the Substring(0, 2) parse that
                // turns a tapped stage button back into a stage number.
                if (x < 10) x2 = "0"; else x2 = string.Empty;
                GameObject stageBtn = GameObject.Find(x2+x.ToString()+"Btn");
                (stageBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = stageIcons[x - 1] as Sprite;
                stageBtn.collider.enabled = true;
            }
            // Four stages per world: integer division gives (6 - 1) / 4 = 1, plus 1 = 2, so
            // MaxStage 6 opens world 2; MaxStage 9 gives 8 / 4 + 1 = 3 and opens worlds 2 and 3.
            for (int x = 2; x <= Mathf.Floor((unlocked - 1)/4) + 1; x++) {
                GameObject lock2 = GameObject.Find("LockW" + x.ToString());
                Destroy(lock2);
                GameObject worldB = GameObject.Find("World" + x.ToString());
                // Enabling the collider is what makes the World button respond to taps.
                worldB.collider.enabled = true;
                // The world sprite comes from index 19 + x of the same array, for example 21 for
                // world 2.
                GameObject worldC = GameObject.Find("WorldB" + x.ToString());
                (worldC.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = stageIcons[19 + x] as Sprite;
            }
        }

        // Shows coins and restores equipped and unlocked items from saved keys.
        UpdateText();

        // Top-right screen corner in world units; its x is the half-width of the view, so -x and x
        // are the left and right edges.
        Vector3 screenBounds = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        GameObject MoveOBJ = GameObject.Find("LGUI");
        // LGUI is pinned to the left edge and RGUI to the right, keeping their y and z.
        MoveOBJ.transform.position = new Vector3(-screenBounds.x, MoveOBJ.transform.position.y, MoveOBJ.transform.position.z);

        MoveOBJ = GameObject.Find("RGUI");
        MoveOBJ.transform.position = new Vector3(screenBounds.x, MoveOBJ.transform.position.y, MoveOBJ.transform.position.z);

        // Off iPhone the two leaderboard buttons are destroyed, so the LeaderBtn handler in Update
        // can only be reached on iPhone.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            // The lookup may fail; nothing is assigned in that case.
            MoveOBJ = GameObject.Find("KTGameCenter");
            if (MoveOBJ != null) GC = MoveOBJ.GetComponent(typeof(GaemCenter)) as GaemCenter;
        } else {
            MoveOBJ = GameObject.Find("LeaderBtn");
            Destroy(MoveOBJ);
            MoveOBJ = GameObject.Find("GameCenterBtn");
            Destroy(MoveOBJ);
        }
        // Ensures Coin exists; GetInt already returns 0 for a missing key, so the coin display
        // reads the same either way.
        if (!PlayerPrefs.HasKey("Coin")) PlayerPrefs.SetInt("Coin", 0);
        // Every object tagged Btn gets a local x one unit inside the right screen edge, keeping
        // its y and z.
        foreach (GameObject btn in GameObject.FindGameObjectsWithTag("Btn")) {
            screenBounds = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
            float x = screenBounds.x - 1;
            btn.transform.localPosition = new Vector3(x, btn.transform.localPosition.y, btn.transform.localPosition.z);
        }
        // Shows the saved skill point count; a missing key shows 0.
        GameObject SPBox = GameObject.Find("SkillPointBox");
        (SPBox.GetComponent(typeof(TextMesh)) as TextMesh).text = PlayerPrefs.GetInt("SkillPoint").ToString();

        // Started last so the mission refresh runs after everything above is in place; its result
        // arrives on a later frame.
        StartCoroutine(getTime());
    }
    /// <summary>
    /// Coroutine that asks a web endpoint for a day number and hands it to GiveTime, passing -1 on
    /// a network error or on a reply that is not an integer.
    /// </summary>
    public System.Collections.IEnumerator getTime() {
        WWW www = new WWW("http://time.example/servertime.php");
        // Suspends until the request finishes, so Start returns at once and missions update later.
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            int day;
            // A reply of 17 passes 17; any text that fails TryParse passes -1, the same as a
            // network error.
            GiveTime(int.TryParse(www.text, out day) ? day : -1);
        }
        else{
            GiveTime(-1);
        }
    }
    /// <summary>
    /// Regenerates missions when the day number changes, then refreshes them on every call.
    /// Example: stored Day 16 and received 17, so Day is saved as 17 and CreateMissions runs before
    /// UpdateMissions; receiving 16 runs only UpdateMissions.
    /// </summary>
    public void GiveTime(int day) {
        // -1 means no server day, so the device's local day of the month, 1 to 31, is used
        // instead.
        if (day == -1) day = System.DateTime.Now.Date.Day;
        // First run creates missions and stores the day even though there is nothing to compare
        // against.
        if (!PlayerPrefs.HasKey("Day")) {
            PlayerPrefs.SetInt("Day", day);
            Missions.CreateMissions();
        } else if (day != PlayerPrefs.GetInt("Day")) {
            PlayerPrefs.SetInt("Day", day);
            Missions.CreateMissions();
        }
        Missions.UpdateMissions();
    }
    /// <summary>
    /// Redraws what depends on saved keys: coin count, equipped items and unlocked items. Called
    /// from Start, after a respec and when a restart is declined, so a key change elsewhere shows
    /// only after a call to this method.
    /// </summary>
    public void UpdateText() {
        GameObject coinBox = GameObject.Find("CoinBox");
        // Caps the displayed coins at seven digits; the stored value is unchanged, so 12345678
        // coins show as 9999999.
        if (PlayerPrefs.GetInt("Coin") > 9999999) (coinBox.GetComponent(typeof(TextMesh)) as TextMesh).text = "9999999";
        else (coinBox.GetComponent(typeof(TextMesh)) as TextMesh).text = PlayerPrefs.GetInt("Coin").ToString();

        string CurObj;
        // An empty string means no left item; otherwise the key holds the GameObject name of the
        // equipped item, which is found and moved to the left slot at (-4, -4).
        CurObj = PlayerPrefs.GetString("LeftArm"); //show left arm
        if (CurObj != string.Empty) {
            GameObject.Find(CurObj).transform.localPosition = new Vector3(-4, GameObject.Find(CurObj).transform.localPosition.y, GameObject.Find(CurObj).transform.localPosition.z);
            GameObject.Find(CurObj).transform.localPosition = new Vector3(GameObject.Find(CurObj).transform.localPosition.x, -4, GameObject.Find(CurObj).transform.localPosition.z);
        }
        // Same for the right slot, at (4, -4).
        CurObj = PlayerPrefs.GetString("RightArm");
        if (CurObj != string.Empty) {
            GameObject.Find(CurObj).transform.localPosition = new Vector3(4, GameObject.Find(CurObj).transform.localPosition.y, GameObject.Find(CurObj).transform.localPosition.z);
            GameObject.Find(CurObj).transform.localPosition = new Vector3(GameObject.Find(CurObj).transform.localPosition.x, -4, GameObject.Find(CurObj).transform.localPosition.z);
        }

        // Each of the five items stays hidden and untappable until its key is non-zero; nothing
        // here hides an item again once it is shown.
        if (PlayerPrefs.GetInt("Shockwave") != 0) {
            GameObject a = GameObject.Find("Shockwave");
            a.collider.enabled = true;
            a.renderer.enabled = true;
        }
        if (PlayerPrefs.GetInt("Squeaky") != 0) {
            GameObject a = GameObject.Find("Squeaky");
            a.collider.enabled = true;
            a.renderer.enabled = true;
        }
        if (PlayerPrefs.GetInt("Sucker") != 0) {
            GameObject a = GameObject.Find("Sucker");
            a.collider.enabled = true;
            a.renderer.enabled = true;
        }
        if (PlayerPrefs.GetInt("Street") != 0) {
            GameObject a = GameObject.Find("Street");
            a.collider.enabled = true;
            a.renderer.enabled = true;
        }
        if (PlayerPrefs.GetInt("Showtiem") != 0) {
            GameObject a = GameObject.Find("Showtiem");
            a.collider.enabled = true;
            a.renderer.enabled = true;
        }
    }
    /// <summary>
    /// Marks finished challenges: a Chall key equal to 1 swaps in an icon from the AchievementIcons
    /// resources and sets the text to COMPLETED in white. Unfinished entries keep whatever the
    /// scene shows, and nothing here resets a completed one.
    /// </summary>
    public void UpdateChallenges() {
        // Loaded on each call and indexed by position, so the indexes below depend on the order of
        // the loaded resources.
        Object[] AchievementIcons = Resources.LoadAll("AchievementIcons");
        if (PlayerPrefs.GetInt("Chall1") == 1) {
            Chall1.sprite = AchievementIcons[9] as Sprite;
            Chall1Box.color = Color.white;
            Chall1Box.text = "COMPLETED";
        }
        if (PlayerPrefs.GetInt("Chall2") == 1) {
            Chall2.sprite = AchievementIcons[5] as Sprite;
            Chall2Box.color = Color.white;
            Chall2Box.text = "COMPLETED";
        }
        if (PlayerPrefs.GetInt("Chall3") == 1) {
            Chall3.sprite = AchievementIcons[8] as Sprite;
            Chall3Box.color = Color.white;
            Chall3Box.text = "COMPLETED";
        }
        if (PlayerPrefs.GetInt("Chall4") == 1) {
            Chall4.sprite = AchievementIcons[15] as Sprite;
            Chall4Box.color = Color.white;
            Chall4Box.text = "COMPLETED";
        }
    }
    /// <summary>
    /// Runs in four steps each frame: side icon slides, a pending purchase, pointer input by STATE,
    /// then camera travel toward TargetPage. The camera step comes last so a page chosen by a tap
    /// starts moving in the same frame.
    /// </summary>
    public void Update() {
        // Camera y of exactly 0 means it rests on the main row; during travel between rows the
        // final else branch applies instead.
        if (transform.position.y == 0) {
            // FBIcon slides right and HelpIcon left at 4 units per second until FBIcon reaches
            // 1.2; the overshoot of the last frame is snapped back to 1.2 and -1.2.
            if (FBIcon.transform.localPosition.x < 1.2f) {
                FBIcon.transform.localPosition = new Vector3(FBIcon.transform.localPosition.x + 4 * Time.deltaTime, FBIcon.transform.localPosition.y, FBIcon.transform.localPosition.z);
                HelpIcon.transform.localPosition = new Vector3(HelpIcon.transform.localPosition.x - 4 * Time.deltaTime, HelpIcon.transform.localPosition.y, HelpIcon.transform.localPosition.z);
                if (FBIcon.transform.localPosition.x > 1.2f) {
                    FBIcon.transform.localPosition = new Vector3(1.2f, FBIcon.transform.localPosition.y, FBIcon.transform.localPosition.z);
                    HelpIcon.transform.localPosition = new Vector3(-1.2f, HelpIcon.transform.localPosition.y, HelpIcon.transform.localPosition.z);
                }
            }
            // CoinIcon slides left at 12 units per second and stops at -3; at 60 frames per second
            // that is 0.2 units a frame.
            if (CoinIcon.transform.localPosition.x > -3) {
                CoinIcon.transform.localPosition = new Vector3(CoinIcon.transform.localPosition.x - 12 * Time.deltaTime, CoinIcon.transform.localPosition.y, CoinIcon.transform.localPosition.z);
                if (CoinIcon.transform.localPosition.x < -3) CoinIcon.transform.localPosition = new Vector3(-3, CoinIcon.transform.localPosition.y, CoinIcon.transform.localPosition.z);
            }

            // -17.7 is where a left swipe clamps the camera, the ShopPage end of the row; only
            // there do the shop arrows pulse.
            if (transform.position.x == -17.7f) {
                // Scale grows by 0.5 per second until x passes 1.5, then shrinks until it drops
                // below 1, so one full pulse takes about two seconds.
                if (ShopArrowed) {
                    ShopArrows.transform.localScale = new Vector3(ShopArrows.transform.localScale.x + 0.5f * Time.deltaTime, ShopArrows.transform.localScale.y, ShopArrows.transform.localScale.z);
                    ShopArrows.transform.localScale = new Vector3(ShopArrows.transform.localScale.x, ShopArrows.transform.localScale.y + 0.5f * Time.deltaTime, ShopArrows.transform.localScale.z);
                    if (ShopArrows.transform.localScale.x > 1.5f) ShopArrowed = false;
                } else {
                    ShopArrows.transform.localScale = new Vector3(ShopArrows.transform.localScale.x - 0.5f * Time.deltaTime, ShopArrows.transform.localScale.y, ShopArrows.transform.localScale.z);
                    ShopArrows.transform.localScale = new Vector3(ShopArrows.transform.localScale.x, ShopArrows.transform.localScale.y - 0.5f * Time.deltaTime, ShopArrows.transform.localScale.z);
                    if (ShopArrows.transform.localScale.x < 1) ShopArrowed = true;
                }
            }
        } else if (transform.position.y < -40) {
            // Below y -40 the coin icon is brought in the same way as on the main row.
            if (CoinIcon.transform.localPosition.x > -3) {
                CoinIcon.transform.localPosition = new Vector3(CoinIcon.transform.localPosition.x - 12 * Time.deltaTime, CoinIcon.transform.localPosition.y, CoinIcon.transform.localPosition.z);
                if (CoinIcon.transform.localPosition.x < -3) CoinIcon.transform.localPosition = new Vector3(-3, CoinIcon.transform.localPosition.y, CoinIcon.transform.localPosition.z);
            }
        } else {
            // Anywhere else, including mid-travel, FBIcon and HelpIcon retract to -1 and 1 at the
            // same speed.
            if (FBIcon.transform.localPosition.x > -1) {
                FBIcon.transform.localPosition = new Vector3(FBIcon.transform.localPosition.x - 4 * Time.deltaTime, FBIcon.transform.localPosition.y, FBIcon.transform.localPosition.z);
                HelpIcon.transform.localPosition = new Vector3(HelpIcon.transform.localPosition.x + 4 * Time.deltaTime, HelpIcon.transform.localPosition.y, HelpIcon.transform.localPosition.z);
                if (FBIcon.transform.localPosition.x < -1) {
                    FBIcon.transform.localPosition = new Vector3(-1, FBIcon.transform.localPosition.y, FBIcon.transform.localPosition.z);
                    HelpIcon.transform.localPosition = new Vector3(1, HelpIcon.transform.localPosition.y, HelpIcon.transform.localPosition.z);
                }
            }
            // On screens other than Achieve and Main the coin icon slides out to x 3 at 12 units
            // per second.
            if (STATE != "Achieve" && STATE != "Main") {
                if (transform.position.y >= -40) {
                    if (CoinIcon.transform.localPosition.x < 3) {
                        CoinIcon.transform.localPosition = new Vector3(CoinIcon.transform.localPosition.x + 12 * Time.deltaTime, CoinIcon.transform.localPosition.y, CoinIcon.transform.localPosition.z);
                        if (CoinIcon.transform.localPosition.x > 3) CoinIcon.transform.localPosition = new Vector3(3, CoinIcon.transform.localPosition.y, CoinIcon.transform.localPosition.z);
                    }
                }
            }
        }
        // A purchase is only shown while STATE is Shop; text that arrives in another state waits
        // until the shop is open again.
        if (STATE == "Shop") {
            if (PurchasedItem.text != string.Empty) {
                int valuePop = 0;
                // Pack names map to a sprite and a coin value; an unknown non-empty name still
                // opens the popup, with value 0 and the previous sprite.
                if (PurchasedItem.text == "200coin") {
                    BoughtPic.sprite = Coins1;
                    valuePop = 200;
                } else if (PurchasedItem.text == "500coin") {
                    BoughtPic.sprite = Coins2;
                    valuePop = 500;
                } else if (PurchasedItem.text == "1000coin") {
                    BoughtPic.sprite = Coins3;
                    valuePop = 1000;
                } else if (PurchasedItem.text == "2000coin") {
                    BoughtPic.sprite = Coins4;
                    valuePop = 2000;
                }
                // Cleared first so the popup opens only once per purchase.
                PurchasedItem.text = string.Empty;
                // z -2 brings the popup in front of the page; the next tap in Shopped moves it
                // back to z 2.
                PurchasedPage.transform.position = new Vector3(PurchasedPage.transform.position.x, PurchasedPage.transform.position.y, -2);
                STATE = "Shopped";
                // ACoin totals purchased coins up to one million. Example: 999800 + 500 = 1000300
                // crosses the line and shows the sign once; afterwards the guard stops both the
                // total and the sign.
                if (PlayerPrefs.GetInt("ACoin") < 1000000) {
                    PlayerPrefs.SetInt("ACoin", PlayerPrefs.GetInt("ACoin")+ valuePop);
                    // A sign prefab is spawned with the achievement text and the icon at index 11
                    // of AchievementIcons.
                    if (PlayerPrefs.GetInt("ACoin") >= 1000000) {
                        GameObject AchievementSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
                        (AchievementSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "GREED IS TOO GOOD";
                        Object[] AchievementIcons = Resources.LoadAll("AchievementIcons");
                        (AchievementSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = AchievementIcons[11] as Sprite;
                    }
                }
            }
        }
        // Press frame. While the purchase popup is open, any tap, on a button or not, only closes
        // it.
        if (Input.GetMouseButtonDown(0)) {
	        if (STATE == "Shopped") {
	            STATE = "Shop";
	            PurchasedPage.transform.position = new Vector3(PurchasedPage.transform.position.x, PurchasedPage.transform.position.y, 2);
	        } else {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // PressedBtn is only assigned on a hit; after a release it is null, so a miss leaves
            // it null and the press is treated as the start of a drag.
            if (Physics.Raycast(ray, out hit)) PressedBtn = hit.transform.gameObject;
	            if (PressedBtn != null) {
	                // The coin shop can be opened from any screen except itself; the current state
	                // and page are saved so BackBtn returns there.
	                if (STATE != "Shop" && PressedBtn.name == "CoinShopBtn") {
	                    if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                    PrevState = STATE;
	                    PrevPage = TargetPage;
	                    TargetPage = GameObject.Find("CoinShopPage");
	                    STATE = "Shop";
	                    // Prices are fetched from the store wrapper by pack id each time the shop
	                    // opens.
	                    Shop1Price.text = Soomla.Store.Example.ExampleWindow.SharedCode().ShowPrice("200coin");
	                    Shop2Price.text = Soomla.Store.Example.ExampleWindow.SharedCode().ShowPrice("500coin");
	                    Shop3Price.text = Soomla.Store.Example.ExampleWindow.SharedCode().ShowPrice("1000coin");
	                    Shop4Price.text = Soomla.Store.Example.ExampleWindow.SharedCode().ShowPrice("2000coin");
	                } else if (STATE == "Shop") {
	                    // Returns to whatever screen was open when the shop was entered.
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = PrevPage;
	                        STATE = PrevState;
	                    } else if (PressedBtn.name == "Buy200CoinBtn") {
                            // Only starts the purchase; nothing here changes coins, which the
                            // PurchasedItem branch above handles once its text is set.
                            Soomla.Store.Example.ExampleWindow.SharedCode().BuyThingy("200coin");
	                    } else if (PressedBtn.name == "Buy500CoinBtn") {
                            Soomla.Store.Example.ExampleWindow.SharedCode().BuyThingy("500coin");
	                    } else if (PressedBtn.name == "Buy1KCoinBtn") {
                            Soomla.Store.Example.ExampleWindow.SharedCode().BuyThingy("1000coin");
	                    } else if (PressedBtn.name == "Buy2KCoinBtn") {
                            Soomla.Store.Example.ExampleWindow.SharedCode().BuyThingy("2000coin");
	                    }
	                } else if (STATE == "Main") {
	                    // Main covers all three pages of the top row, so every button on them is
	                    // handled in this one branch.
	                    if (PressedBtn.name == "StageBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("StagePage");
	                        STATE = "Stage";
	                    } else if (PressedBtn.name == "ChallBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("ChallPage");
	                        STATE = "Chall";
	                        // Challenge icons are refreshed on each visit, so a challenge finished
	                        // since the last visit shows as completed.
	                        UpdateChallenges();
	                    } else if (PressedBtn.name == "EndlessBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("EndlessPage");
	                        // Best score and distance are read from saved keys on each visit.
	                        ScoreBox.text = PlayerPrefs.GetInt("Score").ToString() + " pts";
	                        DistBox.text = PlayerPrefs.GetInt("Dist").ToString() + " m";
	                        STATE = "Endless";
	                    } else if (PressedBtn.name == "RestartBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("RestartPage");
	                        STATE = "Restart";
	                    } else if (PressedBtn.name == "AchieveBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("AchievePage");
	                        // Enabled only while its page is shown; the Achieve BackBtn disables
	                        // it again.
	                        Achievements.enabled=true;
                            Achievements.UpdateText();
	                        STATE = "Achieve";
	                    } else if (PressedBtn.name == "CreditsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("CreditsPage");
	                        // Restarts the credits each time they are opened.
	                        Credits.Begin();
	                        STATE = "Credits";
                        } else if (PressedBtn.name == "LeaderBtn") {
                            if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
                            // Reachable only on iPhone, since Start destroys this button on other
                            // platforms.
                            KTGameCenter.SharedCenter().ShowLeaderboard("ScoreId");
	                    } else if (PressedBtn.name == "MusicBtn") {
	                        // The sprite holds the toggle state: On turns music off by muting this
	                        // source, anything else turns it back on at volume 0.5. The choice is
	                        // saved in Music for the next Start.
	                        if ((PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite == OnBtn) {
	                            if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                            PlayerPrefs.SetInt("Music", 0);
	                            audio.volume = 0f;
	                            (PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OffBtn;
	                        } else {
	                            if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                            PlayerPrefs.SetInt("Music", 1);
	                            audio.volume = 0.5f;
	                            (PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OnBtn;
	                        }
	                    } else if (PressedBtn.name == "SoundBtn") {
	                        if ((PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite == OnBtn) {
	                            // The click plays without checking Sound here; the sprite shows
	                            // On, so sound is being switched off by this very tap.
	                            AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                            PlayerPrefs.SetInt("Sound", 0);
	                            (PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OffBtn;
	                        } else {
	                            // Turning sound on plays no click.
	                            PlayerPrefs.SetInt("Sound", 1);
	                            (PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OnBtn;
	                        }
	                    } else if (PressedBtn.name == "GameCBtn") {
	                        // The button sprite decides which of the two calls is made, and is
	                        // flipped afterwards.
	                        if ((PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite == OnBtn) {
	                            GC.OnDisable();
	                            (PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OffBtn;
	                        } else {
	                            GC.OnEnable();
	                            (PressedBtn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OnBtn;
	                        }
	                    } else if (PressedBtn.name == "ShopBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Swaps the menu track for the shop track; the BackBtn handlers of
	                        // Powerups, Skills and Outfits swap it back.
	                        audio.clip = Resources.Load("SFX/Shop", typeof(AudioClip)) as AudioClip;
	                        audio.Play();

	                        TargetPage = GameObject.Find("PowerupsPage");

	                        // Places the shop GUI at x -50, y 15, which is where the Powerups drag
	                        // and the y 15 follow step at the end of Update expect it.
	                        ShopGUI.transform.position = new Vector3(-50, 15, 0);
	                        STATE = "Powerups";
	                    }	
	                    else if (PressedBtn.name == "HelpBtn") {
	                        // Help saves the current screen so its BackBtn returns here; the same
	                        // pattern repeats in Stage, Chall, Endless and Setup.
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PrevState = STATE;
	                        PrevPage = TargetPage;
	                        // Icons are snapped to their retracted spots at once instead of
	                        // sliding.
	                        FBIcon.transform.localPosition = new Vector3(-1, FBIcon.transform.localPosition.y, FBIcon.transform.localPosition.z);
	                        HelpIcon.transform.localPosition = new Vector3(1, HelpIcon.transform.localPosition.y, HelpIcon.transform.localPosition.z);
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    } else if (PressedBtn.name == "FBIcon") {
	                        // Opens an external page in the system browser; the menu state is
	                        // unchanged.
	                        Application.OpenURL("https://www.facebook.com/pages/example-game/000000000000000?fref=ts");
	                    }
	                } else if (STATE == "Stage") {
	                    // BackBtn in Stage has two levels: from the world overview back to the
	                    // play page, or from a world page back to the overview with every world
	                    // icon reset to inactive.
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        if (TargetPage.name == "StagePage") {
	                            TargetPage = GameObject.Find("PlayPage");
	                            STATE = "Main";
	                        } else {
	                            TargetPage = GameObject.Find("StagePage");
	                            (World1Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
	                            (World2Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
	                            (World3Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
	                            (World4Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
	                            (World5Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
	                        }
	                    } else if (PressedBtn.name == "World1") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("World1Page");
	                        (World1Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
	                        // World pages sit 17.7 apart, from -35.4 for world 1 to 35.4 for world
	                        // 5; the stage GUI jumps to the chosen one at once.
	                        StageGUI.transform.position = new Vector3(-35.4f, StageGUI.transform.position.y, StageGUI.transform.position.z);
	                    } else if (PressedBtn.name == "World2") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("World2Page");
	                        (World2Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
	                        StageGUI.transform.position = new Vector3(-17.7f, StageGUI.transform.position.y, StageGUI.transform.position.z);
	                    } else if (PressedBtn.name == "World3") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("World3Page");
	                        (World3Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
	                        StageGUI.transform.position = new Vector3(0, StageGUI.transform.position.y, StageGUI.transform.position.z);
	                    } else if (PressedBtn.name == "World4") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("World4Page");
	                        (World4Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
	                        StageGUI.transform.position = new Vector3(17.7f, StageGUI.transform.position.y, StageGUI.transform.position.z);
	                    } else if (PressedBtn.name == "World5") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("World5Page");
	                        (World5Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
	                        StageGUI.transform.position = new Vector3(35.4f, StageGUI.transform.position.y, StageGUI.transform.position.z);
	                    } else if (PressedBtn.name == "HelpBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PrevState = STATE;
	                        PrevPage = TargetPage;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    } else {
	                        // Any other hit in Stage is taken as a stage button whose name starts
	                        // with two digits, so 07Btn saves Stage 7.
	                        PlayerPrefs.SetInt("Stage", int.Parse(PressedBtn.name.Substring(0, 2)));
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        STATE = "Setup";
	                        // Every route into Setup enables the SetupPage animator; Setup's
	                        // BackBtn disables it again.
	                        TargetPage = GameObject.Find("SetupPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    }
	                } else if (STATE == "Chall") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("PlayPage");
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "Chall1Btn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Challenges use stage codes 1001 to 1004, kept above 100 so Setup's
	                        // BackBtn can tell them from normal stages.
	                        PlayerPrefs.SetInt("Stage", 1001);
	                        STATE = "Setup";
	                        TargetPage = GameObject.Find("SetupPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "Chall2Btn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PlayerPrefs.SetInt("Stage", 1002);
	                        STATE = "Setup";
	                        TargetPage = GameObject.Find("SetupPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "Chall3Btn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PlayerPrefs.SetInt("Stage", 1003);
	                        STATE = "Setup";
	                        TargetPage = GameObject.Find("SetupPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "Chall4Btn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PlayerPrefs.SetInt("Stage", 1004);
	                        STATE = "Setup";
	                        TargetPage = GameObject.Find("SetupPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "HelpBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PrevState = STATE;
	                        PrevPage = TargetPage;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    }
	                } else if (STATE == "Endless") {
	                    if (PressedBtn.name == "EndlessBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Endless play uses stage code 9999.
	                        PlayerPrefs.SetInt("Stage", 9999);
	                        STATE = "Setup";
	                        TargetPage = GameObject.Find("SetupPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "HelpBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PrevState = STATE;
	                        PrevPage = TargetPage;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    } else if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("PlayPage");
	                        STATE = "Main";
	                    }
	                } else if (STATE == "Achieve") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Achievements and credits return to OptionPage, not PlayPage.
	                        TargetPage = GameObject.Find("OptionPage");
	                        Achievements.enabled=false;
	                        STATE = "Main";
	                    }
	                } else if (STATE == "Credits") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("OptionPage");
	                        // Turns off scrolling and hides the credits object; the next visit
	                        // calls Begin again.
	                        Credits.SCROLLING = false;
	                        Credits.gameObject.SetActive(false);
	                        STATE = "Main";
	                    }
	                } else if (STATE == "Powerups") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Leaving any shop tab restores the main menu track and returns to
	                        // ShopPage on the top row.
	                        audio.clip = Resources.Load("SFX/MainMenu", typeof(AudioClip)) as AudioClip;
	                        audio.Play();
	                        TargetPage = GameObject.Find("ShopPage");
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "SkillsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("SkillsPage");
	                        STATE = "Skills";
	                    } else if (PressedBtn.name == "OutfitsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("OutfitsPage");
	                        STATE = "Outfits";
	                    }
	                } else if (STATE == "Skills") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        audio.clip = Resources.Load("SFX/MainMenu", typeof(AudioClip)) as AudioClip;
	                        audio.Play();
	                        TargetPage = GameObject.Find("ShopPage");
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "PowerupsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("PowerupsPage");
	                        STATE = "Powerups";
	                    } else if (PressedBtn.name == "OutfitsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("OutfitsPage");
	                        STATE = "Outfits";
	                    } else if (PressedBtn.name == "SkillPointsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // The respec popup is activated over the Skills page; Yes and No below
	                        // both deactivate it and return to Skills, except when coins are
	                        // short.
	                        STATE = "Respec";
	                        RespecPage.SetActive(true);
	                    }
	                } else if (STATE == "Respec") {
	                    if (PressedBtn.name == "YesRespecBtn") {
	                        // Respec costs 2000 coins; with fewer, nothing else changes, the popup
	                        // stays open and STATE remains Respec.
	                        if (PlayerPrefs.GetInt("Coin") < 2000) {
	                            MONEH.Play("Play");
	                        } else {
	                            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - 2000);
	                            // Before the skills are reset, SkillPoint gains 1 when AStage is 1
	                            // and 1 more when all four Chall keys are 1.
	                            if (PlayerPrefs.GetInt("AStage") == 1) PlayerPrefs.SetInt("SkillPoint", PlayerPrefs.GetInt("SkillPoint") + 1);
	                            if (PlayerPrefs.GetInt("Chall1") == 1 && PlayerPrefs.GetInt("Chall2") == 1 && PlayerPrefs.GetInt("Chall3") == 1 && PlayerPrefs.GetInt("Chall4") == 1) PlayerPrefs.SetInt("SkillPoint", PlayerPrefs.GetInt("SkillPoint") + 1);
	                            // All five skill levels go to 0, and each skill icon below is
	                            // redrawn from the new values.
	                            PlayerPrefs.SetInt("Greed", 0);
	                            PlayerPrefs.SetInt("Haste", 0);
	                            PlayerPrefs.SetInt("Midas", 0);
	                            PlayerPrefs.SetInt("Wolf", 0);
	                            PlayerPrefs.SetInt("Jugger", 0);
	                            GameObject SPBox = GameObject.Find("SkillPointBox");
	                            (SPBox.GetComponent(typeof(TextMesh)) as TextMesh).text = "0";
	                            SPBox = GameObject.Find("Greed");
	                            (SPBox.GetComponent(typeof(SkillTooltip_Code)) as SkillTooltip_Code).UpdateIcon();
	                            SPBox = GameObject.Find("Haste");
	                            (SPBox.GetComponent(typeof(SkillTooltip_Code)) as SkillTooltip_Code).UpdateIcon();
	                            SPBox = GameObject.Find("Midas");
	                            (SPBox.GetComponent(typeof(SkillTooltip_Code)) as SkillTooltip_Code).UpdateIcon();
	                            SPBox = GameObject.Find("Wolf");
	                            (SPBox.GetComponent(typeof(SkillTooltip_Code)) as SkillTooltip_Code).UpdateIcon();
	                            SPBox = GameObject.Find("Jugger");
	                            (SPBox.GetComponent(typeof(SkillTooltip_Code)) as SkillTooltip_Code).UpdateIcon();
	                            // Refreshes the coin box after the 2000 deduction.
	                            UpdateText();
	                            RespecPage.SetActive(false);
	                            STATE = "Skills";
	                            if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        }
	                    } else if (PressedBtn.name == "NoRespecBtn") {
	                        // Declining closes the popup at no cost.
	                        RespecPage.SetActive(false);
	                        STATE = "Skills";
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                    }
	                } else if (STATE == "Outfits") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        audio.clip = Resources.Load("SFX/MainMenu", typeof(AudioClip)) as AudioClip;
	                        audio.Play();
	                        TargetPage = GameObject.Find("ShopPage");
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "SkillsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("SkillsPage");
	                        STATE = "Skills";
	                    } else if (PressedBtn.name == "PowerupsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("PowerupsPage");
	                        STATE = "Powerups";
	                    }
	                } else if (STATE == "Setup") {
	                    if (PressedBtn.name == "PlayBtn") {
                            // The loading screen is spawned at the camera's x and y, at z -5 so it
                            // sits in front of the page.
                            Instantiate(Resources.Load("System/LoadingScreen"), new Vector3(this.transform.position.x, this.transform.position.y, -5), Quaternion.identity);
	                        // The scene load happens in the coroutine, one frame later.
	                        StartCoroutine(LoadRunning());
	                    } else if (PressedBtn.name == "BackBtn") {
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled = false;
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // The saved stage code picks the way back: 9999 goes to Endless,
	                        // anything above 100 to the challenges, the rest to a world page. 9999
	                        // must be tested first because it is also above 100.
	                        if (PlayerPrefs.GetInt("Stage") == 9999) {
	                            STATE = "Endless";
	                            TargetPage = GameObject.Find("EndlessPage");
	                        } else if (PlayerPrefs.GetInt("Stage") > 100) {
	                            STATE = "Chall";
	                            TargetPage = GameObject.Find("ChallPage");
	                        } else {
	                            STATE = "Stage";
	                            // World page from the stage GUI x: -35.4 / 20 = -1.77 rounds to
	                            // -2, plus 3 gives World1Page; 17.7 / 20 = 0.885 rounds to 1,
	                            // giving World4Page.
	                            float ans = Mathf.Round(StageGUI.transform.position.x / 20) + 3; 
	                            TargetPage = GameObject.Find("World" + ans + "Page");
	                        }
	                    } else if (PressedBtn.name == "HelpBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        PrevState = STATE;
	                        PrevPage = TargetPage;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    } else {
	                        // Any other hit in Setup is treated as an item being picked up; z -1
	                        // lifts it in front of the others while it is dragged.
	                        PressedBtn.transform.localPosition = new Vector3(PressedBtn.transform.localPosition.x, PressedBtn.transform.localPosition.y, -1);
	                    }
	                } else if (STATE == "Help") {
	                    if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Returns to the screen saved when Help was opened.
	                        TargetPage = PrevPage;
	                        STATE = PrevState;
	                    } else if (PressedBtn.name == "InstructionsBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Instructions start at page 1; Next and Back then step by the digit
	                        // at the end of the page name.
	                        TargetPage = GameObject.Find("InstructionsHelpPage1");
	                        STATE = "HelpInstructions";
	                    } else if (PressedBtn.name == "ResourcesBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Resources is a single page whose animator runs only while it is
	                        // shown.
	                        TargetPage = GameObject.Find("ResourcesHelpPage");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                        STATE = "HelpResources";
	                    } else if (PressedBtn.name == "ObstaclesBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        TargetPage = GameObject.Find("ObstaclesHelpPage1");
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                        STATE = "HelpObstacles";
	                    }
	                } else if (STATE == "HelpResources") {
	                    if (PressedBtn.name == "HomeBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    }
	                } else if (STATE == "HelpObstacles") {
	                    if (PressedBtn.name == "HomeBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        // Obstacle and instruction pages may lack an Animator, so each toggle
	                        // is guarded.
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    } else if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        // The last character of the current page name is the page number, so
	                        // from ObstaclesHelpPage3 Back goes to ObstaclesHelpPage2. Only one
	                        // digit is read, so the numbering works for pages 1 to 9.
	                        TargetPage = GameObject.Find("ObstaclesHelpPage" + (int.Parse(TargetPage.name.Substring(TargetPage.name.Length - 1)) - 1));
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "NextBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        TargetPage = GameObject.Find("ObstaclesHelpPage" + (int.Parse(TargetPage.name.Substring(TargetPage.name.Length - 1)) + 1));
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    }
	                } else if (STATE == "HelpInstructions") {
	                    if (PressedBtn.name == "HomeBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        TargetPage = GameObject.Find("HelpPage");
	                        STATE = "Help";
	                    } else if (PressedBtn.name == "BackBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        TargetPage = GameObject.Find("InstructionsHelpPage" + (int.Parse(TargetPage.name.Substring(TargetPage.name.Length - 1)) - 1));
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    } else if (PressedBtn.name == "NextBtn") {
	                        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=false;
	                        // Next adds one: InstructionsHelpPage1 leads to InstructionsHelpPage2.
	                        TargetPage = GameObject.Find("InstructionsHelpPage" + (int.Parse(TargetPage.name.Substring(TargetPage.name.Length - 1)) + 1));
	                        if (TargetPage.GetComponent(typeof(Animator)) as Animator != null) (TargetPage.GetComponent(typeof(Animator)) as Animator).enabled=true;
	                    }
	                } else if (STATE == "Restart") {
	                    if (PressedBtn.name == "YesBtn") {
	                        // Wipes every saved key, including settings, coins and unlocks, then
	                        // quits; the return skips the rest of this frame.
	                        PlayerPrefs.DeleteAll();
	                        Application.Quit();
	                        return;
	                    } else if (PressedBtn.name == "NoBtn") {
	                        TargetPage = GameObject.Find("PlayPage");
	                        UpdateText();
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "QuitBtn") {
	                        // Quits without touching saved data.
	                        Application.Quit();
	                    }
	                } else if (STATE == "Rate") {
	                    if (PressedBtn.name == "RateYesBtn") {
	                        // Yes and No both set Rated so Start never shows the prompt again;
	                        // Later leaves it unset.
	                        PlayerPrefs.SetInt("Rated", 1);
                            // Opens the store page for the running platform.
                            if (Application.platform == RuntimePlatform.IPhonePlayer) Application.OpenURL("https://itunes.apple.com/us/app/example-game/id000000000?ls=1&mt=8");
                            else if (Application.platform == RuntimePlatform.Android) Application.OpenURL("market://details?id=com.example.game");
	                        RatePage.SetActive(false);
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "RateLaterBtn") {
	                        RatePage.SetActive(false);
	                        STATE = "Main";
	                    } else if (PressedBtn.name == "RateNoBtn") {
	                        PlayerPrefs.SetInt("Rated", 1);
	                        RatePage.SetActive(false);
	                        STATE = "Main";
	                    }
	                }
                    // After any handled tap the banner is shown only when the resulting state is
                    // Main and hidden everywhere else.
                    if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
                        if (STATE == "Main") AdMobCode.SharedCode().bannerView.Show();
                        else AdMobCode.SharedCode().bannerView.Hide();
                    }
	            } else {
	                // No button was hit, so the pointer position relative to the camera is stored
	                // as the drag anchor: Main and Stage record x and the page's x, Powerups
	                // records y and the list's y.
	                Vector3 CamNow = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x,Input.mousePosition.y)) - this.transform.position;
	                if (STATE == "Main") {
	                    originPos = CamNow.x;
	                    originEye = TargetPage.transform.position.x;
	                } else if (STATE == "Powerups") {
	                    originPos = CamNow.y;
	                    OriPowerupList = PowerupList.transform.localPosition.y;
	                } else if (STATE == "Stage") {
	                    // Stage swipes start only when the camera rests on the world row at y -25.
	                    if (this.transform.position.y == -25) {
	                        originPos = CamNow.x;
	                        originEye = TargetPage.transform.position.x;
	                    }
	                }
	            }
	        }
        } else if (Input.GetMouseButton(0)) {
            // Held frames. The pointer offset from the camera is recomputed every frame and
            // compared to the anchor set on the press frame.
            Vector3 CamNow = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x,Input.mousePosition.y)) - this.transform.position;
            if (PressedBtn == null || STATE == "Setup") {//scroll main menu when pressing anything else apart from the buttons
                if (STATE == "Main") {
                    // Swipes only move the camera once it has arrived on the main row.
                    if (this.transform.position.y == 0) {
                        GameObject originalPage = TargetPage;
                        // Camera x = anchor page x + 3 × drag. Example: press at pointer x 1, now
                        // at -1, from page x 0: drag is 2, so the camera goes to 6.
                        float distanceDrag = originPos - CamNow.x;
                        this.transform.position = new Vector3(originEye + distanceDrag * 3, this.transform.position.y, this.transform.position.z);
                        // The row spans -17.7 to 17.7; swipes past either end stop there.
                        if (this.transform.position.x < -17.7f) {
                            this.transform.position = new Vector3(-17.7f, this.transform.position.y, this.transform.position.z);
                        } else if (this.transform.position.x > 17.7f) {
                            this.transform.position = new Vector3(17.7f, this.transform.position.y, this.transform.position.z);
                        }
                        MainIcons.transform.position = new Vector3(this.transform.position.x, MainIcons.transform.position.y, MainIcons.transform.position.z);
                        // Passing x -7.5 selects ShopPage, passing 7.5 selects OptionPage, and
                        // anything between selects PlayPage, with the active icon following. Once
                        // the drag stops, the camera glides to the chosen page's x.
                        if (this.transform.position.x < -7.5f) {
                            TargetPage = GameObject.Find("ShopPage");
                            (ShopIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                            (PlayIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                            (OptionIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        } else if (this.transform.position.x > 7.5f) {
                            TargetPage = GameObject.Find("OptionPage");
                            (OptionIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                            (PlayIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                            (ShopIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        } else {
                            TargetPage = GameObject.Find("PlayPage");
                            (PlayIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                            (ShopIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                            (OptionIcon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        }
                        // A swipe sound plays only on the frame the chosen page changes: back
                        // toward PlayPage, or forward to either side page.
                        if (PlayerPrefs.GetInt("Sound") == 1 && originalPage != TargetPage) {
                            if (TargetPage.name == "PlayPage") AudioSource.PlayClipAtPoint(Resources.Load("SFX/SwipeBack",typeof(AudioClip)) as AudioClip, this.transform.position);
                            else AudioSource.PlayClipAtPoint(Resources.Load("SFX/SwipeFront",typeof(AudioClip)) as AudioClip, this.transform.position);
                        }
                    }
                } else if (STATE == "Powerups") {
                    // Only when the camera is at x -50, where the ShopBtn handler placed the shop
                    // GUI.
                    if (this.transform.position.x == -50) {
                        float distanceDrag = originPos - CamNow.y;
                        // List y = anchor y - 2 × drag, clamped to 0 through 18.5. Example: from
                        // list y 5, moving the pointer up 3 gives 11; moving it down 3 gives -1,
                        // clamped to 0.
                        PowerupList.transform.localPosition = new Vector3(PowerupList.transform.localPosition.x, OriPowerupList - distanceDrag *2, PowerupList.transform.localPosition.z);
                        if (PowerupList.transform.localPosition.y < 0) {
                            PowerupList.transform.localPosition = new Vector3(PowerupList.transform.localPosition.x, 0, PowerupList.transform.localPosition.z);
                        } else if (PowerupList.transform.localPosition.y > 18.5f) {
                            PowerupList.transform.localPosition = new Vector3(PowerupList.transform.localPosition.x, 18.5f, PowerupList.transform.localPosition.z);
                        }
                    }
                } else if (STATE == "Setup") {
                    // Items follow the pointer only once the camera has reached the Setup page's
                    // y.
                    if (this.transform.position.y == TargetPage.transform.position.y) {
                        if (PressedBtn != null) {
                            // The held item's local x and y take the pointer's offset from the
                            // camera.
                            PressedBtn.transform.localPosition = new Vector3(CamNow.x, PressedBtn.transform.localPosition.y, PressedBtn.transform.localPosition.z);
                            PressedBtn.transform.localPosition = new Vector3(PressedBtn.transform.localPosition.x, CamNow.y, PressedBtn.transform.localPosition.z);
                        }
                    }
                } else if (STATE == "Stage") {
                    // Stage swipes work like Main swipes over the wider -35.4 to 35.4 range, and
                    // the stage GUI follows the camera at z -1.
                    if (this.transform.position.y == -25) {
                        GameObject originalPage = TargetPage;
                        float distanceDrag = originPos - CamNow.x;
                        this.transform.position = new Vector3(originEye + distanceDrag * 3, this.transform.position.y, this.transform.position.z);
                        if (this.transform.position.x < -35.4f) {
                            this.transform.position = new Vector3(-35.4f, this.transform.position.y, this.transform.position.z);
                        } else if (this.transform.position.x > 35.4f) {
                            this.transform.position = new Vector3(35.4f, this.transform.position.y, this.transform.position.z);
                        }
                        StageGUI.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -1);
                        // World number from camera x: x 10 gives 10 / 17.7 = 0.56, which rounds to
                        // 1, plus 3 gives World4Page; x -30 gives -1.69, which rounds to -2,
                        // giving World1Page.
                        float ans = Mathf.Round(this.transform.position.x / 17.7f) + 3; 
                        TargetPage = GameObject.Find("World" + ans + "Page");
                        if (PlayerPrefs.GetInt("Sound") == 1 && originalPage != TargetPage) AudioSource.PlayClipAtPoint(Resources.Load("SFX/SwipeFront",typeof(AudioClip)) as AudioClip, this.transform.position);
                        (World1Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        (World2Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        (World3Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        (World4Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        (World5Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = InactiveIcon;
                        // All five icons are reset above and only the chosen world's icon is set
                        // active.
                        if (ans == 1) (World1Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                        else if (ans == 2) (World2Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                        else if (ans == 3)   (World3Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                        else if (ans == 4)   (World4Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                        else if (ans == 5)   (World5Icon.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ActiveIcon;
                    }
                }
            }
        } else if (PressedBtn != null) { //if let go while have pressed a button in setup menu
            // Release frame after a button press. Drops only matter in Setup; in every state
            // PressedBtn is cleared so the next press starts fresh.
            if (Input.GetMouseButtonUp(0)) {
                Vector3 CamNow = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x,Input.mousePosition.y)) - this.transform.position;
                if (STATE == "Setup") {
                    if (this.transform.position.y == TargetPage.transform.position.y) {
                        // Drop zones are the 2 by 2 squares centred at (-4, -4) for the left slot
                        // and (4, -4) for the right, in camera-relative units; a drop anywhere
                        // else unequips the item and returns it to storage.
                        if (CamNow.y > -5 && CamNow.y < -3) {
                            if (CamNow.x > -5 && CamNow.x < -3) {
                                // The old left item is sent back to storage before the key is
                                // overwritten, because ClearArm reads the key to find it.
                                if (PlayerPrefs.GetString("LeftArm") != string.Empty) ClearArm(false);
                                PlayerPrefs.SetString("LeftArm", PressedBtn.name);
                                PressedBtn.transform.localPosition = new Vector3(-4, PressedBtn.transform.localPosition.y, PressedBtn.transform.localPosition.z);
                                PressedBtn.transform.localPosition = new Vector3(PressedBtn.transform.localPosition.x, -4, PressedBtn.transform.localPosition.z);
                                // An item can sit in only one slot: moving the right item to the
                                // left clears the right key.
                                if (PlayerPrefs.GetString("LeftArm") == PlayerPrefs.GetString("RightArm")) PlayerPrefs.SetString("RightArm", string.Empty);
                                if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
                            } else if (CamNow.x > 3 && CamNow.x < 5) {
                                // Mirror of the left-slot case for the right slot.
                                if (PlayerPrefs.GetString("RightArm") != string.Empty) ClearArm(true);
                                PlayerPrefs.SetString("RightArm", PressedBtn.name);
                                PressedBtn.transform.localPosition = new Vector3(4, PressedBtn.transform.localPosition.y, PressedBtn.transform.localPosition.z);
                                PressedBtn.transform.localPosition = new Vector3(PressedBtn.transform.localPosition.x, -4, PressedBtn.transform.localPosition.z);
                                if (PlayerPrefs.GetString("LeftArm") == PlayerPrefs.GetString("RightArm")) PlayerPrefs.SetString("LeftArm", string.Empty);
                                if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes",typeof(AudioClip)) as AudioClip, this.transform.position);
                            } else PlaceBackIcon(PressedBtn);
                        } else PlaceBackIcon(PressedBtn);

                        // Drops the item back to z 0 after the -1 lift applied on press.
                        PressedBtn.transform.localPosition = new Vector3(PressedBtn.transform.localPosition.x, PressedBtn.transform.localPosition.y, 0);
                    }
                }
                PressedBtn = null;
            }
        }
        // Camera already on the page in x and y: nothing left to move this frame.
        if (this.transform.position.x == TargetPage.transform.position.x && this.transform.position.y == TargetPage.transform.position.y) return;
        // Speed grows with distance, giving a fast start and a slow finish. Example: 17.7 units
        // away gives (17.7 + 1) × 4 = 74.8 units per second; 1 unit away gives 8.
        float speed = Vector2.Distance(this.transform.position, TargetPage.transform.position) + 1;
        // The target z is fixed at -10 whatever the page's z; the +1 above keeps the step above
        // zero near the target, so the camera still lands exactly on it.
        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(TargetPage.transform.position.x, TargetPage.transform.position.y, -10), speed * 4 * Time.deltaTime);
        // GUI groups follow the camera during travel: the main icons along the top row, the shop
        // GUI at y 15 and the stage GUI at y -25.
        if (STATE == "Main" && this.transform.position.y == 0) {
            MainIcons.transform.position = new Vector3(this.transform.position.x, MainIcons.transform.position.y, MainIcons.transform.position.z);
        } else if (this.transform.position.y == 15) ShopGUI.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -0.5f);
        else if (STATE == "Stage") {
            if (this.transform.position.y == -25) StageGUI.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -1);
        }
    }
    /// <summary>
    /// Returns the item named in the LeftArm or RightArm key to its storage slot at y 0, with x -4,
    /// -2, 0, 2 or 4 for Shockwave, Squeaky, Sucker, Street and Showtiem. Callers check that the
    /// key is non-empty first, and the name must be one of these five.
    /// </summary>
    public void ClearArm(bool Right) {//clear old weapons
        GameObject curObj = null;
        string CurObj = null;
        if (Right) CurObj = PlayerPrefs.GetString("RightArm"); else CurObj = PlayerPrefs.GetString("LeftArm");
        if (CurObj == "Shockwave") {
            curObj = GameObject.Find(CurObj);
            curObj.transform.localPosition = new Vector3(-4, curObj.transform.localPosition.y, curObj.transform.localPosition.z);
        } else if (CurObj == "Squeaky") {
            curObj = GameObject.Find(CurObj);
            curObj.transform.localPosition = new Vector3(-2, curObj.transform.localPosition.y, curObj.transform.localPosition.z);
        } else if (CurObj == "Sucker") {
            curObj = GameObject.Find(CurObj);
            curObj.transform.localPosition = new Vector3(0, curObj.transform.localPosition.y, curObj.transform.localPosition.z);
        } else if (CurObj == "Street") {
            curObj = GameObject.Find(CurObj);
            curObj.transform.localPosition = new Vector3(2, curObj.transform.localPosition.y, curObj.transform.localPosition.z);
        } else if (CurObj == "Showtiem") {
            curObj = GameObject.Find(CurObj);
            curObj.transform.localPosition = new Vector3(4, curObj.transform.localPosition.y, curObj.transform.localPosition.z);
        }
        // The storage row is local y 0; only x differs between items.
        curObj.transform.localPosition = new Vector3(curObj.transform.localPosition.x,  0, curObj.transform.localPosition.z);
    }
    /// <summary>
    /// Handles a drop outside both slots: any slot key holding this item is emptied, the item
    /// returns to its storage x at y 0 as in ClearArm, and the GUINo sound plays.
    /// </summary>
    public void PlaceBackIcon(GameObject Btn) {//clear selection and put weapons back into storage
        // Both keys are checked, since the item may have been dragged out of either slot.
        if (Btn.name == PlayerPrefs.GetString("LeftArm")) PlayerPrefs.SetString("LeftArm", string.Empty);
        if (Btn.name == PlayerPrefs.GetString("RightArm")) PlayerPrefs.SetString("RightArm", string.Empty);
        if (Btn.name == "Shockwave") {
           Btn.transform.localPosition = new Vector3(-4, Btn.transform.localPosition.y, Btn.transform.localPosition.z);
        } else if (Btn.name == "Squeaky") {
            Btn.transform.localPosition = new Vector3(-2, Btn.transform.localPosition.y, Btn.transform.localPosition.z);
        } else if (Btn.name == "Sucker") {
            Btn.transform.localPosition = new Vector3(0, Btn.transform.localPosition.y, Btn.transform.localPosition.z);
        } else if (Btn.name == "Street") {
            Btn.transform.localPosition = new Vector3(2, Btn.transform.localPosition.y, Btn.transform.localPosition.z);
        } else if (Btn.name == "Showtiem") {
            Btn.transform.localPosition = new Vector3(4, Btn.transform.localPosition.y, Btn.transform.localPosition.z);
        }
        Btn.transform.localPosition = new Vector3(Btn.transform.localPosition.x,  0, Btn.transform.localPosition.z);


        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo",typeof(AudioClip)) as AudioClip, this.transform.position);
    }

    /// <summary>
    /// Leaves the menu for GameScene: on mobile the banner is destroyed first, then one frame
    /// passes before the load.
    /// </summary>
    public System.Collections.IEnumerator LoadRunning() {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) AdMobCode.SharedCode().DestroyBanner();
        // Waiting one frame lets the loading screen spawned just before this coroutine be drawn
        // before the load begins.
        yield return null;
        // Replaces this scene by name, so the name must match a scene included in the build.
        Application.LoadLevel("GameScene");
    }
}
