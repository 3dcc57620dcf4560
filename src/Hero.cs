using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; //UI
using UnityEngine.SceneManagement; //scenes

public class Hero : MonoBehaviour
{
    //hp, input/speed, fonts, hero prop, Vectors
    public static int health = 100;

    [SerializeField]
    private Text HP;

    [SerializeField]
    private float speed = 5f;

    private Vector3 pos;

    private string gameOver;

    [SerializeField]
    private GUIStyle nameSome;      //fonts and colors

    private Rigidbody m_Rigidbody;

    private bool dead;

    // Start is called before the first frame update
    void Start()
    {
        health = 100;
        m_Rigidbody = GetComponent<Rigidbody>();
        nameSome.normal.textColor = Color.yellow;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape")) //close
        {
            Application.Quit();
        }

        HP.text = string.Empty + health;

        // Position is saved before setting velocity and restored after, so the velocity only moves
        // the body during the physics step.
        pos = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        // Each key overwrites the walking velocity and keeps the vertical one, so gravity still acts;
        // with several keys held the last checked wins, d over s over a over w.
        if (Input.GetKey("w")) //up
        {
            m_Rigidbody.velocity = transform.forward * speed + new Vector3(0, m_Rigidbody.velocity.y, 0);
        }

        if (Input.GetKey("a")) //left
        {
            m_Rigidbody.velocity = -transform.right * speed + new Vector3(0, m_Rigidbody.velocity.y, 0);
        }

        if (Input.GetKey("s")) //back
        {
            m_Rigidbody.velocity = -transform.forward * speed + new Vector3(0, m_Rigidbody.velocity.y, 0);
        }

        if (Input.GetKey("d")) //right
        {
            m_Rigidbody.velocity = transform.right * speed + new Vector3(0, m_Rigidbody.velocity.y, 0);
        }

        transform.position = pos;

        // dead stops the sound and scene load from repeating every frame after health reaches
        // zero.
        if(health <= 0 && !dead)
        {
            dead = true;
            gameOver = "GAMEOVER";
            // Requires an object named "PlayerDeath" with an AudioSource.
            GameObject.Find("PlayerDeath").GetComponent<AudioSource>().Play();
            StartCoroutine(menulvl());
        }
    }
    
    //return to main
    IEnumerator menulvl()
    {
        yield return new WaitForSeconds(2);
        // The scene name must match a scene in the build settings.
        SceneManager.LoadScene("MainMenu");
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(200, 225, 500, 500), gameOver, nameSome);
    }



}
