/*
 * Drives one police car enemy as a string state machine kept in the shared Unit_Code. States are
 * Drive, Stop, Chasing, Putting, Punched and Suckered. Start finds the player and game controller
 * by scene name and picks a random speed. Update moves the car each frame by state. OnTriggerEnter
 * resolves contact with the player or other units. Enrage starts a chase that ends with a
 * roadblock marker being placed. Death and Explode spawn effects and remove the car.
 */
using System;
[System.Serializable]
public class PoliceCar_Code : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Filled lazily in Update, by scene name, once the game's TimeLeft drops below 1.
    /// </summary>
    public UnityEngine.GameObject Junction;                                  // Junction Object
    public Alrilio_Code Alrilio = null;                                          // Alrilio_Code Class
    public Game_Code Game = null;                                            // Game_Code Class
    /// <summary>
    /// Set only while the car is still short of the junction stop line, so the later snap to that
    /// line happens on crossing it.
    /// </summary>
    public bool WARNED = false;                                              // If police warns it has approached the junction
    public UnityEngine.AudioClip SirenSFX;                                   // Police siren sound effects
    /// <summary>
    /// Passed to Alrilio.Hit together with SpeedDeduction and SpeedReduction on a full hit.
    /// </summary>
    public float Dmg;                                                        // Damage to be inflicted
    public float SpeedDeduction;                                             // SpeedDeduction
    public float SpeedReduction;                                             // SpeedReduction
    public UnityEngine.SpriteRenderer PoliceLight;                           // Light sprite
    public UnityEngine.Sprite PoliceBlue;                                    // Police Blue light
    public UnityEngine.Sprite PoliceRed;                                     // Police Red light
    /// <summary>
    /// Countdown in seconds between red and blue light swaps while chasing.
    /// </summary>
    public float LightCD;                                                    // Light overall CD
    public UnityEngine.GameObject BoomEFF;                                   // Boom animation effect prefab
    public UnityEngine.GameObject ExplosionEFF;                              // Explosion animation effect prefab
    public UnityEngine.GameObject RoadBlockEFF;                              // The positioning sprite that shows where the caution sign is to be put
    /// <summary>
    /// Compared against transform.position.z, not y. The chase advances until the car's z reaches
    /// this value.
    /// </summary>
    public float TargetY;                                                    // Y position where police is supposed to stop and deploy the caution sign
    public bool OffsetX;                                                     // The offset mode - if false, it will target Alrilio's current lane. If true, it will offset from Alrilio's lane
    /// <summary>
    /// X position where the roadblock marker is dropped, chosen when the chase target is reached.
    /// </summary>
    public float TargetPut;
    public UnityEngine.Animator Ani;
    /// <summary>
    /// Guards Enrage so only the first call in the car's life starts a chase.
    /// </summary>
    public bool ENRAGED = false;
    /// <summary>
    /// Shared unit state (STATE, Speed, TargetX, LaneNum, AVOID, DEAD) that this component reads
    /// and writes every frame.
    /// </summary>
    public Unit_Code Code; // Unit Handler code

    // Use this for initialization
    public void Start()
    {
        // -- Initializing Objects
        UnityEngine.GameObject AlrilioObject = UnityEngine.GameObject.Find("Alrilio");
        // Requires an object named Alrilio in the scene, otherwise AlrilioObject is null and
        // GetComponent throws.
        Alrilio = (Alrilio_Code)(AlrilioObject.GetComponent(typeof(Alrilio_Code)));

        // -- Main Stuffs
        UnityEngine.GameObject Eye = UnityEngine.GameObject.Find("TheEye");
        Game = (Game_Code)(Eye.GetComponent(typeof(Game_Code)));

        // Speed is negative and Drive subtracts it from z, so the car moves toward +z. For
        // example, Speed -2 at deltaTime 0.02 raises z by 0.04 per frame.
        Code.Speed = UnityEngine.Random.Range(-4f, -1f);
    }

    #region " -- TRIGGERS "

    // Actions upon triggering Alrilio
    public void OnTriggerEnter(UnityEngine.Collider coll)
    {
        // Check if Alrilio is score indifferent
        if (Alrilio.STATE == "Stand")
            if (coll.gameObject.tag == "Player")
                if (Alrilio.SuckerCD > 0) // if the sucker ability is active
                {
                    // Ability stuff
                    if (UnityEngine.PlayerPrefs.GetInt("Sucker") == 4)
                    {
                        // Reached only when Alrilio is in Stand, the collider is tagged Player and
                        // SuckerCD is positive. Level 4 of the stored Sucker value keeps the
                        // collider and retags the car, while lower levels drop the collider so no
                        // further triggers fire.
                        Code.STATE = "Suckered";
                        gameObject.tag = "Punched";
                    }
                    else
                    {
                        Code.STATE = "Punched";
                        gameObject.tag = "Untagged";
                        Destroy(collider);
                    }

                    // Achievement
                    if (UnityEngine.PlayerPrefs.GetInt("APolice") < 20)
                    {
                        // The counter only advances while below 20, so the achievement sign
                        // appears exactly once, on the step from 19 to 20.
                        UnityEngine.PlayerPrefs.SetInt("APolice", UnityEngine.PlayerPrefs.GetInt("APolice") + 1);
                        if (UnityEngine.PlayerPrefs.GetInt("APolice") >= 20)
                        {
                            UnityEngine.GameObject SignButton = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("System/AchievementSign", typeof(UnityEngine.GameObject)));
                            ((AchievementSign_Code)(SignButton.GetComponent(typeof(AchievementSign_Code)))).Tip.text = "I SHOT THE SHERIFF";
                            // Loads every asset under Resources/AchievementIcons and takes the one
                            // at index 5 in load order.
                            UnityEngine.Object[] Images = UnityEngine.Resources.LoadAll("AchievementIcons");
                            ((AchievementSign_Code)(SignButton.GetComponent(typeof(AchievementSign_Code)))).Icon.sprite = Images[5] as UnityEngine.Sprite;
                        }
                    }

                    Ani.Play("PoliceCarSpin");
                    Explode();
                    // Alrilio is told which unit type was hit after the spin animation and
                    // explosion start.
                    Alrilio.Suckered("PoliceCar");
                }
                else if (Alrilio.VodkaCD > 0)
                {
                    // Ability stuffs
                    Code.STATE = "Punched";
                    Ani.Play("PoliceCarSpin");
                    gameObject.tag = "Untagged";
                    Destroy(collider);

                    Explode();
                    Alrilio.Vodkad("PoliceCar");
                }
                else
                {
                    // Collision stuff
                    if (Code.STATE == "Chasing")
                        Code.AVOID = true;
                    else
                    {
                        // Horizontal gap decides hit versus graze. For example, the car at x 1 and
                        // the player at x 0.4 give 0.6, so with GrazeDist 0.8 the player is hit
                        // and the car dies, while a gap of 0.8 or more only grazes.
                        float HorzDist = UnityEngine.Mathf.Abs(coll.gameObject.transform.position.x - transform.position.x);

                        if (HorzDist < Alrilio.GrazeDist)
                        {
                            Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
                            Death();
                        }
                        else
                            Alrilio.Grazed(1000);
                    }
                }
            else if (transform.position.z > coll.transform.position.z)
            {
                // Reached when Alrilio is in Stand and the other collider is not the player. Only
                // the car further along z reacts, and GetComponent yields null for colliders
                // without Unit_Code, which are ignored.
                Unit_Code CheckUnit = (Unit_Code)coll.GetComponent(typeof(Unit_Code));

                if (CheckUnit != null)
                    Code.AVOID = true;
            }
    }

    #endregion
    #region " -- FUNCTIONS "

    // -- Avoidance function
    public void Avoid()
    {
        // Moves the lane target one step. At an edge lane it steps inward, for example LaneNum 2
        // and TargetX 2 give 1. Otherwise Random.Range(0, 2) picks 0 or 1 for right or left.
        if (Code.TargetX == Code.LaneNum)
            Code.TargetX = Code.TargetX - 1;
        else if (Code.TargetX == -Code.LaneNum)
            Code.TargetX = Code.TargetX + 1;
        else if (UnityEngine.Random.Range(0, 2) == 0)
            Code.TargetX = Code.TargetX + 1;
        else
            Code.TargetX = Code.TargetX - 1;

        // Cleared so each AVOID request shifts the lane only once.
        Code.AVOID = false;
    }

    #endregion
    #region " -- UPDATE "

    // Update is called once per frame
    public void Update()
    {
        // Death Stuff
        if (Code.DEAD)
            Death();

        // Avoid stuff
        if (Code.AVOID)
            Avoid();

        // Process stages
        if (Code.STATE == "Drive")
        {
            // Speed stuff
            if (transform.position.z > -20)
            {
                // Forward movement only happens while z is above -20.
                transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z - Code.Speed * UnityEngine.Time.deltaTime);
                // MoveTowards lands exactly on the target once within one step, so this exact
                // float comparison eventually stops the sideways slide at 5 units per second.
                if (transform.position.x != Code.TargetX)
                    transform.position = UnityEngine.Vector3.MoveTowards(transform.position, new UnityEngine.Vector3(Code.TargetX, transform.position.y, transform.position.z), 5 * UnityEngine.Time.deltaTime);

                if (Game.TimeLeft < 1)
                    if (Junction == null)
                        Junction = UnityEngine.GameObject.Find("Junction");
                    else if (WARNED)
                    {
                        // Stop line is two units before the junction. For example, a junction at z
                        // 30 gives a line at 28; a car warned at 27.9 that reaches 28.05 is
                        // clamped to 28 and stops.
                        if (Junction.transform.position.z - 2 < transform.position.z)
                        {
                            Code.STATE = "Stop";
                            transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, Junction.transform.position.z - 2);
                        }
                    }
                    else if (Junction.transform.position.z - 2 > transform.position.z)
                        WARNED = true;
            }
        }
        else if (Code.STATE == "Stop")
        {
            // A stopped car keeps no forward motion but still finishes any sideways lane change.
            if (transform.position.x != Code.TargetX)
                transform.position = UnityEngine.Vector3.MoveTowards(transform.position, new UnityEngine.Vector3(Code.TargetX, transform.position.y, transform.position.z), 5 * UnityEngine.Time.deltaTime);
        }
        else if (Code.STATE == "Chasing")
        {
            if (Alrilio.STATE == "Win")
            {
                // ENRAGED stays true, so this car cannot be enraged again after the player wins.
                PoliceLight.enabled = false;
                Code.STATE = "Drive";
            }
            else
            {
                // Police lights
                if (LightCD <= 0)
                {
                    if (PoliceLight.sprite == PoliceRed)
                        PoliceLight.sprite = PoliceBlue;
                    else PoliceLight.sprite = PoliceRed;

                    // Swapping every 0.1 s gives about ten colour changes per second.
                    LightCD = 0.1f;
                }
                else
                    LightCD -= UnityEngine.Time.deltaTime;

                if (transform.position.z < TargetY)
                {
                    // Closes in at 10 plus the player's speed per second, so it gains on the
                    // player, while sliding toward TargetX at 10 per second.
                    transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z + (10 + Alrilio.Speed) * UnityEngine.Time.deltaTime);
                    transform.position = UnityEngine.Vector3.MoveTowards(transform.position, new UnityEngine.Vector3(Code.TargetX, transform.position.y, transform.position.z), 10 * UnityEngine.Time.deltaTime);
                }
                else // Target location is reached
                {
                    // Freezes the lane target at the current x, so Drive later stays in this lane
                    // instead of returning to an older target.
                    Code.TargetX = transform.position.x;
                    // OffsetX chooses a random put position instead of the player's lane. The
                    // random range used depends on whether Alrilio's TargetX exceeds LaneNum, and
                    // only then on this car's TargetX.
                    if (OffsetX)
                    {
                        // Next lines to prevent the target spot from glitching out of the road
                        if (Alrilio.TargetX > Code.LaneNum)
                            if (Code.TargetX < -Code.LaneNum)
                                if (UnityEngine.Random.Range(0, 2) == 0)
                                    TargetPut = Alrilio.TargetX + 1;
                                else
                                    TargetPut = Alrilio.TargetX - 1;
                            else
                                TargetPut = UnityEngine.Random.Range(-Code.LaneNum, Code.LaneNum - 1);
                        else
                            TargetPut = UnityEngine.Random.Range(-Code.LaneNum + 1, Code.LaneNum);
                    }
                    else
                        TargetPut = Alrilio.TargetX;

                    Code.STATE = "Putting";
                }
            }
        }
        else if (Code.STATE == "Putting")
        {
            if (transform.position.x != TargetPut)
            {
                // Matches the player's speed along z while moving sideways, so the marker is
                // dropped level with where the chase ended relative to the player.
                transform.position = UnityEngine.Vector3.MoveTowards(transform.position, new UnityEngine.Vector3(TargetPut, transform.position.y, transform.position.z), 10 * UnityEngine.Time.deltaTime);
                transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z + Alrilio.Speed * UnityEngine.Time.deltaTime);
            }
            else
            {
                UnityEngine.GameObject Eff = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(RoadBlockEFF, transform.position, transform.rotation);
                // Nudged 0.1 forward along z from the car's position.
                Eff.transform.position = new UnityEngine.Vector3(Eff.transform.position.x, Eff.transform.position.y, Eff.transform.position.z + 0.1f);
                PoliceLight.enabled = false;
                // Returning to Drive with WARNED cleared by Enrage lets the junction stop logic
                // run again.
                Code.STATE = "Drive";
            }
        }
        // Special ability-related effects
        else if (Code.STATE == "Punched")
        {
            // The punched car flies forward at 20 per second, grows 2 per second in x and y and
            // rises 4 per second until z reaches 20. For example, from z 0 that takes about one
            // second and adds about 2 to the scale.
            if (transform.position.z < 20)
            {
                transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z + 20 * UnityEngine.Time.deltaTime);
                transform.localScale = new UnityEngine.Vector3(transform.localScale.x + 2 * UnityEngine.Time.deltaTime, transform.localScale.y + 2 * UnityEngine.Time.deltaTime, transform.localScale.z);
                transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y + 4 * UnityEngine.Time.deltaTime, transform.position.z);
            }
            else
                Destroy(gameObject);
        }
        else if (Code.STATE == "Suckered")
        {
            // Unlike Punched, this only slides forward with no scaling or lift before removal.
            if (transform.position.z < 20)
                transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z + 20 * UnityEngine.Time.deltaTime);
            else
                Destroy(gameObject);
        }
    }

    #endregion
    #region " -- EVENTS "

    // Becoming chasey-tragey if Alrilio scored
    public void Enrage(float PosY)
    {
        // Later calls are ignored once a chase has started, even after it ends.
        if (!ENRAGED)
        {
            ENRAGED = true;
            WARNED = false;
            PoliceLight.enabled = true;
            // PosY is the z position the chase runs to.
            TargetY = PosY;
            Code.STATE = "Chasing";
        }
    }

    // For explosion effect
    public void Explode()
    {
        UnityEngine.GameObject Eff = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ExplosionEFF, transform.position, transform.rotation);
        // Raised one unit above the car, plays the Police animation state, and is removed after
        // half a second.
        Eff.transform.position = new UnityEngine.Vector3(Eff.transform.position.x, Eff.transform.position.y + 1, Eff.transform.position.z);
        ((UnityEngine.Animator)(Eff.GetComponent(typeof(UnityEngine.Animator)))).Play("Police");
        Destroy(Eff, 0.5f);
    }

    // For Death
    public void Death()
    {
        // BoomEFF is not given a lifetime here. Destroy is deferred to the end of the frame, so
        // the rest of the current Update or trigger still runs.
        UnityEngine.Object.Instantiate(BoomEFF, transform.position, transform.rotation);
        Explode();
        Destroy(gameObject);
    }

    #endregion
}
