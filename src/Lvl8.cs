/*
 * Runs a hint level with a timer on the enemy label. Start freezes time, finds the hint UI by
 * name, hides retry and exit, and shows the Lvl8 hint with i at 1. The first HintButtonClick
 * resumes time, hides the hint and sets i to 5. A later click unlocks lvl9 and loads the campaign
 * scene. Update counts distance down while time runs. At or below zero, it sets two GameController
 * result fields to 1 on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl8 : MonoBehaviour
{
    public Text HintText;
    public GameObject HintButton;
    public GameObject EnemyLabel;
    public GameObject ExitEndButton;
    public GameObject RetryButton;
    public GameObject gameController;
    private int i;
    private float distance = 100f;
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
        if (Time.timeScale != 0 && distance >= 0)
        {
            // 0.01666666666 × 60 is about 1, so the value drops roughly one unit per scaled second
            // and the label counts down from 100 to 0 in about 100 seconds.
            distance -= 0.01666666666f * Time.deltaTime * 60;
            EnemyLabel.GetComponent<TextMesh>().text = (int)distance + "s";
        }
        else if (distance <= 0)
        {
            gameController.GetComponent<GameController>().resultEnemySpawn = 1;
            gameController.GetComponent<GameController>().resultEnemyLose = 1;
        }
    }

    public void HintButtonClick()
    {
        if (i == 5)
        {
            PlayerPrefs.SetInt("lvl9", 1);
            Application.LoadLevel("campaign");
        }
        else
        {
            step2();
            Time.timeScale = 1;
            HintButton.SetActive(false);
            HintText.enabled = false;
            i = 5;
        }
    }

    void step1()
    {
        HintText.text = LocalizationManager.instance.GetWord("Lvl8");
        i++;
    }

    void step2()
    {
        i++;
    }
}
