/*
 * Registers itself as the static instance on wake and applies Volume to its audio source.
 */
using UnityEngine;

#pragma warning disable 612
#pragma warning disable 618

public class MusicManager : MonoBehaviour {
    public static MusicManager Instance = null;

    public float Volume = 1f;

    void Awake() {
        Instance = this;
        audio.volume = Volume;
    }
}
