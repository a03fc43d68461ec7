using UnityEngine;

/// <summary>
/// Oyundaki tüm ses efektlerinin ve müzik parçalarının çalındığı yer.
/// </summary>
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Oyun içerisinde yalnızca 1 adet bulunan AudioManager'a ulaşmak için kullanılan değişken.
    /// </summary>
    public static AudioManager Instance;


    //Sesli oynayacak nesnelere atanan public AudioClipler.
    public AudioClip lockedSound;
    public AudioClip doorOpenSound;
    public AudioClip keyOpenSound;
    public AudioClip punchPlayerSound;
    public AudioClip srewdriverSound;
    public AudioClip woodDemolishSound;
    public AudioClip button;
    public AudioClip cameraDetect;
    public AudioClip cameraDown;
    public AudioClip cutterSound;
    public AudioClip drawerClose;
    public AudioClip drawerOpen;
    public AudioClip dropTable;
    public AudioClip openCabinet;
    public AudioClip caseSound;
    public AudioClip scare2;
    public AudioClip pickUp;
    public AudioClip breath;
    public AudioClip scare5;


    /// <summary>
    /// AudioManager'ın sesleri oynatmak için kullandığı AudioSource komponenti
    /// </summary>
    private AudioSource mySource;

    /// <summary>
    /// Instance is assigned here in Start, not Awake, so other scripts that use it in their own
    /// Start depend on running after this one.
    /// </summary>
    void Start()
    {
        mySource = GetComponent<AudioSource>(); //AudioManager Awake daha AudioSourceyi atayamadığı için bunu Start'ta yaptık.
        if (Instance == null) //Sahne başladığında Instance boşsa.
        {
            DontDestroyOnLoad(this.gameObject); //Bu nesneyi tüm sahnelerde kalmaya zorla ve silme.
            Instance = this; //Bu anki sahnenin kendisini Instance'a ata.
        }
        else //Hali hazırda Instance boş değilse
        {
            // A second copy, such as the one in a reloaded scene, removes itself so only the first
            // survives with its clips.
            Destroy(this.gameObject); //Oyundaki AudioManager'ı sil.
        }

    }

    
    
    /// <summary>
    /// Bu metot istenen anlarda çağrılarak istenen sesin çalınmasını sağlıyor.
    /// </summary>
    /// <param name="myClip">Oynatmak istediğiniz sesin AudioClip'i. Public AudioClip ataması yapmadan önce bir değişkeni ilgili sese atamak gerekebilir.</param>
    /// <param name="volume">Sesin kısılıp kısılmaması.</param>
    public void PlaySound(AudioClip myClip, float volume)
    {
        // PlayOneShot lets clips overlap on one source; volume scales the source's own volume, so
        // 1 plays at source level.
        mySource.PlayOneShot(myClip, volume); //clip ve volume istendiği anda çağırılıyor.
    }

}
