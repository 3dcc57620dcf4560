using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Coffee : MonoBehaviour
{
    [SerializeField]
    private GUIStyle someName;      //fonts and colors

    private string fin;

    // Start is called before the first frame update
    void Start()
    {
        someName.normal.textColor = Color.yellow;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only contact with an object tagged "Hero" finishes the level.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Hero")
        {
            fin = "LEVEL COMPLETE";
            // Each new Hero contact starts another coroutine, so repeated touches queue repeated
            // loads.
            StartCoroutine(nextlvl());
        }

    }

    IEnumerator nextlvl()
    {
        yield return new WaitForSeconds(2);
        // Assumes the next scene in build order is the next level; on the last scene the index is
        // out of range.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    private void OnGUI()
    {
        // fin starts null, so nothing shows until the level is complete.
        GUI.Label(new Rect(50, 200, 500, 500), fin, someName);
    }

}
