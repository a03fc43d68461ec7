using UnityEngine;

/// <summary>
/// Bendy: she hunts the player through the house.
/// </summary>
public class Granny : MonoBehaviour
{
    public enum myEnum { idle }

    public myEnum grannyEnum;

    /// <summary>
    /// Points Bendy patrols; after a capture GameManager sends her to one of the first three.
    /// </summary>
    public Transform[] patrols;
}
