using UnityEngine;
using UnityEngine.UI;

public class UIManage : MonoBehaviour
{
    public Text snakesText;
    private int killedCount;

    // Start is called before the first frame update
    void Start()
    {
        killedCount = 0;
        // Replaces the Inspector value with the first Text object found in the scene.
        snakesText = FindObjectOfType<Text>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void updateChased()
    {

        killedCount++;
        snakesText.text = "Snakes Chased: " + killedCount;
    }
}
