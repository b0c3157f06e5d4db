/*
 * Walks the player through two hint pages over a paused level. Start freezes time and hides retry
 * and exit. step1 shows the first page with one arrow and sets i to 1. HintButtonClick branches on
 * i. At 1, step2 swaps that arrow for two new ones, removes both labels, shows the second page and
 * leaves i at 2. At 2, time resumes, the hint hides, both arrows are destroyed and i becomes 5. At
 * 5, lvl5 and lvl10 are unlocked and the campaign scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl4 : MonoBehaviour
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
        if (i == 1)
        {
            step2();
        }
        else if (i == 5)
        {
            PlayerPrefs.SetInt("lvl5", 1);
            PlayerPrefs.SetInt("lvl10", 1);
            Application.LoadLevel("campaign");
        }
        else
        {
            Time.timeScale = 1;
            HintButton.SetActive(false);
            HintText.enabled = false;
            // At this point i is 2, so both arrows placed by step2 are still present and are
            // removed as the hint closes.
            Destroy(tempArrow1);
            Destroy(tempArrow2);
            i = 5;
        }
    }

    void step1()
    {
        HintText.text = LocalizationManager.instance.GetWord("Lvl4a");
        tempArrow1 = Instantiate(Arrow, new Vector3(-1.47f, 2.598274f, 0), Quaternion.Euler(new Vector3(0, 0, 90))) as GameObject;
        i++;
    }

    void step2()
    {
        Destroy(tempArrow1);
        Destroy(PlayerLabel);
        Destroy(EnemyLabel);
        // The first arrow was destroyed just above, so tempArrow1 can be reused for a new
        // instance.
        tempArrow1 = Instantiate(Arrow, new Vector3(5.42f, 1.11f, 0), Quaternion.Euler(new Vector3(0, 0, 40))) as GameObject;
        tempArrow2 = Instantiate(Arrow, new Vector3(-4.77f, -3.07f, 0), Quaternion.Euler(new Vector3(0, 0, 60))) as GameObject;
        HintText.text = LocalizationManager.instance.GetWord("Lvl4b");
        i++;
    }
}
