/*
 * Aims a launcher with the mouse and fires card prefabs on left click. Number keys 1-4 pick an
 * index into cards, which must hold at least four prefabs; index 0 fires without ammo, while 1, 2
 * and 3 each draw on their own counter and refresh the matching Text. Pitch and yaw accumulate
 * from the mouse axes and set the object's rotation, so shots travel along its forward direction.
 */
using UnityEngine;
using UnityEngine.UI; //UI

public class weapon : MonoBehaviour
{

    [SerializeField]
    private Vector3 shootDir;

    [SerializeField]
    private Vector3 mousePos;

    private float angle;

    [SerializeField]
    private GameObject[] cards;     //list of prefabs

    public GameObject Card;     

    private int selection;          //card selection for diff weapons

    [SerializeField]
    private float speed = 10f;      //projectile force

    [SerializeField]
    private int ammo1 = 10;         //ammo for each weapon

    [SerializeField]
    private int ammo2 = 5;

    [SerializeField]
    private int ammo3 = 10;

    [SerializeField]
    private Text AMMO1;

    [SerializeField]
    private Text AMMO2;

    [SerializeField]
    private Text AMMO3;

    //Mouse inputs 
    public float speedH = 2.0f;     //x controler
    public float speedV = 2.0f;     //y controler

    private float yaw;
    private float pitch = 2.0f;

    // Start is called before the first frame update
    void Start()
    {
        AMMO1.text = string.Empty + ammo1;
        AMMO2.text = string.Empty + ammo2;
        AMMO3.text = string.Empty + ammo3;

        // The cursor is locked at start; holding m unlocks it and nothing here locks it again.
        Screen.lockCursor = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("m"))
        {
            Screen.lockCursor = false;
        }

        //card selection
        if (Input.GetKey("1"))
        {
            // If several keys are held in one frame the last check wins, so 4 overrides 3, 2 and
            // 1.
            selection = 0;
        }
        if (Input.GetKey("2"))
        {
            selection = 1;
        }
        if (Input.GetKey("3"))
        {
            selection = 2;
        }
        if (Input.GetKey("4"))
        {
            selection = 3;
        }

        //mouse input for movement
        yaw += speedH * Input.GetAxis("Mouse X");
        // Pitch starts at 2 and is clamped to -30..45 degrees while yaw grows without bound;
        // moving the mouse up by one axis unit lowers pitch by speedV, 2 degrees, tilting the aim
        // up.
        pitch -= speedV * Input.GetAxis("Mouse Y");
        pitch = Mathf.Clamp(pitch, -30f, 45f);

        transform.eulerAngles = new Vector3(pitch, yaw, 0);

        //spawn card with the click of mouse
        if (Input.GetMouseButtonDown(0))
        {
            SpawnCard();
        }
    }

    //shoot a card
    void SpawnCard()
    {
        if (selection == 0)                         //1 card
        {
            Card = cards[0];
            // The random yaw from -90 to 90 only turns the spawned card's model; its velocity
            // still follows transform.forward.
            GameObject newCard = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(0, Random.Range(-90f, 90f), 0)));
            newCard.GetComponent<Rigidbody>().velocity = transform.forward * speed;
        }

        if (selection == 1 && ammo1 > 0)            //multiple
        {
            Card = cards[1];
            GameObject newCard1 = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(0, Random.Range(-90f, 90f), 0)));
            newCard1.GetComponent<Rigidbody>().velocity = transform.forward * speed;
            // All five cards get the same forward velocity, so the pitch offsets of 0.2 to 0.8
            // degrees only tilt each card slightly, and the whole volley costs one ammo1.
            GameObject newCard2 = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(.2f, Random.Range(-90f, 90f), 0)));
            newCard2.GetComponent<Rigidbody>().velocity = transform.forward * speed;
            GameObject newCard3 = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(.4f, Random.Range(-90f, 90f), 0)));
            newCard3.GetComponent<Rigidbody>().velocity = transform.forward * speed;
            GameObject newCard4 = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(.6f, Random.Range(-90f, 90f), 0)));
            newCard4.GetComponent<Rigidbody>().velocity = transform.forward * speed;
            GameObject newCard5 = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(.8f, Random.Range(-90f, 90f), 0)));
            newCard5.GetComponent<Rigidbody>().velocity = transform.forward * speed;

            //decrement counter
            ammo1--;

            //text UI
            AMMO1.text = string.Empty + ammo1;
        }

        if (selection == 2 && ammo2 > 0)            //slow but high ROF
        {
            Card = cards[2];
            GameObject newCard = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(0, Random.Range(-90f, 90f), 0)));
            newCard.GetComponent<Rigidbody>().velocity = transform.forward * speed;

            // Each shot heals the shared Hero.health by 5 only at 95 or below, so this never
            // pushes health past 100; at 97 no heal happens.
            if (Hero.health <= 95)  //health cap and gainer
            {
                Hero.health += 5;
            }

            //decrement counter
            ammo2--;

            //text UI
            AMMO2.text = string.Empty + ammo2;
        }

        if (selection == 3 && ammo3 > 0)            //explosion potential
        {
            Card = cards[3];
            GameObject newCard = Instantiate(Card, transform.position, Quaternion.Euler(new Vector3(0, Random.Range(-90f, 90f), 0)));
            newCard.GetComponent<Rigidbody>().velocity = transform.forward * speed;

            //decrement counter
            ammo3--;

            //text ui
            AMMO3.text = string.Empty + ammo3;
        }

    }

}
