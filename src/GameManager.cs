/*
 * Runs one play session of the level scene. Awake reads the stored level index, turns on the
 * matching child of Levels, places the player and sets the timer and objective text, while Start
 * freezes time until Ok is pressed. Ok hides the objective, starts the once-per-second
 * Time_Counter countdown and briefly shows child 0 of some levels, which the Level…Cam methods
 * hide again through Invoke. Update polls EnemieyCheck until the Enemies object has no children,
 * then schedules MissionPassed; if the countdown reaches zero, MissionFail runs instead. Both
 * outcomes, the pause and the menu buttons all change Time.timeScale, and progress lives in
 * PlayerPrefs keys shared with the level selection scene.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class GameManager : MonoBehaviour {

    public GameObject Player;
    public GameObject ObjectivePanel;
    /// <summary>
    /// Parent of the enemy objects; its child count decides mission success. For stored levels 1 to
    /// 9, Awake replaces the Inspector value with a scene lookup.
    /// </summary>
    public GameObject Enemies;
    public GameObject EnemiesLevel2;
    public GameObject Levels;
    /// <summary>
    /// Awake sets this to "level1" through "level10", and EnemieyCheck and Ok compare it to choose
    /// the per-level behaviour.
    /// </summary>
    public string CurrentLevel;
    public GameObject GameComplete;
	public GameObject GameOver;
    public GameObject GamePause;
    public GameObject Objective;
    public Text ObjText;
    /// <summary>
    /// Set once the enemy parent is empty, so Update stops polling and MissionPassed is scheduled
    /// only once.
    /// </summary>
    bool updateStop;
    /// <summary>
    /// Seconds left on the countdown; Awake overwrites this default for each stored level from 0 to
    /// 9.
    /// </summary>
    public int level_time = 100;

    /// <summary>
    /// MissionPassed advances the stored level only while this is 0.
    /// </summary>
    int counter1;
    /// <summary>
    /// Static, so it keeps its value across scene reloads within one run; RestartBtn cycles it 0,
    /// 1, 2 to rotate between three ad calls.
    /// </summary>
    public static int Counter;

    void Awake() 
    {
        // The stored index picks the branch: index n activates child n of Levels and sets
        // CurrentLevel to "level" n+1. A value outside 0 to 9 matches no branch and leaves the
        // Inspector values in place.
        if (PlayerPrefs.GetInt("Currrentlevel") == 0)
        {
            ObjectivePanel.SetActive(true);
            // Level 1 keeps the player's scene position and the Inspector-assigned Enemies.
            Levels.gameObject.transform.GetChild(0).gameObject.SetActive(true);
           
            level_time = 70;
            ObjText.text = "Kill the Enemy and find the key.";
            CurrentLevel = "level1";
            
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 1)
        {
            // Moves the player to grandchild 2 of the level object (grandchild 1 for indices 3 and
            // 7).
            Player.transform.position = Levels.gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);                     
            Levels.gameObject.transform.GetChild(1).gameObject.SetActive(true);

            // The lookup runs after the level is activated because GameObject.Find only returns
            // active objects; it takes the first active object with that name.
            Enemies = GameObject.Find("Enemies");
            
           level_time = 100;
           ObjText.text = "Find the treasure Map.";
           CurrentLevel = "level2";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 2)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(2).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(2).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");
    
            level_time = 100;
            ObjText.text = "Kill the Enemies and collect the Unrevealed Charter.";
            
            CurrentLevel = "level3";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 3)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(3).gameObject.transform.GetChild(1).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(3).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");

            level_time = 100;
            ObjText.text = "Kill the Enemies and clear the lower grounds.";
            CurrentLevel = "level4";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 4)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(4).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(4).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");

            level_time = 150;
            ObjText.text = "Go upstairs to explore the upper deck.";
            CurrentLevel = "level5";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 5)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(5).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(5).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");
           
            level_time = 120;
            ObjText.text = "Eliminate the Enemy in blue suit, collect the key and find the book of enchantments.";
            CurrentLevel = "level6";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 6)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(6).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(6).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");
    
            level_time = 150;
            ObjText.text = "Kill the Enemy in blue suit, collect the key and find the tressure.";
            CurrentLevel = "level7";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 7)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(7).gameObject.transform.GetChild(1).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(7).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");

            level_time = 120;
            ObjText.text = "kill all the comming Enemies.";
            CurrentLevel = "level8";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 8)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(8).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(8).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");

            level_time = 120;
            ObjText.text = "Find the Pirate girl, get the lock key and free her from enimies ";
            CurrentLevel = "level9";
        }

        else if (PlayerPrefs.GetInt("Currrentlevel") == 9)
        {
            Player.transform.position = Levels.gameObject.transform.GetChild(9).gameObject.transform.GetChild(2).gameObject.transform.position;
            ObjectivePanel.SetActive(true);
            Levels.gameObject.transform.GetChild(9).gameObject.SetActive(true);

            Enemies = GameObject.Find("Enemies");

            level_time = 120;
            ObjText.text = "Kill all the enimies, steal the treasures and make heroic escape from deck.";
            CurrentLevel = "level10";
        }
    }

    void Start()
    {
        // Gameplay stays frozen until Ok sets the scale back to 1, so the countdown's
        // WaitForSeconds cannot progress while the objective panel is shown.
        Time.timeScale = 0;
        
    }
    public void EnemieyCheck()
    {
        // Enemies counts as cleared once it has no children left; a parent that is empty at scene
        // start ends the check on the first frame.
        if (Enemies.transform.childCount <= 0 )
        {
            updateStop = true;

            if (CurrentLevel == "level1")
            {
                // Level 1 only activates child 2 of its level object here and does not schedule
                // MissionPassed.
                Levels.gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.SetActive(true);
            }
            else if (CurrentLevel == "level2")
            {
                // Levels 2 to 10 pass 3 seconds after the last enemy is gone. Invoke runs on
                // scaled time, so pausing during that delay postpones it.
                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level3")
            {
               
                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level4")
            {

                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level5")
            {

                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level6")
            {

                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level7")
            {

                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level8")
            {

                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level9")
            {

                Invoke("MissionPassed", 3f);
            }
            else if (CurrentLevel == "level10")
            {

                Invoke("MissionPassed", 3f);
            }
  
        }
    }
    void Update() {
        
        if (updateStop == false)
        {
            // Runs every frame until the first frame that finds no enemies sets updateStop.
            EnemieyCheck();
        }
    }

    public void MissionPassed()
    {
        GameComplete.SetActive(true);
        // Advances the stored level so the next scene load starts the following one, and raises
        // "opl", the highest unlocked index, when needed. With Currrentlevel 3 and opl 3, both
        // become 4; an opl of 6 stays 6. Index 9 is the last and is never advanced.
        if (counter1 == 0 && PlayerPrefs.GetInt("Currrentlevel") != 9)
        {
            PlayerPrefs.SetInt("Currrentlevel", PlayerPrefs.GetInt("Currrentlevel") + 1);
            if (PlayerPrefs.GetInt("opl") < PlayerPrefs.GetInt("Currrentlevel"))
            {
                PlayerPrefs.SetInt("opl", PlayerPrefs.GetInt("Currrentlevel"));
            }
        }

        // Requires an active object named GamePlay with an AudioSource; its sound is turned off on
        // success.
        GameObject.Find("GamePlay").GetComponent<AudioSource>().enabled = false;
        
        // Time stays frozen until a button reloads a scene and resets the scale.
        Time.timeScale = 0;
    }
    public void MissionFail()
    {
        GameOver.SetActive(true);
        // Called when the countdown runs out; with the scale at 0, pending Invoke calls and scaled
        // waits no longer advance.
        Time.timeScale = 0;
    }
    public void GameISPaused()
    {
        GamePause.SetActive(true);
        Time.timeScale = 0;
    }
    public void Resume()
    {
        GamePause.SetActive(false);
        // Sets the scale to 1 regardless of its value before the pause.
        Time.timeScale = 1;
    }
   

	public void HomeBtn()
	{
        // Shows a Unity Ads ad only when the "removeAds" flag is true and an ad is ready.
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
		Application.LoadLevel("MainMenu");
		// Time.timeScale is global and outlives the scene change, so it is reset here; otherwise
		// the next scene would start frozen from the result or pause screen.
		Time.timeScale=1;
	
        
}
		
   	public void RestartBtn()
	{
        // With the flag set, each restart makes the next of three ad calls in turn: Unity Ads,
        // then the interstitial of the object tagged Admob, then Chartboost, after which Counter
        // returns to 0.
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            if (Counter == 0)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                Counter++;
            }
            else if (Counter == 1)
            {
                // Requires an object tagged Admob that carries AdmobAds in the scene.
                GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
                Counter++;
            }
            else if (Counter == 2)
            {
                if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    Chartboost.showInterstitial(CBLocation.Default);
                }
                else
                {
                    // With no Chartboost interstitial ready, it only requests one for a later
                    // third restart; the turn is still used up.
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
                Counter = 0;
            }

        }
      
            // Loads level selection with the stored level index left as MissionPassed set it.
            Application.LoadLevel("LevelSelection");
            Time.timeScale = 1;
      
        
	}
	

		
    /// <summary>
    /// Counts down by starting a fresh copy of itself after each wait instead of looping. With
    /// level_time 70, it shows 70, waits, drops to 69 and restarts. After showing 1 the value
    /// reaches 0 and MissionFail is called, so 0 is never displayed.
    /// </summary>
    public IEnumerator Time_Counter()
    {

		
        // Requires an active object named Txt_Time with a Text component.
        GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
        // WaitForSeconds uses scaled time, so the countdown halts while paused or after a result
        // screen.
        yield return new WaitForSeconds(1f);
   
            level_time = level_time - 1;
            if (level_time > 0)
            {
                StartCoroutine(Time_Counter());
            }
            else
            {
				MissionFail();
	
            }
       
 
    }
    public void Ok()
    {
		// Levels 2, 3, 5, 6, 7, 9 and 10 also turn on child 0 of their level object and schedule
		// the matching Cam method to turn it off again; levels 1, 4 and 8 only start play.
		if(CurrentLevel == "level1")
		{
			Objective.SetActive(false);
       	 	// The coroutine starts while time is still frozen; its first one-second wait only
       	 	// begins to pass once the scale is set to 1 below.
       	 	StartCoroutine(Time_Counter());
        	print("Start Game Play");
        	GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Time.timeScale = 1;
			
		}

		else if (CurrentLevel == "level2")
		{
			Objective.SetActive(false);
        	StartCoroutine(Time_Counter());
       		print("Start Game Play");
        	GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Levels.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true);
			Invoke("LevelTwoCam", 5f);
            Time.timeScale = 1;
		
		}

		else if (CurrentLevel == "level3")
		{   
			Objective.SetActive(false);
       		StartCoroutine(Time_Counter());
       	 	print("Start Game Play");
       		GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
			Levels.gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("LevelThreeCam", 5f);
              Time.timeScale = 1;
		}

        else if (CurrentLevel == "level4")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Time.timeScale = 1;
        }

        else if (CurrentLevel == "level5")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Levels.gameObject.transform.GetChild(4).gameObject.transform.GetChild(0).gameObject.SetActive(true);
           Invoke("LevelFiveCam", 5f);
            Time.timeScale = 1;
        }

        else if (CurrentLevel == "level6")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Levels.gameObject.transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            // Level 6 keeps its child 0 on for 10 seconds instead of 5.
            Invoke("LevelSixCam", 10f);
            Time.timeScale = 1;
            print(PlayerPrefs.GetInt("Currrentlevel"));
        }


        else if (CurrentLevel == "level7")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Levels.gameObject.transform.GetChild(6).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("LevelSevenCam", 5f);
            Time.timeScale = 1;
            print(PlayerPrefs.GetInt("Currrentlevel"));
        }


        else if (CurrentLevel == "level8")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Time.timeScale = 1;
            print(PlayerPrefs.GetInt("Currrentlevel"));
        }
        else if (CurrentLevel == "level9")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Levels.gameObject.transform.GetChild(8).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("LevelnineCam", 5f);
            Time.timeScale = 1;
            print(PlayerPrefs.GetInt("Currrentlevel"));
        }
        else if (CurrentLevel == "level10")
        {
            Objective.SetActive(false);
            StartCoroutine(Time_Counter());
            print("Start Game Play");
            GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
            Levels.gameObject.transform.GetChild(9).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            // Level 10 keeps its child 0 on for 8 seconds.
            Invoke("LeveltenCam", 8f);
            Time.timeScale = 1;
            print(PlayerPrefs.GetInt("Currrentlevel"));
        }





	}

	/// <summary>
	/// Each Level…Cam method is the delayed second half of an Ok branch and turns off the child 0
	/// that branch turned on.
	/// </summary>
	void LevelTwoCam()
	{
		Levels.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}

	void LevelThreeCam()
	{
        // Level 3 also activates the first two children of Enemies at this point; Enemies must
        // still have at least two children, or GetChild throws.
        Enemies.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Enemies.gameObject.transform.GetChild(1).gameObject.SetActive(true);
		Levels.gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}

    void LevelFiveCam()
    {
	   		Levels.gameObject.transform.GetChild(4).gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }

    void LevelSixCam()
    {
			Levels.gameObject.transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
    void LevelSevenCam()
    {
		Levels.gameObject.transform.GetChild(6).gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }

    void LevelnineCam()
    {
        Levels.gameObject.transform.GetChild(8).gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
    void LeveltenCam()
    {
        Levels.gameObject.transform.GetChild(9).gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
}
