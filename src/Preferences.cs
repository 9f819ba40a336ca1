/*
 * Keeps the sound settings and a top-three score table in memory and stores them in PlayerPrefs
 * under fixed keys. Awake loads them and writes defaults when any key is missing. InsertScore
 * changes the table in memory, and SaveConfigs writes it back.
 */
using UnityEngine;

public class Preferences : MonoBehaviour {
	private const string fxkey = "fxenabled";
	private const string musickey = "musicenabled";
	private const string scorekey = "score_";
	
	private static Preferences instance;
	
	public int lastScore;
	public bool musicEnabled;
	public bool fxEnabled;
	public int gamecenterscore = 0;
	/// <summary>
	/// Kept highest first by InsertScore and stored as score_0 to score_2.
	/// </summary>
	public int[] score = new int[3];
	
	public static Preferences Instance 
	{
		get 
		{
			return instance;
		}
	}


	void Awake () 
	{
		instance = this;
		
		LoadConfigs();
	}
	
	public void LoadConfigs()
	{	
		// If even one key is missing, every value is reset: both sounds on, and the current score
		// array written out.
		if( CheckConfigs() == true)
		{
			// Any stored value other than 1 reads as disabled.
			fxEnabled = (PlayerPrefs.GetInt(fxkey)==1)?true:false;
			musicEnabled =  (PlayerPrefs.GetInt(musickey)==1)?true:false;
			for (int i = 0; i < score.Length; i++) 
			{
				score[i] = PlayerPrefs.GetInt(scorekey+i.ToString());
			}
		}else
		{
			fxEnabled = true;
			PlayerPrefs.SetInt(fxkey, 1);
			musicEnabled = true;
			PlayerPrefs.SetInt(musickey, 1);
			for (int i = 0; i < score.Length; i++) 
			{
				PlayerPrefs.SetInt(scorekey+i.ToString() , score[i] );
			}
		}
	}
	
	public bool CheckConfigs()
	{
		bool fx =PlayerPrefs.HasKey(fxkey);
		bool music =PlayerPrefs.HasKey(musickey);
		bool scoreB = true;
		for (int i = 0; i < score.Length && scoreB == true; i++) 
		{
			if( PlayerPrefs.HasKey(scorekey+i.ToString()) == false)
			{
				scoreB = false;
			}
		}
		return fx&&music&&scoreB;
	}
	
	public void SaveConfigs() {
	
		if(fxEnabled == true) { PlayerPrefs.SetInt(fxkey, 1); } else { PlayerPrefs.SetInt(fxkey, 0);} 
		if(musicEnabled == true) { PlayerPrefs.SetInt(musickey, 1); } else { PlayerPrefs.SetInt(musickey, 0);} 
		
		for (int i = 0; i < score.Length; i++) 
		{
			PlayerPrefs.SetInt(scorekey+i.ToString(),score[i]);
		}
		
	}
	
	
	
	public void InsertScore( int insertion ) 
	{
		int i =0;
		bool inserted = false;
		// Finds the first entry strictly below the new score, shifts the lower entries down one
		// place and drops the last. For example, [300, 200, 100] with 250 gives [300, 250, 200]. A
		// score equal to an entry goes after it, and one above no entry is not kept.
		while (inserted==false && i<score.Length )
		{
			if(score[i]<insertion)
			{
				for (int e = score.Length-1; e> i; e--) 
				{
					score[e] = score[e-1];
				}
				score[i] = insertion ;
				inserted=true;
			}
			i++;
		}
		
		// lastScore is recorded whether or not the score made the table.
		lastScore = insertion;
	}
}
