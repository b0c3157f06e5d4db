/*
 * Shows the LvlCustom hint over a paused level, then hands control back to play. Start freezes
 * time, finds the hint UI by name, hides retry and exit, and leaves i at 1. The first
 * HintButtonClick resumes time, hides the hint, destroys both labels and sets i to 5. A later
 * click unlocks lvl14 and loads the campaign2 scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl9 : MonoBehaviour
{
    public Text HintText;
    public GameObject HintButton;
    public GameObject Arrow;
    public GameObject PlayerLabel;
    public GameObject EnemyLabel;
    public GameObject ExitEndButton;
    public GameObject RetryButton;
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
            PlayerPrefs.SetInt("lvl14", 1);
            Application.LoadLevel("campaign2");
        }
        else
        {
            Time.timeScale = 1;
            HintButton.SetActive(false);
            HintText.enabled = false;
            i = 5;
            Destroy(PlayerLabel);
            Destroy(EnemyLabel);
        }
    }

    void step1()
    {
        HintText.text = LocalizationManager.instance.GetWord("LvlCustom");
        i++;
    }

    void step2()
    {
        i++;
    }
}
