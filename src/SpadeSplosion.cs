using UnityEngine;

/// <summary>
/// Spawns num copies of Card scattered at random velocities on the first contact, then removes
/// itself.
/// </summary>
public class SpadeSplosion : MonoBehaviour
{
    [SerializeField]
    private GameObject Card;    //the card that respawns
    [SerializeField]
    private int num = 5;    //number of cards to respawn
    private int speed = 10; //speed of the new cards

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision col)
    {
        for (int i = 0; i < num; i++)
        {
            // The spawned copies are spawned at this object's position, so they may hit it on the
            // frame before it is destroyed.
            GameObject newCard = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            // Vertical range is -5 to 30, so most copies are thrown upward.
            newCard.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-30f, 30f), Random.Range(-5f, 30f), Random.Range(-30f, 30f));
        }
        Destroy(gameObject);
    }
}
