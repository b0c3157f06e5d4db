/*
 * Shows the hint stored under the Lvl29 key over a paused level, then lets play run. Start freezes
 * time, finds the hint UI by name, hides retry and exit, and leaves i at 1 through step1. The
 * first HintButtonClick resumes time, hides the hint and sets i to 5. A click after that unlocks
 * lvl31 and loads campaign3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl30 : MonoBehaviour
{
    public Text HintText;
    public GameObject HintButton;
    public GameObject Arrow;
    public GameObject PlayerLabel;
    public GameObject EnemyLabel;
    public GameObject ExitEndButton;
    public GameObject RetryButton;
    private GameObject tempArrow1;
    private GameObject tempArrow2;
    public GameObject gameController;
    private int i;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 0;
        HintText = GameObject.Find("HintText").GetComponent<Text>();
        HintButton = GameObject.Find("HintButton");
        RetryButton = GameObject.Find("RetryButton");
        ExitEndButton = GameObject.Find("ExitEndButton");
        RetryButton.SetActive(false);
        ExitEndButton.SetActive(false);
        step1();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void HintButtonClick()
    {
        if (i == 5)
        {
            PlayerPrefs.SetInt("lvl31", 1);
            Application.LoadLevel("campaign3");
        }
        else
        {
            step2();
            Time.timeScale = 1;
            HintButton.SetActive(false);
            HintText.enabled = false;
            // Forcing 5 makes the next click take the exit branch, however far step2 moved i.
            i = 5;
        }
    }

    void step1()
    {
        HintText.text = LocalizationManager.instance.GetWord("Lvl29");
        i++;
    }

    void step2()
    {
        i++;
    }
}
