/*
 * Drives the in-game HUD and menus by switching five child panels found by index: controls, HUD
 * buttons, pause menu, failed image and failed menu. Pause and failure freeze Time.timeScale,
 * while reset and return to menu restore it before loading a scene. The HUD coin label mirrors
 * PlayerFailSystem.coinCount, and when the object is disabled those session coins are added to the
 * saved total.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameMenu : MonoBehaviour
{
    private Button pauseButton;
    private Button resumeButton;
    private Button resetButton;
    private Button menuButton;
    private Text coinText;
    private GameObject controlsGO;
    private GameObject pauseMenuGO;
    private GameObject buttonsGO;
    private GameObject failedImageGO;
    private GameObject failedMenuGO;
    private GameObject wheel;
    private GameObject sensor;
    private GameObject arrows;
    private int ctrlType;

    private float timePassedSinceGain;
    private float coinGainRate = 1;
    private void Awake()
    {
        // Restores the sound that FailedMenu muted, since ResetButton reloads the scene without
        // unmuting.
        AudioListener.volume = 1;
        // Children must be found before listeners are attached and panels are set.
        InitAll();
        AssignButtonFunctions();
        StartStatus();
        CheckCurrentControls();
    }

    private void StartStatus()
    {
        controlsGO.SetActive(true);
        buttonsGO.SetActive(true);
        pauseMenuGO.SetActive(false);
        failedImageGO.SetActive(false);
        failedMenuGO.SetActive(false);
    }

    private void CheckCurrentControls()
    {
        // 0 shows the wheel, 1 the sensor panel and 2 the arrows; any other value falls back to
        // the wheel.
        ctrlType = MenuManager.ControlType;
        switch (ctrlType)
        {
            case 0:
                wheel.SetActive(true);
                sensor.SetActive(false);
                arrows.SetActive(false);
                break;
            case 1:
                wheel.SetActive(false);
                sensor.SetActive(true);
                arrows.SetActive(false);
                break;
            case 2:
                wheel.SetActive(false);
                sensor.SetActive(false);
                arrows.SetActive(true);
                break;
            default:
                wheel.SetActive(true);
                sensor.SetActive(false);
                arrows.SetActive(false);
                break;
        }
    }

    private void InitAll()
    {
        // Expects the children in this order: 0 controls, 1 buttons, 2 pause menu, 3 failed image,
        // 4 failed menu; reordering them in the hierarchy breaks every lookup here.
        controlsGO = transform.GetChild(0).gameObject;
        pauseMenuGO = transform.GetChild(2).gameObject;
        buttonsGO = transform.GetChild(1).gameObject;
        // The pause button is child 1 of buttons, and the coin text is child 1 of buttons child 2;
        // wheel, sensor and arrows are controls children 0 to 2.
        pauseButton = buttonsGO.transform.GetChild(1).GetComponent<Button>();
        resumeButton = pauseMenuGO.transform.GetChild(0).GetComponent<Button>();
        resetButton = pauseMenuGO.transform.GetChild(1).GetComponent<Button>();
        menuButton = pauseMenuGO.transform.GetChild(2).GetComponent<Button>();
        coinText = buttonsGO.transform.GetChild(2).GetChild(1).GetComponent<Text>();
        wheel = controlsGO.transform.GetChild(0).gameObject;
        sensor = controlsGO.transform.GetChild(1).gameObject;
        arrows = controlsGO.transform.GetChild(2).gameObject;
        failedImageGO = transform.GetChild(3).gameObject;
        failedMenuGO = transform.GetChild(4).gameObject;
    }

    private void AssignButtonFunctions()
    {
        pauseButton.onClick.AddListener(() =>
        {
            PauseButton();
        });
        resumeButton.onClick.AddListener(() =>
        {
            ResumeButton();
        });
        resetButton.onClick.AddListener(() =>
        {
            ResetButton();
        });
        menuButton.onClick.AddListener(() =>
        {
            MainMenuButton();
        });
    }


    public void PauseButton()
    {
        
        controlsGO.SetActive(false);
        buttonsGO.SetActive(false);
        pauseMenuGO.SetActive(true);
        failedImageGO.SetActive(false);
        failedMenuGO.SetActive(false);
        // Stopping time also stops FixedUpdate, so the coin label freezes while the game is
        // paused.
        Time.timeScale = 0;
        
        
    }

    public void ResumeButton()
    {
        Time.timeScale = .1f;
        controlsGO.SetActive(true);
        buttonsGO.SetActive(true);
        pauseMenuGO.SetActive(false);
        failedImageGO.SetActive(false);
        failedMenuGO.SetActive(false);
        Time.timeScale = 1;
        
    }

    public void FailedImage()
    {
        controlsGO.SetActive(false);
        buttonsGO.SetActive(false);
        pauseMenuGO.SetActive(false);
        failedImageGO.SetActive(true);
        failedMenuGO.SetActive(false);
        // Invoke counts scaled time, so the failed image shows for 0.7 s of game time before the
        // menu replaces it.
        Invoke("FailedMenu", 0.7f);
    }
    public void FailedMenu()
    {
        controlsGO.SetActive(false);
        buttonsGO.SetActive(false);
        pauseMenuGO.SetActive(false);
        failedImageGO.SetActive(false);
        failedMenuGO.SetActive(true);
        // Freezes the game and mutes all audio; MainMenuButton undoes both, and a reset relies on
        // Awake to unmute.
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public void ResetButton()
    {
        // timeScale persists across scene loads, so it must be set back to 1 first or the reloaded
        // scene would start frozen.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void MainMenuButton()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.LoadLevel("Menu2");
    }

    private void OnDisable()
    {
        // The object is also disabled when its scene unloads, so coins are saved on reset and on
        // return to the menu.
        SaveCoin();
    }

    private void SaveCoin()
    {
        // The session's coins are added to the stored total once, then the count starts again at 0.
        int initialCoinCount = PlayerPrefs.GetInt("Coin");
        // For example, a stored 200 plus 35 session coins saves 235.
        initialCoinCount += PlayerFailSystem.coinCount;
        PlayerPrefs.SetInt("Coin", initialCoinCount);
        PlayerFailSystem.coinCount = 0;
    }

    private void FixedUpdate()
    {
        coinText.text = PlayerFailSystem.coinCount.ToString();
    }
}
