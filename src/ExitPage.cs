using UnityEngine;

public class ExitPage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void No()
    {
        gameObject.SetActive(false);
    }

    public void Yes()
    {
        // Application.Quit is ignored when running inside the Unity Editor.
        Application.Quit();
    }
}
