/*
 * Moves an enemy each frame: when the object named Hero is within proximity it chases it,
 * otherwise it walks a timed patrol chosen by direction. Collisions with card projectiles change
 * health and destroy the card, contact with the hero lowers the shared Hero.health, and at zero or
 * less health the enemy plays the EnemyDeath sound and removes itself.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    [SerializeField]
    private int health = 100;

    [SerializeField]
    private int damage = 10;

    [SerializeField]
    private float proximity = 8f;

    [SerializeField]
    private float moveSpeed = 10f;

    private float x;
    private float z;

    private float runtime;

    public GameObject hero;

    private float step;

    private float speed = 10f;

    /// <summary>
    /// Patrol pattern: 0 walks a square, 1 goes back and forth along z, 2 along x; any other value
    /// leaves the enemy standing still while patrolling.
    /// </summary>
    [SerializeField]
    private int direction;

    // Start is called before the first frame update
    void Start()
    {
        hero = GameObject.Find("Hero");

    }

    // Update is called once per frame
    void Update()
    {
        x = transform.position.x;
        z = transform.position.z;

        runtime += Time.deltaTime;

        step = speed * Time.deltaTime;

        // The chase moves at speed, not moveSpeed. Once moveAgg runs it raises proximity to 20, so
        // the enemy keeps chasing until the hero is 20 units away rather than 8.
        float prox = Vector3.Distance(hero.transform.position, transform.position);

        if(prox < proximity)
        {
            moveAgg();
        }
        else
        {
            movePat();
        }

        if(health <= 0)
        {
            GameObject.Find("EnemyDeath").GetComponent<AudioSource>().Play();
            Destroy(gameObject);
        }
    }

    private void movePat()
    {
        //dir changes based on scene
        if (direction == 0)
        {
            // The phase is runtime rounded to whole seconds, so each leg lasts about one second:
            // at runtime 2.6 the rounded value 3 gives phase 3 and x grows, making the loop -z,
            // -x, +z, +x.
            if (Mathf.Round(runtime) % 4 == 0)
            {
                z -= (Time.deltaTime * moveSpeed);
            }
            
            if(Mathf.Round(runtime) % 4 == 1)
            {
                x -= (Time.deltaTime * moveSpeed);
            }

            if(Mathf.Round(runtime) % 4 == 2)
            {
                z += (Time.deltaTime * moveSpeed);
            }

            if (Mathf.Round(runtime) % 4 == 3)
            {
                x += (Time.deltaTime * moveSpeed);
            }
        }

        if(direction == 1)
        {
            if (Mathf.Round(runtime) % 2 == 0)
            {
                z -= (Time.deltaTime * moveSpeed);
            }

            if (Mathf.Round(runtime) % 2 == 1)
            {
                z += (Time.deltaTime * moveSpeed);
            }
        }

        if (direction == 2)
        {
            if (Mathf.Round(runtime) % 2 == 0)
            {
                x -= (Time.deltaTime * moveSpeed);
            }

            if (Mathf.Round(runtime) % 2 == 1)
            {
                x += (Time.deltaTime * moveSpeed);
            }
        }

        // Only x and z are written back and y is kept from the current position, so patrolling
        // never changes height.
        transform.position = new Vector3(x, transform.position.y, z);

    }

    private void moveAgg()
    {
        proximity = 20;
        transform.position = Vector3.MoveTowards(transform.position, hero.transform.position, step);
    }

    void OnCollisionEnter(Collision col) //hits by other suits
    {
        print("Enemy Collided");
        if (col.gameObject.tag == "Diamonds")
        {
            // Each card is destroyed on hit; Hearts add 5 health instead of removing it, with no
            // upper limit.
            health -= 25;
            Destroy(col.gameObject);
        }
        if(col.gameObject.tag == "Clubs")
        {
            health -= 10;
            Destroy(col.gameObject);
        }
        if(col.gameObject.tag == "Hearts")
        {
            health += 5;
            Destroy(col.gameObject);
        }
        if(col.gameObject.tag == "Spades")
        {
            health -= 5;
            Destroy(col.gameObject);
        }
        if(col.gameObject.tag == "Hero") //hitting player
        {
            Hero.health--;
        }
    }

    
}
