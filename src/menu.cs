using UnityEngine;
using UnityEngine.SceneManagement; //scenes

public class menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void startgame()
    {
        // Assumes the first level follows this scene in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
