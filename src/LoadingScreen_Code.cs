/*
 * Shows one of five random loading sprites (Loading/0 to Loading/4), survives the scene change,
 * and destroys itself once the new level has loaded.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreen_Code : MonoBehaviour
{
    public virtual void  Start(){
        DontDestroyOnLoad(gameObject);
        int RandomPick = Random.Range(0, 5);
        gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("Loading/" + RandomPick, typeof(Sprite));
    }

    public virtual void OnLevelWasLoaded(int lvl)
    {
        Destroy(gameObject);
    }
}
