/*
 * Begin resets the credits to y -4 and activates them, and Update then scrolls them up one unit
 * per second. Each time they pass y 35 they restart at -6, and on the first such pass the saved
 * ACredits flag is set and an achievement sign is spawned.
 */
using UnityEngine;

[System.Serializable]
public class Credits_Code : MonoBehaviour
{
    public bool SCROLLING;
    public float ScrollCD;

    public virtual void  Begin(){
        SCROLLING = true;
        var newPosition = transform.localPosition;
        newPosition.y = -4;
        transform.localPosition = newPosition;
        gameObject.SetActive(true);
    }

    public virtual void  Update(){
        if (SCROLLING)
        {
            float CY = transform.localPosition.y + (1 * Time.deltaTime);
            var newPosition = transform.localPosition;
            newPosition.y = CY;
            transform.localPosition = newPosition;

            if (transform.localPosition.y > 35)
            {
                var newPosition1 = transform.localPosition;
                newPosition1.y = -6;
                transform.localPosition = newPosition1;

                //Check for Achievement.
                if (PlayerPrefs.GetInt("ACredits") == 0)
                {
                    // The flag is saved before the sign appears, so later passes skip this block,
                    // and UpdateText shows icon 3 from then on, the same icon index used for the
                    // sign.
                    PlayerPrefs.SetInt("ACredits", 1);
                    GameObject Achievement_Sign = (GameObject) Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)));
                    Achievement_Sign.GetComponent<AchievementSign_Code>().Tip.text = "CREDIT TO TEAM";
                    var MyIcons = Resources.LoadAll("AchievementIcons");
                    Achievement_Sign.GetComponent<AchievementSign_Code>().Icon.sprite = MyIcons[3] as Sprite;
                }
            }
        }
    }
}
