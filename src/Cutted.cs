using UnityEngine;

/// <summary>
/// Mutfaktaki çok fenalığı kesmek için alevlii cihazı tutan asker bunu kullanıyor.
/// </summary>
public class Cutted : MonoBehaviour
{
    //Mutfaktaki askerin sol elinde.

    public SecretCam myCam;



    void Start()
    {

    }

    
    /// <summary>
    /// Only forwards to myCam, which must be assigned in the scene.
    /// </summary>
    public void cutted() //Reelinin sonunda asker alevlii aletle bu methodu çağırıyor.
    {
        myCam.CUTTED();
    }
}
