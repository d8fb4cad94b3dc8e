/*
 * Drives the level selection scene. Start unlocks the buttons up to the highest unlocked index
 * stored under "opl". Each Level method stores its zero-based level index under "Currrentlevel"
 * and loads build scene 1, where GameManager reads that index. Escape or Back returns to the main
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelsSceneScript : MonoBehaviour {

	
	 void Start()
     {
         int opl =  PlayerPrefs.GetInt("opl");

         // The bound is inclusive: with no saved progress opl is 0 and only the first button
         // opens, and with opl 4 buttons 0 to 4 open. levels needs at least opl + 1 entries.
         for(int i = 0; i <= opl; i++)
         {
             levels[i].GetComponent<Button>().interactable = true;
             // Each unlocked button needs a child named Lock with an Image component.
             levels[i].transform.FindChild("Lock").GetComponent<Image>().enabled = false;
         }

     }


     void Update()
     {
         if (Input.GetKeyDown(KeyCode.Escape))
         {
             Application.LoadLevel("MainMenu");
         }
     }

     public GameObject[] levels;
     public GameObject Loading;


     public void Level1()
     {
        
         // Button Level n stores n - 1, matching GameManager's Awake branches.
         PlayerPrefs.SetInt("Currrentlevel", 0);
         Application.LoadLevel(1);
         Loading.SetActive(true);

     }

    public void Level2()
    {
        PlayerPrefs.SetInt("Currrentlevel", 1);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }
    public void Level3()
    {
        PlayerPrefs.SetInt("Currrentlevel", 2);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }
    public void Level4()
    {
        PlayerPrefs.SetInt("Currrentlevel", 3);
        Application.LoadLevel(1);
        Loading.SetActive(true);
       
    }

    public void Level5()
    {
        PlayerPrefs.SetInt("Currrentlevel", 4);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }
    public void Level6()
    {
        PlayerPrefs.SetInt("Currrentlevel", 5);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }

    public void Level7()
    {
        PlayerPrefs.SetInt("Currrentlevel", 6);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }

    public void Level8()
    {
        PlayerPrefs.SetInt("Currrentlevel", 7);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }

    public void Level9()
    {
        PlayerPrefs.SetInt("Currrentlevel", 8);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }
    public void Level10()
    {
        PlayerPrefs.SetInt("Currrentlevel", 9);
        Application.LoadLevel(1);
        Loading.SetActive(true);
        print(PlayerPrefs.GetInt("Currrentlevel"));
    }
	public void Back()
    {
        // The ad is shown only when the flag is set and Unity Ads has one ready.
        if (PlayerPrefsX.GetBool("removeAds") && Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        Application.LoadLevel("MainMenu");
    }

}
