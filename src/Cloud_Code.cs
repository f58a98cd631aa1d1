/*
 * Moves a cloud rightward forever. Start picks one of five sprites at random, each with a fixed
 * speed, and a random height between 3.5 and 4.5. Update advances x by Speed units per second and
 * moves the cloud 60 units back once it passes 30.
 */
using UnityEngine;

[System.Serializable]
public class Cloud_Code : MonoBehaviour
{
    public float Speed;
    public Sprite A;
    public Sprite B;
    public Sprite C;
    public Sprite D;
    public Sprite E;

    public virtual void  Start(){
        // The int overload of Random.Range excludes the maximum, so RandomPick is 0 to 4 and
        // exactly one branch runs, replacing any Inspector value of Speed.
        int RandomPick = Random.Range(0, 5);

        if (RandomPick == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = A;
            Speed = 1;
        }
        else if (RandomPick == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = B;
            Speed = 1.1f;
        }
        else if (RandomPick == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = C;
            Speed = 0.9f;
        }
        else if (RandomPick == 3)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = D;
            Speed = 2.1f;
        }
        else if (RandomPick == 4)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = E;
            Speed = 2.2f;
        }

        float CY = Random.Range(3.5f, 4.5f);
        var newPosition = transform.position;
        newPosition.y = CY;
        transform.position = newPosition;
    }

    public virtual void  Update(){
        float CX = transform.position.x + (Speed * Time.deltaTime);
        var newPosition = transform.position;
        newPosition.x = CX;
        transform.position = newPosition;

        if (transform.position.x > 30)
        {
            // Subtracting 60 instead of setting a fixed x keeps the overshoot: x 30.02 becomes
            // -29.98.
            float cloudReset = transform.position.x - 60;
            var newnewPosition = transform.position;
            newnewPosition.x = cloudReset;
            transform.position = newnewPosition;
        }
    }
}
