using UnityEngine;
using UnityEngine.SceneManagement;

public class end : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void gotomenu()
    {
        // The scene name must match a scene in the build settings.
        SceneManager.LoadScene("MainMenu");
    }

    void Update()
    {

    }
}
