using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Öldükten sonra gözüken kamera.
/// </summary>
public class DeadCam : MonoBehaviour
{
    private Granny granny;
    public Transform grannyHead; //Onlar ölürse kafalarına bakıp kendisini da yonlendirimek için onlarn kafasını tutuyor

    public MouseLook mouseLookX; //Bu nesne player'ın camera'ının ebeveynidir(Player). MouseLook component'ını tutuyor
    public GameObject faded; //Olum sonu resimleri

    public Text dayText;

    public GameObject playerLeg;
    public GameObject bloodScreen;

    void Start()
    {
        bloodScreen.SetActive(false);
        faded.SetActive(false);
        granny = FindObjectOfType<Granny>();
        mouseLookX.enabled = false; //Deadcam olduğumuz için playerın mouslook componenti kapatılıyor
        dayText.gameObject.SetActive(true);
        playerLeg.SetActive(false);
        GetComponent<Animator>().enabled = false;
        StartCoroutine(DeadAnim());
    }

    /// <summary>
    /// Same steps as Start; Start runs once per component, so this replays the death sequence on
    /// reuse.
    /// </summary>
    public void Init()
    {
        bloodScreen.SetActive(false);
        faded.SetActive(false);
        granny = FindObjectOfType<Granny>();
        mouseLookX.enabled = false; //Deadcam olduğumuz için playerın mouslook componenti kapatılıyor
        dayText.gameObject.SetActive(true);
        playerLeg.SetActive(false);
        GetComponent<Animator>().enabled = false;
        StartCoroutine(DeadAnim());
    }

    void Update()
    {
        Quaternion rot = Quaternion.LookRotation(grannyHead.transform.position - transform.position); //Bendy'nin kafasına doğru rot değeri veriliyor
        // Eases a fixed share of the remaining angle each frame, about 3 percent at 60 fps, so it
        // approaches but never exactly locks on.
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 2); //Bu rot değeri gameobjeyle birbirine yaklaştırılıyor
    }

    IEnumerator DeadAnim()
    {
        yield return new WaitForSeconds(1.1f); //Bekleme
        GetComponent<Animator>().enabled = true;
        GetComponent<Animator>().SetTrigger("deadcam"); //Animasyon çalışıyor - GetComponent gerekiyordu yoksa player'ın animator component'ında çalışıyor
        print("DEADANIMCOROUTINEEEEEE");
        yield return new WaitForSeconds(.1f);
        bloodScreen.SetActive(true);
        yield return new WaitForSeconds(1.9f);
        faded.SetActive(true);
        faded.GetComponent<Animator>().SetBool("open", false); //Ekran kararsın
        // The day advances here, before ENDGAME reads it; ENDGAME is reached about 5.6 seconds
        // after the sequence starts (1.1 + 0.1 + 1.9 + 0.5 + 2).
        GameManager.Instance.day++;
        yield return new WaitForSeconds(.5f);
        yield return new WaitForSeconds(2f);
        GameManager.Instance.ENDGAME();

    }
}
