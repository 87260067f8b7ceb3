using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public AudioSource aSource;

	void Start()
    {

    }

	// Update is called once per frame
	void Update()
    {
	}

    /// <summary>
    /// Replaces any clip already playing on the shared source, so only one effect sounds at a time.
    /// </summary>
    public void PlaySingle(AudioClip _clip)
    {
        this.aSource.clip = _clip;
        this.aSource.Play();
    }
}
