using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types the current scene's objective into a Text component one character at a time.
/// </summary>
public class TextTyper : MonoBehaviour
{
	public GameObject typeSound1;//this gameobject contains audio writer sound
	public AudioClip typeClip;//type sound
	string message;//storing the text type on screen
	public Text textComp;//type text componenet
	public float letterPause = 0.05f;//wait type the next alphabate
	/// <summary>
	/// Stays empty unless SetObjectiveText finds a branch for the loaded scene's name.
	/// </summary>
	string objective_text = string.Empty;
	void Start ()
	{
	}
	
	IEnumerator TypeText ()
	{
		// Fetched again on every run, replacing any component assigned in the Inspector.
		textComp = GetComponent<Text>();
		message = objective_text;//this is the main suject with contains objective
		
		// Cleared first so a rerun starts from a blank line.
		textComp.text = string.Empty;

        //get the full length of message and go to each index and add the alphabat to String
        foreach (char letter in message.ToCharArray())
        {
            Debug.Log(letter);
            // A new click starts only when none is playing, so clips do not pile up at short
            // pauses.
            if (!typeSound1.GetComponent<AudioSource>().isPlaying)
                typeSound1.GetComponent<AudioSource>().PlayOneShot(typeClip);//type Sound
            
            textComp.text += letter;//sping the entire string and add to text component with predefined time
            Debug.Log("number of times");
            // Total typing time is length times letterPause; a 100-character objective takes about
            // 5 seconds at 0.05.
            yield return new WaitForSeconds (letterPause);
        }
	}

	//show this scene objective when mission panel is active
	void OnEnable()
	{
		// Runs every time the object is enabled, so reopening the panel types the objective again.
		SetObjectiveText ();//for getting objective of each scene
	}

    //this method will define the objective text of each scene
	public void SetObjectiveText()
	{

		// Names compare case-sensitively; a scene with no matching branch sets no objective and
		// starts no typing.
		if (Application.loadedLevelName == "Level1") {
			objective_text = "Hello!  Commorade shoot the dangerous enemies on train from helicopter and take the control on train.";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "level2") {
			objective_text = "Hello!  Commorade this time there are passengers in the train and you have to shoot enemies on train to save the innocent passengers.";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level3") {
			objective_text = "Hello!  Commorade Enemies are trying to cross the border on train containing  senstive weapons. Your task is to shoot the enemies accurately without damaging the weapons  .";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level4") {
			objective_text = "Hello!  Commorade Your enemies are trying to enter in city on train to destory the city buildings and innocent lives. Become a hero by shooting the enemies before entering in the city.";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level5") {
			objective_text = "Hello!  Commorade kill the enemies before completing the conspiracy of stoling nuclear weapons .";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level6") {
			objective_text = "Hello!  Enemies are taking your army vehicles on traing to their country. Shoot the enemies to save the army vehicles .";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level7") {
			objective_text = "Hello!  Drug criminals hijack the train in the jungle  and you are given a task to kill the hijackers.";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level8") {
			objective_text = "Hello!  Now you have to rescue the people by shooting the gangsters on train.";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "Level9") {
			objective_text = "Hello!  Commorade Your enemies are trying to enter in your border area on train and you have to shoot the enemies as a  border guard.";
            StartCoroutine(TypeText());
		}

		else if (Application.loadedLevelName == "level10") {
			objective_text = "Hello! This is your final war with the dangerous weapon and human smugglers. Give your best to eliminate the evil from your region ";
            StartCoroutine(TypeText());
		}
	}

}
