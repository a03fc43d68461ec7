using UnityEngine;

/// <summary>
/// Kapı sistemlerinde 2 kapıdan 1inin daha az haritada gözükmesi için kullanılıyor.
/// </summary>
public class EasyMapDesigner : MonoBehaviour
{
    /// <summary>
    /// Yalnızca zor modda oynanması gereken kapılar.
    /// </summary>
    public GameObject[] closedObject;

    void Start()
    {
        // Needs EasyHardManager.Instance to exist before this Start; in hard mode the doors keep
        // their scene state.
        if (EasyHardManager.Instance.easy) //Kolay moddaysak
        {
            foreach (var item in closedObject) //Kolay modda gözükmemesi gereken kapılar.
            {
                item.SetActive(false);
            }
        }
    }
}
