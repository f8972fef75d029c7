/*
 * Plays the game's sound effects through two audio sources. Most effects use PlayOneShot on
 * source, so they can overlap without changing its clip. Collision, drill and cutter instead set
 * source.clip and call Play, and their stop methods call Stop on source. source1 is only stopped
 * here, by stopbackgroundmusic.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource source;
	public AudioSource source1;
	public AudioClip buttonClip;
	public AudioClip horn;
	public AudioClip gameoverclip;
	public AudioClip gamecompleteclip;
	public AudioClip collision;
	public AudioClip carbreak;
	public AudioClip BlastSound;
	public AudioClip drillSound;
	public AudioClip cuttersound;
    public AudioClip firesound;
    public AudioClip metalfiresound;
    public AudioClip texttype;
    public AudioClip civildeath;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void BlastSoundPlay()
	{
		source.PlayOneShot (BlastSound);
	}
	
	public void hornSound()
	{
		UnityEngine.MonoBehaviour.print ("horn sound play");
		source.PlayOneShot (horn);
	}
	
	public void playClickSound()
	{
		source.PlayOneShot (buttonClip);
	}
	
	public void playGameOverClip()
	{
		source.PlayOneShot (gameoverclip);
	}
	
	
	public void playGameCompClip()
	{
		source.PlayOneShot (gamecompleteclip);
	}
	
	
	public void playCollision()
	{
		UnityEngine.MonoBehaviour.print ("on play sound");
		// Assigning the clip and calling Play restarts source from the start of the collision
		// clip, cutting off any drill or cutter clip set there before.
		source.clip = collision;
		source.Play ();
		
	}
	
	public void stopbackgroundmusic()
	{
		source1.Stop ();
	}
	
	public void StopCollisionSound()
	{
		UnityEngine.MonoBehaviour.print ("on stop sound");
		// Stop halts source whatever its clip is. Assigning collision first does not limit the
		// stop to the collision sound, so this also stops a playing drill or cutter clip.
		source.clip = collision;
		source.Stop ();
		
	}
	
	public void playCarBreak()
	{
		source.PlayOneShot (carbreak);
	}


	public void drillSoundPlay()
	{
		source.clip = drillSound;
		source.Play ();
		
	}

	public void cutterSoundPlay()
	{
		source.clip=cuttersound;
		source.Play();
	}
	public void drillSoundStop()
	{
		source.clip=drillSound;
		source.Stop();
	}

	public void cutterSoundStop()
	{
		source.clip=cuttersound;
		source.Stop();
	}

    public void FireSound()
    {
        source.PlayOneShot(firesound);
    }

    public void MetalFireSound()
    {
        source.PlayOneShot(metalfiresound);
    }

    public void TextTypingSound()
    {
     source.PlayOneShot(texttype);
    }


    public void CivilianDeathSound()
    {
        source.PlayOneShot(civildeath);
    }


}
