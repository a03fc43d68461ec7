using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class EasyHardManager : MonoBehaviour
{
    public string info;
    public bool easy;
    public Toggle toogleEasy, toogleHard;
    public static EasyHardManager Instance;

    // Start is called before the first frame update
    void Start()
    {
        toogleEasy.isOn = true;

        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // The kept manager's toggles went with the menu it came from, so it takes this menu's.
            Instance.toogleEasy = toogleEasy;
            Instance.toogleHard = toogleHard;
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Toggles destroyed by a scene change compare equal to null, so the last choice is kept.
        if(toogleEasy!=null && toogleHard != null)
        {
            if (toogleEasy.isOn)
            {
                info = "Easy";
                easy = true;

            }
            // Checked after easy, so hard wins if both toggles are on.
            if (toogleHard.isOn)
            {
                info = "Hard";
                easy = false;
            }
        }
    }
}
