/*
 * Sets up the start of each day. Start hides the player's legs and the game-over panel, turns off
 * both MouseLook components, freezes PlayerMotor, starts STARTGAME and picks which jumpscare
 * objects show from GameManager.Instance.day. STARTGAME is public so GameManager can run it again
 * after a death, then fade in and hand control back to the player.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Her gün başında oyunu başlatan script.
/// </summary>
public class GameStarter : MonoBehaviour
{
    public GameObject jumpscare;
    public GameObject jumpscare2;
    public GameObject jumpscare3;

    /// <summary>
    /// Ekranın açılıp kararmasını sağlayan efekt.
    /// </summary>
    public GameObject faded;
    
    /// <summary>
    /// Başlangıç animasyonu olan kamera.
    /// </summary>
    public GameObject normalCam;

    public GameObject dayText;
    public GameObject gameOverPanel;
    public MouseLook mouseLookx;
    public MouseLook mouseLooky;
    public GameObject playerLeg;



    void Start()
    {
        playerLeg.SetActive(false);
        mouseLookx.enabled = false;
        gameOverPanel.SetActive(false);
        mouseLooky.enabled = false;
        StartCoroutine(STARTGAME());
        FindObjectOfType<PlayerMotor>().freeze = true;

        if (GameManager.Instance.day == 2 || GameManager.Instance.day == 5)
        {
            jumpscare.SetActive(true);
            jumpscare2.SetActive(true);
        }
        else
        {
            jumpscare.SetActive(false);
            jumpscare2.SetActive(faded);
        }

        // This check runs after the one above, so its jumpscare2 setting is the one that stands;
        // on day 2, jumpscare and jumpscare3's opposite give: jumpscare on, jumpscare3 off,
        // jumpscare2 off.
        if (GameManager.Instance.day == 1 || GameManager.Instance.day == 3 || GameManager.Instance.day == 4)
        {
            jumpscare3.SetActive(true);
            jumpscare2.SetActive(true);
        }
        else
        {
            jumpscare3.SetActive(false);
            jumpscare2.SetActive(false);
        }
    }

    public IEnumerator STARTGAME()
    {
        

        // Past day 5 this branch never yields or unfreezes, so the player stays frozen with the
        // game-over panel shown.
        if (GameManager.Instance.day > 5)
        {
            gameOverPanel.SetActive(true);
            dayText.SetActive(false);
        }
        else
        {
            dayText.SetActive(false); //Text böyleyse
            faded.SetActive(true);
            faded.GetComponent<Animator>().SetBool("open", true); //Ekran aksın
            // The waits total 4 seconds before the player can move: 2.5 before the breath sound, 1
            // before looking, 0.5 before moving.
            yield return new WaitForSeconds(2.5f);
            AudioManager.Instance.PlaySound(AudioManager.Instance.breath, 1);
            yield return new WaitForSeconds(1);
            mouseLookx.enabled = true;
            mouseLooky.enabled = true;
            yield return new WaitForSeconds(.5f);
            Destroy(normalCam.GetComponent<Animator>());
            FindObjectOfType<PlayerMotor>().freeze = false;
            playerLeg.SetActive(true);
            faded.SetActive(false);

        }
    }
}
