using UnityEngine;

/// <summary>
/// The hidden camera in the kitchen.
/// </summary>
public class SecretCam : MonoBehaviour
{
    /// <summary>
    /// Called through Cutted.cutted at the end of the soldier's cutting: the camera goes down.
    /// </summary>
    public void CUTTED()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.cameraDown, 1f);
        gameObject.SetActive(false);
    }
}
