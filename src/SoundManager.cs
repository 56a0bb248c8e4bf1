/*
 * Keeps a single audio service across scenes: the first instance survives loads and later ones
 * destroy themselves, so Instance stays the first. Its clips for menus, game results and race
 * start lights each play as one-shots on the attached audio source, and On mutes or unmutes
 * everything through the global listener volume and saves the choice.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager Instance = null;

    public float Volume = 1f;

    [Header("Menus")]
    public AudioClip ButtonClick;
    public AudioClip DoorOpen;
    public AudioClip DoorClose;
    public AudioClip StartEngine;
    public AudioClip Upgrade;
    public AudioClip Woosh;
    public AudioClip Coin;

    [Header("Game Effects")]
    public AudioClip GameWin;
    public AudioClip GameFail;
    public AudioClip GameCompleted;
    public AudioClip GamePickup;

    [Header("Racing Semaphore")]
    public AudioClip SemaphoreStart;
    public AudioClip SemaphoreLight;
    public AudioClip SemaphoreGo;

    void Awake() {
        if(Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            audio.volume = Volume;
            // Restores the saved mute choice; a missing key defaults to 1, so sound starts on.
            AudioListener.volume = PlayerPrefs.GetInt("sound", 1) > 0 ? 1f : 0f;
        } else {
            Destroy(gameObject);
        }
    }

    public bool On {
        set {
            // Returns early when nothing would change, avoiding a needless save; here only a
            // volume of exactly 1 counts as on.
            if(value == (AudioListener.volume == 1f))
                return;

            AudioListener.volume = value ? 1f : 0f;
            // Writes 1 for on and 0 for off, the values Awake reads back.
            PlayerPrefs.SetInt("sound", (int)AudioListener.volume);
            PlayerPrefs.Save();
        }
        get {
            return AudioListener.volume > 0;
        }
    }

    public void PlayClick() {
        // One-shots overlap other clips on the same source instead of cutting them off.
        audio.PlayOneShot(ButtonClick);
    }

    public void PlayDoorOpen() {
        audio.PlayOneShot(DoorOpen);
    }

    public void PlayDoorClose() {
        audio.PlayOneShot(DoorClose);
    }

    public void PlayStartEngine() {
        audio.PlayOneShot(StartEngine);
    }

    public void PlayUpgrade() {
        audio.PlayOneShot(Upgrade);
    }

    public void PlayWoosh() {
        audio.PlayOneShot(Woosh);
    }

    public void PlayCoin() {
        audio.PlayOneShot(Coin);
    }

    public void PlaySemaphoreStart() {
        audio.PlayOneShot(SemaphoreStart);
    }

    public void PlaySemaphoreGo() {
        audio.PlayOneShot(SemaphoreGo);
    }

    public void PlaySemaphoreLight() {
        audio.PlayOneShot(SemaphoreLight);
    }

    public void PlayGameWin() {
        audio.PlayOneShot(GameWin);
    }

    public void PlayGameFail() {
        audio.PlayOneShot(GameFail);
    }

    public void PlayGameCompleted() {
        audio.PlayOneShot(GameCompleted);
    }

    public void PlayGamePickup() {
        audio.PlayOneShot(GamePickup);
    }
}
