using UnityEngine;

/// <summary>
/// Mutfaktaki çok fenalık düştükten sonra arka bahçeden geçmek için o kabloyu kesilmesi / kesilmemesi.
/// </summary>
public class CableManager : MonoBehaviour
{
    public GameObject cutable; //Eğer sahnede hala kablo varsa bu public ataması yapılsın.(kesilmek isteniyorsa)
    public GameObject fence; //Sahnede kapı varsa bu public atamasının yapılmasına gerek yok.

    private bool cut;



    void Start()
    {
        cut = false;
    }


    void Update()
    {
        // Polled each frame; the cable counts as cut once it is inactive in the hierarchy.
        if (!cutable.activeInHierarchy && !cut) //Eğer kablo aktif değilse ve cut bool'u false ise
        {
            // Without this flag the fence trigger and sound would repeat every frame.
            cut = true; //Kablonun bu kodun yalnızca 1 kere çalışmasını istiyorum. O yüzden cut'ı aktifleştirip bir daha bu kod çalışmıyor.
            fence.GetComponent<Animator>().SetBool("open", true);
            AudioManager.Instance.PlaySound(AudioManager.Instance.cutterSound, 1f);
        }
    }
}
