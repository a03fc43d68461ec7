using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Holds this scene's objects that GameManager uses after a capture, and hands them to the GameManager
/// that survives scene loads.
/// </summary>
public class GMObjectSaver : MonoBehaviour
{
    public Transform playerSpawnPoint;
    public Transform bendySpawnPoint;
    public Transform player;
    public Transform bendy;
    public PlayerMotor playerMotor;
    public MouseLook playerMouseLook;
    public GameObject bloodScreen;
    public GameObject normalCam;
    public GameObject deadCam;
    public Granny bendySc;

    void Start()
    {
        GameManager.Instance.objectSaver = this;
        GameManager.Instance.TakeAllObject();
    }
}
