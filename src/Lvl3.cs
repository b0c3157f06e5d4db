/*
 * Walks the player through two hint pages over a paused level. Start freezes time and hides retry
 * and exit. step1 shows the first localized page with two arrow markers and sets i to 1. The value
 * of i picks what each HintButtonClick does. At 1, step2 clears the arrows and both labels and
 * shows the second page, leaving i at 2. At 2, time resumes, the hint hides and i becomes 5. At 5,
 * lvl4 and lvl13 are unlocked and the campaign scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lvl3 : MonoBehaviour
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
    /// <summary>
    /// Step counter: 1 after step1, 2 after step2, then 5 once play has resumed.
    /// </summary>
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
            PlayerPrefs.SetInt("lvl4", 1);
            PlayerPrefs.SetInt("lvl13", 1);
            Application.LoadLevel("campaign");
        }
        else
        {
            Time.timeScale = 1;
            HintButton.SetActive(false);
            HintText.enabled = false;
            Destroy(tempArrow1);
            i = 5;
        }
    }

    void step1()
    {
        HintText.text = LocalizationManager.instance.GetWord("Lvl3a");
        tempArrow1 = Instantiate(Arrow, new Vector3(5.28f, 3.59f, 0), Quaternion.Euler(new Vector3(0, 0, 70))) as GameObject;
        tempArrow2 = Instantiate(Arrow, new Vector3(-5.22f, -2.95f, 0), Quaternion.Euler(new Vector3(0, 0, 50))) as GameObject;
        i++;
    }

    void step2()
    {
        Destroy(tempArrow1);
        Destroy(tempArrow2);
        Destroy(PlayerLabel);
        Destroy(EnemyLabel);
        HintText.text = LocalizationManager.instance.GetWord("Lvl3b");
        i++;
    }
}
