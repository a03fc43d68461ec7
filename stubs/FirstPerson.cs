// Stand-in for the first-person controller: it follows the keyboard and mouse, devices that are not
// here, so these only keep the switches that the scripts set.
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class PlayerMotor : UnityEngine.MonoBehaviour
    {
        public bool freeze;
    }
}

public class MouseLook : UnityEngine.MonoBehaviour
{
}
