/*
 * Plays either the menu or the level music through two assigned AudioSources, stopping both before
 * starting one and leaving a track that is already playing untouched.
 * Preferences.Instance.musicEnabled gates playback, and when it is off both tracks stop. Awake
 * stores this object as the static Instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{

	public SoundManager()
	{
	}

	public static SoundManager Instance
	{
		get { return instance; }
	}

	
	// Use this for initialization
	void Start () 
	{
		if (!Menu)
		{
			Debug.LogError("Menu_Source not setted!");
		}
		
		if (!Level)
		{
			Debug.LogError("Level_Source not setted!");
		}
		
		AllStop();
	}
	
	public void PlayMenu()
	{
		if(Preferences.Instance.musicEnabled)
		{
			if( !Menu.isPlaying )
			{
				AllStop ();
				Menu.Play ();
			} 
			else 
			{
				return;
			}
		} 
		else 
		{
			AllStop ();
		}
	}
	
	public void PlayLevel()
	{
		if(Preferences.Instance.musicEnabled)
		{
			if(! Level.isPlaying)
			{
				AllStop ();
				Level.Play ();
			} 
			else 
			{
				return;
			}
		} 
		else 
		{
			AllStop();
		}
	}
	
	public void AllStop()
	{
		Menu.Stop ();
		Level.Stop ();
	}



	private static SoundManager instance;
	
	void Awake() 
	{
		// The last object to wake replaces any earlier one.
		instance = this;
	}
	
	public AudioSource Menu;
	public AudioSource Level;
}
