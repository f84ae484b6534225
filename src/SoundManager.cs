/*
 * Plays the AudioSource on the object named SoundManager as the click sound, found by name on each
 * call.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static void PlayClick()
    {
        GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
    }
}
