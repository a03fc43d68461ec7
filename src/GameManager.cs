using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

/// <summary>
/// Oyunda öldükten sonra game'in başlamadan önce reset'lenmesi için buna ait olan her şeyi atamalarını gerçekleştirip return edebildiğim kod.
/// </summary>
public class GameManager : MonoBehaviour //Öldükten sonra spawn olması gereken her şey assignlanacak
{
    public float day;
    
    /// <summary>
    /// Oyun içerisinde yalnızca 1 adet bulunan GameManager'a ulaşmak için kullanılan değişken.
    /// </summary>
    public static GameManager Instance;

    /// <summary>
    /// Player'ın öldükten sonra Spawn olması gereken yerin Transformu
    /// </summary>
    public Transform playerSpawnPoint;
    /// <summary>
    /// Granny'nin öldükten sonra Spawn olması gereken yerin Transformu 
    /// </summary>
    public Transform bendySpawnPoint;

    /// <summary>
    /// Player'ın Transformu
    /// </summary>
    public Transform player;

    /// <summary>
    /// Granny'nin Transformu
    /// </summary>
    public Transform bendy;

    /// <summary>
    /// Player'ın hareket etmesini sağlayan FirstPersonController'ın içerisindeki PlayerMotor
    /// </summary>
    public UnityStandardAssets.Characters.FirstPerson.PlayerMotor playerMotor;

    /// <summary>
    /// Player'ın kafasını kameranın hareket ettiği yönde hareketlendiren MouseLook
    /// </summary>
    public MouseLook playerMouseLook;

    /// <summary>
    /// Ekranda kanlı filtre gibi birşey atan canvas
    /// </summary>
    public GameObject bloodScreen;

    /// <summary>
    /// Ana kameranın komponentleriyle görünen gameobject
    /// </summary>
    public GameObject normalCam;

    /// <summary>
    /// Öldükten sonra gözüken kamera
    /// </summary>
    public GameObject deadCam;

    /// <summary>
    /// Granny'nin içerisindeki Granny Code'u
    /// </summary>
    public Granny bendySc;

    bool adsShow;
    public GMObjectSaver objectSaver;

    void Start()
    {
        if (Instance == null)
        {
            day = 1;
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Scene objects are destroyed on reload while this object persists, so the references are
    /// refreshed from the scene's objectSaver; ENDGAMENUM uses them.
    /// </summary>
    public void TakeAllObject()
    {
        playerSpawnPoint = objectSaver.playerSpawnPoint;
        bendySpawnPoint = objectSaver.bendySpawnPoint;
        player = objectSaver.player;
        bendy = objectSaver.bendy;
        playerMotor = objectSaver.playerMotor;
        playerMouseLook = objectSaver.playerMouseLook;
        bloodScreen = objectSaver.bloodScreen;
        normalCam = objectSaver.normalCam;
        deadCam = objectSaver.deadCam;
        bendySc = objectSaver.bendySc;
    }

    public void ENDGAME()
    {
        StartCoroutine(ENDGAMENUM());
    }


    IEnumerator ENDGAMENUM()
    {
        yield return new WaitForSeconds(1);
        // day is a float but only changes by whole steps, so comparing with 5 is exact.
        if (day != 5)
        {
            GameObject.Find("DayText").GetComponent<Text>().text = "You wake up ..";
        }
        else if (day == 5)
        {
            GameObject.Find("DayText").GetComponent<Text>().text = "You wake up ..";
        }

        yield return new WaitForSeconds(2);
        // Shows at most one interstitial per death; the flag is cleared at the end of this
        // sequence.
        if (!adsShow)
        {
            ReklamScript.InsterstitialGoster();
            adsShow = true;
        }
        yield return new WaitForSeconds(3);
        // Warp moves the agent along with its navmesh position; setting the transform directly
        // would leave the agent at its old spot.
        bendy.GetComponent<NavMeshAgent>().Warp(bendySpawnPoint.position); //Bendy'nin Pozisyonu ışınlasın
        bendySc.grannyEnum = Granny.myEnum.idle;
        player.position = playerSpawnPoint.position; //Player'ın pozisyonu ışınlasın
        yield return new WaitForSeconds(1);
        // Runs on GameStarter, so the coroutine stops if that object is destroyed; the jumpscare
        // setup in its Start is not rerun.
        FindObjectOfType<GameStarter>().StartCoroutine(FindObjectOfType<GameStarter>().STARTGAME());
        bloodScreen.SetActive(false); //Canvas'taki kanlı ekran gözükmesin
        deadCam.SetActive(false); //Öldükten sonra gözüken kamera gözükmesin
        normalCam.SetActive(true); //Normal kamera gözüksün
        playerMotor.enabled = true; //Player hareket edebilsin
        playerMouseLook.enabled = true; //Player dönebilsin
        // The integer Random.Range excludes 3, so one of patrols 0 to 2 is picked and patrols
        // needs at least three entries.
        bendySc.GetComponent<NavMeshAgent>().destination = bendySc.patrols[Random.Range(0, 3)].position;
        adsShow = false;
    }
}
