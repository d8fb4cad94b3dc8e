/*
 * Handles the player's pickups and doors for each level and reports level pass or fail to the
 * GameManager found at start. OnTriggerEnter reads the saved Currrentlevel value and then acts on
 * the touched object's tag: it plays a sound, destroys or retags the object, enables a door
 * Animator, or schedules a mission pass two seconds later. The Level6Door flag ties key pickups to
 * the door branches in the later levels. Update checks the character controller's health every
 * frame for failure.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Set by the key pickup in level values 5, 6, 8 and 9 and required by those levels' door
    /// branches; nothing in this class sets it back to false, so it stays true for the rest of this
    /// component's life.
    /// </summary>
    public bool Level6Door = false;
    GameManager gm;
    // Use this for initialization
    void Start()
    {
        // Found once here; the pass, fail and map-reveal steps all use it, so a scene without a
        // GameManager makes them throw.
        gm = FindObjectOfType<GameManager>();

    }

    // Update is called once per frame
    void Update()
    {

        // Runs every frame, so MissionFail is called on each frame the health stays at or below
        // zero.
        GameOverSuceeded();
    }

    void OnTriggerEnter(Collider obj)
    {
        // The saved value picks the branch, and most tags carry the value plus one, so value 7
        // looks for Level8Drink; a value with no branch here, such as 3 or 4, makes the trigger do
        // nothing.
        if (PlayerPrefs.GetInt("Currrentlevel") == 0)
        {
            if (obj.gameObject.tag == "Level1Key")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                // Retagging stops this branch from firing again if the player re-enters during the
                // one-second wait before the object is destroyed.
                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                // Invoke finds the method by its name string, so renaming GamePassedSuceeded stops
                // the pass; it fires two seconds after the pickup.
                Invoke("GamePassedSuceeded", 2f);
            }

        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 1)
        {
            if (obj.gameObject.tag == "Level2Door")
            {
                // Enabling the Animator starts its default animation, which opens the door;
                // retagging keeps a second touch from replaying the sound.
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }

            if (obj.gameObject.tag == "Level2Map")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                // Destroy takes effect at the end of the frame, so the object and its tag are
                // still usable on the following lines.
                Destroy(obj.gameObject);

                // Walks a fixed child path under gm.Levels (child 1, then 3, then 0) and activates
                // it, so reordering that hierarchy changes which object appears.
                gm.Levels.gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");

            }

        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 2)
        {
            // Value 2 still handles Level2Door tags, so a door tagged that way in this level opens
            // the same way as in level value 1.
            if (obj.gameObject.tag == "Level2Door")
            {
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }

            if (obj.gameObject.tag == "Level3Door")
            {
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }
            if (obj.gameObject.tag == "Level3Scroll")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                Destroy(obj.gameObject);
                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }

        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 5)
        {
            if (obj.gameObject.tag == "Level6Key")
            {
                print("level6keyouterInner");
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                print("doorsixopen");
                Level6Door = true;
            }

            if (obj.gameObject.tag == "Level6Book")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                Invoke("GamePassedSuceeded", 2f);
            }

            // Without the key the door trigger is ignored and keeps its tag, so touching it again
            // after collecting the key still opens it.
            if (Level6Door && obj.gameObject.tag == "Level6Door")
            {
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }
        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 6)
        {
            // Levels 6, 8 and 9 reuse the Level6Key tag and the same flag for their own doors.
            if (obj.gameObject.tag == "Level6Key")
            {
                print("level6keyouterInner");
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                print("doorsevenopen");
                Level6Door = true;
            }

            if (obj.gameObject.tag == "Level7Gold")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                Invoke("GamePassedSuceeded", 2f);
            }

            if (Level6Door && obj.gameObject.tag == "Level7Door")
            {
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }
        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 7)
        {
            if (obj.gameObject.tag == "Level8Drink")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                Invoke("GamePassedSuceeded", 2f);
            }
        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 8)
        {
            if (obj.gameObject.tag == "Level6Key")
            {
                print("level6keyouterInner");
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                print("doorsevenopen");
                Level6Door = true;
            }

            if (obj.gameObject.tag == "Level9Girl")
            {
                // The tag is left unchanged, so every enter restarts the CheersKnees state.
                obj.gameObject.GetComponent<Animator>().Play("CheersKnees");
            }

            // Removed after a second with no sound and no mission pass.
            if (obj.gameObject.tag == "Level9Over")
            {
                obj.gameObject.tag = "Untagged";
                Destroy(obj.gameObject, 1);
            }



            if (Level6Door && obj.gameObject.tag == "Level9Door")
            {
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }
        }
        else if (PlayerPrefs.GetInt("Currrentlevel") == 9)
        {
            if (obj.gameObject.tag == "Level6Key")
            {
                print("level6keyouterInner");
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
                Destroy(obj.gameObject, 1);
                print("doorsevenopen");
                Level6Door = true;
            }

            if (obj.gameObject.tag == "Level10Gold")
            {
                GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                // Gold here only disappears after 0.2 seconds; unlike the other pickups it
                // schedules no mission pass.
                Destroy(obj.gameObject, 0.2f);
            }

            if (Level6Door && obj.gameObject.tag == "Level10Door")
            {
                obj.gameObject.GetComponent<Animator>().enabled = true;
                GameObject.Find("DoorOpen").gameObject.GetComponent<AudioSource>().Play();

                obj.gameObject.tag = "Untagged";
                print("TriggerOn Hey With Condition");
            }
        }
    }

    /// <summary>
    /// Reached only through the string-based Invoke calls above.
    /// </summary>
    void GamePassedSuceeded()
    {

        gm.MissionPassed();
    }

    void GameOverSuceeded()
    {
        // Reads currentHealth from the Invector controller on this same object; a missing
        // component would throw every frame.
        if (gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth <= 0)
        {
            print(gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth);
            gm.MissionFail();
        }

    }
}
