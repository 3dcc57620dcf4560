/*
 * Swings two leg transforms in opposite directions about x. A once-per-second timer flips the
 * swing side, and Update turns both legs at speed degrees per second toward the current side.
 */
using UnityEngine;

public class anim : MonoBehaviour
{
    [SerializeField]
    private Transform LegR;
    [SerializeField]
    private Transform LegL;

    [SerializeField]
    private float Lrot;

    [SerializeField]
    private float Rrot;

    private bool left;

    [SerializeField]
    private int time;

    private float max = 30f;
    private float min = -30f;

    //speed of the x rotation
    private float speed = 100f;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("walk_time", 0, 1f);
    }

    void walk_time()
    {
        // The direction flips only when time is 0; a nonzero start counts up to 2 and wraps to 0,
        // so starting at 1 delays the first flip by one call.
        if(time == 0)
        {
            if (left == true)
            {
                left = false;
            }
            else
            {
                left = true;
            }
        }
        else
        {
            time = time + 1;
            if(time == 2)
            {
                time = 0;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (left == true)
        {
                Lrot = (Lrot + (Time.deltaTime * speed));
                Rrot = (Rrot - (Time.deltaTime * speed));
        }
        else
        {
                Lrot = (Lrot - (Time.deltaTime * speed));
                Rrot = (Rrot + (Time.deltaTime * speed));
        }

        LegL.eulerAngles = new Vector3(Lrot, 0, 0);
        LegR.eulerAngles = new Vector3(Rrot, 0, 0);
    }
}
