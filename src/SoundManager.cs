/*
 * Plays named audio clips through one scene instance that is found by type on first use and then
 * cached. PlaySound scans the serialized name/clip list and plays the match as a one-shot at the
 * player's position with the given volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	[SerializeField]
	private GameObject player;
	[System.Serializable]
	public struct NamedAudio {
		public string name;
		public AudioClip audio;
	}
    [SerializeField]
    private NamedAudio[] audios;

    private static SoundManager audioManager;

    public static SoundManager instance
    {
        get
        {
            if (!audioManager)
            {
                audioManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;

                if (!audioManager)
                {
                    Debug.LogError("There needs to be one active audioManager script on a GameObject in your scene.");
                }
            }
            return audioManager;
        }
    }

	public static void PlaySound (string audio, float volume) {
		AudioClip a = null;
		// When several entries share a name, the last one in the array is used, since the loop
		// does not stop at the first match.
		foreach(NamedAudio s in instance.audios) {
			if (s.name == audio)
				a = s.audio;
		}
		AudioSource.PlayClipAtPoint(a, instance.player.transform.position, volume);
	}
}
