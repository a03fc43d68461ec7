using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Odun ve altın anahtar bulunduğunda oyunu bitirip EndGame sahnesini açan script.
/// </summary>
public class EndGameManager : MonoBehaviour
{
    public bool wood;
    public bool goldenKey;
    bool endGame;
    /// <summary>
    /// The game scene the end was reached from; RestartGame runs in the EndGame scene, so it loads this one.
    /// </summary>
    static int gameScene;

    void Start()
    {
        endGame = wood = goldenKey = false;
    }


    void Update()
    {
        if (wood && goldenKey && !endGame) //Bu boollar true yapılınca endgame sahnesine geçiliyor
        {
            // The flags stay true, so this guard keeps the scene load from repeating each frame.
            endGame = true;
            gameScene = SceneManager.GetActiveScene().buildIndex;
            SceneManager.LoadScene("EndGame");
        }
    }

    /// <summary>
    /// Endgame sahnesinde gözüken 3 buttonun 3.sü Restart the game olarak gözüküyor. Bunu 1 kere çağırırsak bağlı olduğu buttona da eklememiz lazım.
    /// </summary>
    public void RestartGame()
    {
        // GameManager survives scene loads, so day must be reset by hand.
        GameManager.Instance.day = 1;
        SceneManager.LoadScene(gameScene);
    }
}
