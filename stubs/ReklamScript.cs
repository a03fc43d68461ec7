// Stand-in for the ad service: it shows no ad, and prints a line where an interstitial would show.
public class ReklamScript : UnityEngine.MonoBehaviour
{
    public static void InsterstitialGoster() => System.Console.WriteLine("ad: an interstitial would show here");
}
