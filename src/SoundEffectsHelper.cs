/*
 * Gives the scene one method per sound effect, each handing its own clip to
 * AudioSource.PlayClipAtPoint at the helper's position. Awake stores the newest instance in the
 * static Instance, so callers must wait until an Awake has run, and a second helper would replace
 * the first.
 */
using UnityEngine;

/// <summary>
/// Plays the scene's sound effects at the helper's position; the one instance is reached through
/// Instance.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {
    public static SoundEffectsHelper Instance;
    /// <summary>
    /// Each clip here feeds exactly one Make method below.
    /// </summary>
    public AudioClip stepEnemySound, nesSound0, nesSound3, nesSound5, nesSound6, nesSound10, nesSound11, nesSound14, nesSound16;

    void Awake() {
        Instance = this;
    }

    public void MakeStepEnemySound() { MakeSound(stepEnemySound); }
    public void MakeNesSound0Sound() { MakeSound(nesSound0); }
    public void MakeNesSound3Sound() { MakeSound(nesSound3); }
    public void MakeNesSound5Sound() { MakeSound(nesSound5); }
    public void MakeNesSound6Sound() { MakeSound(nesSound6); }
    public void MakeNesSound10Sound() { MakeSound(nesSound10); }
    public void MakeNesSound11Sound() { MakeSound(nesSound11); }
    public void MakeNesSound14Sound() { MakeSound(nesSound14); }
    public void MakeNesSound16Sound() { MakeSound(nesSound16); }

    private void MakeSound(AudioClip originalClip) {
        AudioSource.PlayClipAtPoint(originalClip, transform.position);
    }
}
