/*
 * Drives a horizontally dragged, looping achievements list. UpdateText shows the icon of each
 * achievement whose saved PlayerPrefs counter has reached its goal. Update turns mouse drags into
 * list movement and snaps the released list to 5-unit slots. It also wraps the list by 100 units
 * so it loops, and writes the title, progress and wrapped description of the slot nearest the
 * centre into AchieveTip. The press-time values in originPos and OriAchieveList are shifted
 * together on every wrap, so a drag continues smoothly across the wrap.
 */
using UnityEngine;

[System.Serializable]
public class Achievements_Code : MonoBehaviour
{
    public GameObject AchieveList;
    /// <summary>
    /// Local x of AchieveList when the button went down; the drag positions the list relative to
    /// this value.
    /// </summary>
    public float OriAchieveList = 0;
    /// <summary>
    /// Pointer x at press, in world units relative to this transform; it is kept in step with
    /// OriAchieveList on every wrap.
    /// </summary>
    public float originPos = 0;
    public GameObject List1;
    public GameObject List2;
    /// <summary>
    /// Descriptions for the twenty achievements, shown through WordWrap in AchieveTip; Ach1 belongs
    /// to slot 0 and Ach20 to slot 1.
    /// </summary>
    public string Ach1;
    public string Ach2;
    public string Ach3;
    public string Ach4;
    public string Ach5;
    public string Ach6;
    public string Ach7;
    public string Ach8;
    public string Ach9;
    public string Ach10;
    public string Ach11;
    public string Ach12;
    public string Ach13;
    public string Ach14;
    public string Ach15;
    public string Ach16;
    public string Ach17;
    public string Ach18;
    public string Ach19;
    public string Ach20;
    public TextMesh AchieveTip;
    public Menu_Code Code;

    

    /// <summary>
    /// Only ever sets sprites on unlocked icons; an icon whose counter is below its goal keeps
    /// whatever sprite it already has.
    /// </summary>
    public virtual void  UpdateText(){
        // GameObject.Find skips inactive objects, so this activation has to come before the
        // lookups below for any icon placed under the list.
        AchieveList.SetActive(true);
        var newSprite = default(GameObject);
        // Each unlocked icon N receives element N of this array, cast to Sprite; element 0 is not
        // used in this method.
        var MyIcons = Resources.LoadAll("AchievementIcons");
        //Heroes Never Die
        if (PlayerPrefs.GetInt("ARespawn") == 1)
        {
            newSprite = GameObject.Find("AchieveIcon1");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[1] as Sprite;
        }
        //Living on the Edge
        if (PlayerPrefs.GetInt("AGraze") >= 50)
        {
            newSprite = GameObject.Find("AchieveIcon2");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[2] as Sprite;
        }
        //Credit to Team
        if (PlayerPrefs.GetInt("ACredits") == 1)
        {
            newSprite = GameObject.Find("AchieveIcon3");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[3] as Sprite;
        }
        //King of the Hill
        if (PlayerPrefs.GetInt("ASkill") == 1)
        {
            newSprite = GameObject.Find("AchieveIcon4");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[4] as Sprite;
        }
        //I Shot the Sheriff
        if (PlayerPrefs.GetInt("APolice") >= 20)
        {
            newSprite = GameObject.Find("AchieveIcon5");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[5] as Sprite;
        }
        //Well Oiled and Apex Predator
        if (PlayerPrefs.GetInt("APowerups") >= 1)
        {
            // One counter drives two icons: a count of 1 or more unlocks icon 7, while only a
            // count of exactly 5 also unlocks icon 6, so a count of 6 shows icon 7 alone.
            newSprite = GameObject.Find("AchieveIcon7");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[7] as Sprite;
            if (PlayerPrefs.GetInt("APowerups") == 5)
            {
                newSprite = GameObject.Find("AchieveIcon6");
                newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[6] as Sprite;
            }
        }
        //Need for Speed
        if (PlayerPrefs.GetFloat("ABoost") >= 1000)
        {
            newSprite = GameObject.Find("AchieveIcon8");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[8] as Sprite;
        }
        //Cat Whisperer
        if (PlayerPrefs.GetInt("ACat") >= 50)
        {
            newSprite = GameObject.Find("AchieveIcon9");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[9] as Sprite;
        }
        //Balling out of Control
        if (PlayerPrefs.GetInt("AScore") >= 1000000)
        {
            newSprite = GameObject.Find("AchieveIcon10");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[10] as Sprite;
        }
        //Greed is too Good
        if (PlayerPrefs.GetInt("ACoin") >= 1000000)
        {
            newSprite = GameObject.Find("AchieveIcon11");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[11] as Sprite;            
        }
        //Drink and Drive
        if (PlayerPrefs.GetInt("AVodka") >= 20)
        {
            newSprite = GameObject.Find("AchieveIcon12");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[12] as Sprite;            
        }
        //Explosive Excitment
        if (PlayerPrefs.GetInt("AOilTank") >= 20)
        {
            newSprite = GameObject.Find("AchieveIcon13");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[13] as Sprite;            
        }
        //Doggone It!
        if (PlayerPrefs.GetInt("AHotDog") >= 1000)
        {
            newSprite = GameObject.Find("AchieveIcon14");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[14] as Sprite;            
        }
        //Scream for Ice Cream
        if (PlayerPrefs.GetInt("AIceCream") >= 1000)
        {
            newSprite = GameObject.Find("AchieveIcon15");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[15] as Sprite;            
        }
        //Untouchable
        if (PlayerPrefs.GetInt("AAvoid") == 1)
        {
            newSprite = GameObject.Find("AchieveIcon16");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[16] as Sprite;            
        }
        //Walking the Earth
        if (PlayerPrefs.GetFloat("ADistT") >= 40075000)
        {
            newSprite = GameObject.Find("AchieveIcon17");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[17] as Sprite;            
        }
        //Punch Out
        if (PlayerPrefs.GetInt("APunch") == 1)
        {
            newSprite = GameObject.Find("AchieveIcon18");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[18] as Sprite;
        }
        //Marathon Runner
        if (PlayerPrefs.GetFloat("ADist") >= 5000)
        {
            newSprite = GameObject.Find("AchieveIcon19");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[19] as Sprite;
        }
        //Happily ever After
        if (PlayerPrefs.GetInt("AStage") == 1)
        {
            newSprite = GameObject.Find("AchieveIcon20");
            newSprite.GetComponent<SpriteRenderer>().sprite = MyIcons[20] as Sprite;
        }
    }

    /// <summary>
    /// Each frame handles one of three exclusive input states (press, hold, released), then wraps
    /// the list by 100 units when it leaves -75 to 25, and finally refreshes the tip from the
    /// wrapped position.
    /// </summary>
    public virtual void  Update(){
        if (Input.GetMouseButtonDown(0))
        {
            // Only the x of this pointer offset is used, so the drag is horizontal.
            var mouse_direction = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)) - transform.position;
            if (Code.STATE == "Achieve")
            {
                originPos = mouse_direction.x;
                OriAchieveList = AchieveList.transform.localPosition.x;
            }
        }else if (Input.GetMouseButton(0))
        {
            // No dragging happens while Code.PressedBtn holds any object or the screen state is
            // not "Achieve".
            if (Code.PressedBtn == null && Code.STATE == "Achieve")
            {
                var mouse_direction = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)) - transform.position;

                float OffsetX = originPos - mouse_direction.x;
                // The list moves twice as far as the pointer and in the same direction: with
                // originPos 1, OriAchieveList -10 and the pointer at 3, OffsetX is -2 and the list
                // goes to -6.
                float Apply = OriAchieveList - (OffsetX * 2);

                var newPosition = AchieveList.transform.localPosition;
                newPosition.x = Apply;
                AchieveList.transform.localPosition = newPosition;
            }
        }else if (AchieveList.transform.localPosition.x % 5 != 0)
        {
            // Released and off the 5-unit grid, so the list heads for the nearest slot: x -12
            // gives round(-2.4) = -2 and a target of -10.
            float snapSlot = Mathf.Round(AchieveList.transform.localPosition.x / 5);
            // Speed is (distance + 1) * 4 units per second, so the snap slows as it closes in but
            // never drops below 4; for x -12 that is (2 + 1) * 4 = 12.
            float snapSpeed = Vector2.Distance(AchieveList.transform.localPosition, new Vector2(snapSlot * 5, 0)) + 1;
            // The target also has y and z of 0, and MoveTowards lands exactly on it, after which
            // the % 5 test stops this branch.
            AchieveList.transform.localPosition = Vector3.MoveTowards(AchieveList.transform.localPosition, new Vector3(snapSlot * 5, 0, 0), snapSpeed * 4 * Time.deltaTime);
        }

        // Twenty 5-unit slots span 100 units, so the list loops by jumping 100: x -76 becomes 24,
        // and List2 is placed at -50 or 50 to match the new position.
        if (AchieveList.transform.localPosition.x <= -75)
        {
            var newPosition = List2.transform.localPosition;
            newPosition.x = -50;
            List2.transform.localPosition = newPosition;
            float newnewPosition = AchieveList.transform.localPosition.x + 100;
            var testnewPosition = AchieveList.transform.localPosition;
            testnewPosition.x = newnewPosition;
            AchieveList.transform.localPosition = testnewPosition;
            // Shifting both press values by -100 moves the drag result by -100 + 200 = +100, the
            // same jump as the list, so a drag in progress carries on without a jump.
            originPos -= 100;
            OriAchieveList -= 100;
        }else if (AchieveList.transform.localPosition.x > 25)
        {
            var newPosition = List2.transform.localPosition;
            newPosition.x = 50;
            List2.transform.localPosition = newPosition;
            float newnewPosition = AchieveList.transform.localPosition.x - 100;
            var testnewPosition = AchieveList.transform.localPosition;
            testnewPosition.x = newnewPosition;
            AchieveList.transform.localPosition = testnewPosition;
            originPos += 100;
            OriAchieveList += 100;
        }
        else if (AchieveList.transform.localPosition.x >= -25)
        {
            // Between wraps List2 sits at -50 while the list is in [-25, 25] and at 50 while it is
            // in (-75, -25), the same placements the wrap branches set.
            var newPosition = List2.transform.localPosition;
            newPosition.x = -50;
            List2.transform.localPosition = newPosition;
        }
        else if (AchieveList.transform.localPosition.x < -25)
        {
            var newPosition = List2.transform.localPosition;
            newPosition.x = 50;
            List2.transform.localPosition = newPosition;
        }
        // Slots 0 to -14 show achievements 1 to 15, and slots 5 down to 1 show 16 to 20. Slot -15,
        // reached just above x -75, matches no branch and leaves the tip unchanged. Bracketed
        // progress counts are read fresh from PlayerPrefs every frame.
        float slot = Mathf.Round(AchieveList.transform.localPosition.x / 5);
        if (slot == 0)
            AchieveTip.text = "HEROES NEVER DIE!\n\n" + WordWrap(Ach1);
        else if (slot == -1)
            AchieveTip.text = "LIVING ON THE EDGE\n(" + PlayerPrefs.GetInt("AGraze") + "/50)\n" + WordWrap(Ach2);
        else if (slot == -2)
            AchieveTip.text = "CREDIT TO TEAM\n\n" + WordWrap(Ach3);
        else if (slot == -3)
            AchieveTip.text = "KING OF THE HILL\n\n" + WordWrap(Ach4);
        else if (slot == -4)
            AchieveTip.text = "I SHOT THE SHERIFF\n(" + PlayerPrefs.GetInt("APolice") + "/20)\n" + WordWrap(Ach5);
        else if (slot == -5)
            AchieveTip.text = "APEX PREDATOR\n(" + PlayerPrefs.GetInt("APowerups") + "/5)\n" + WordWrap(Ach6);
        else if (slot == -6)
            AchieveTip.text = "WELL OILED\n\n" + WordWrap(Ach7);
        else if (slot == -7)
            AchieveTip.text = "NEED FOR SPEED\n\n" + WordWrap(Ach8);
        else if (slot == -8)
            AchieveTip.text = "CAT WHISPERER\n(" + PlayerPrefs.GetInt("ACat") + "/50)\n" + WordWrap(Ach9);
        else if (slot == -9)
            AchieveTip.text = "BALLING OUT OF CONTROL\n\n" + WordWrap(Ach10);
        else if (slot == -10)
            AchieveTip.text = "GREED IS TOO GOOD\n(" + PlayerPrefs.GetInt("ACoin") + "/1000000)\n" + WordWrap(Ach11);
        else if (slot == -11)
            AchieveTip.text = "DRINK AND DRIVE\n(" + PlayerPrefs.GetInt("AVodka") + "/20)\n" + WordWrap(Ach12);
        else if (slot == -12)
            AchieveTip.text = "EXPLOSIVE EXCITEMENT\n(" + PlayerPrefs.GetInt("AOilTank") + "/20)\n" + WordWrap(Ach13);
        else if (slot == -13)
            AchieveTip.text = "DOGGONE IT!\n(" + PlayerPrefs.GetInt("AHotDog") + "/1000)\n" + WordWrap(Ach14);
        else if (slot == -14)
            AchieveTip.text = "SCREAM FOR ICE CREAM\n(" + PlayerPrefs.GetInt("AIceCream") + "/1000)\n" + WordWrap(Ach15);
        else if (slot == 5)
            AchieveTip.text = "UNTOUCHABLE\n\n" + WordWrap(Ach16);
        else if (slot == 4)
            AchieveTip.text = "WALKING THE EARTH\n(" + Mathf.Round(PlayerPrefs.GetFloat("ADistT")) + "/40075000)\n" + WordWrap(Ach17);
        else if (slot == 3)
            AchieveTip.text = "PUNCH OUT!\n\n" + WordWrap(Ach18);
        else if (slot == 2)
            AchieveTip.text = "MARATHON RUNNER\n\n" + WordWrap(Ach19);
        else if (slot == 1)
            AchieveTip.text = "HAPPILY EVER AFTER\n\n" + WordWrap(Ach20);
    }

    /// <summary>
    /// Hides the list whenever this component is disabled; UpdateText activates it again.
    /// </summary>
    public virtual void OnDisable()
    {
        AchieveList.SetActive(false);
    }

    /// <summary>
    /// Greedily packs space-separated words into lines of at most 30 characters, counting
    /// separating spaces; a single longer word still gets a line of its own. A null input throws at
    /// Split.
    /// </summary>
    public virtual string WordWrap(string input){
        string[] words = input.Split(" "[0]);
        string result = string.Empty;
        string line = string.Empty;
        foreach (string item in words)
        {
            // Because line starts empty, the first line carries a leading space, so it holds one
            // visible character fewer than later lines.
            string test = line + " " + item;
            if (test.Length > 30)
            {
                result += line + "\n";
                line = item;
            }else
            {
                line = test;
            }
        }
        result += line;

        // Drops the first character, which is that leading space, or the newline added when the
        // first word alone exceeds the limit; empty input becomes a single space here and returns
        // an empty string.
        return result.Substring(1, result.Length - 1);
    }
}
