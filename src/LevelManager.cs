/*
 * Runs the level loop. Pools of enemy cars and pickups are filled in Awake, grown when no slot is
 * free, and reused by moving an inactive object to a spawn row ahead of the player. Update steps a
 * LOAD → GAME → GAMEOVER machine, but only while Main is in its GAME state. In GAME a timer calls
 * createCars, which picks a spawn pattern from callArray, places enemies in its lanes and sends
 * its pickup lanes through CallAddOn. CallGameEnd is started on a crash: it saves the score,
 * freezes the scene and then switches Main to GAMEOVER.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LevelManager : MonoBehaviour {
	/// <summary>
	/// Used as the base for Mathf.Log, so the difficulty curves in createCars are natural
	/// logarithms.
	/// </summary>
	public const float EulerNumber = 2.71828175F;
	
	/// <summary>
	/// Set in Awake; Player, PowerUp, RagDestruction and Road read levelstate through Instance.
	/// </summary>
	private static LevelManager instance;
	
	public LevelStates levelstate;
	
	public Road road;
	/// <summary>
	/// Road scroll speed captured in Start and restored on each LOAD, because CallGameEnd sets
	/// road.speedRoll to 0.
	/// </summary>
	private float roadspeed;	
	
	public GameObject player;
	
	public GameObject[] enemys;
	
	public GameObject add_clock;
	public GameObject add_coin;
	public GameObject add_sack;
	public GameObject add_ammo;
	
	public CallArray[] callArray;
	
	/// <summary>
	/// The z coordinate of the row where enemies and pickups are placed.
	/// </summary>
	public float spawndistance = 40;
	public float spawntimed;
	/// <summary>
	/// spawntimed adds up frame time, and a wave spawns when it reaches spawntimer; spawntimer is 2
	/// s after a fresh start and createCars then shortens it as coins grow.
	/// </summary>
	public float spawntimer ;
	
	private int randomarray;
	private int randomenemy;
	/// <summary>
	/// lastarray and lastenemy stop createCars from picking the same pattern or car model twice in
	/// a row.
	/// </summary>
	private int lastarray;
	private int lastenemy;
	/// <summary>
	/// addcall counts CallAddOn calls so that only every third call spawns; addon counts pickups
	/// spawned since the last sack.
	/// </summary>
	private int addcall;
	private int addon;
	
	private int i;
	private int index;
	private float speed;
	private Vector3 position;
	private bool hasCreated;
	
	private Player mplayer;
	

	private List<Enemy> enemies;
	private List<PowerUp> coins;
	private List<PowerUp> sacks;
	private List<PowerUp> ammo;
	
	private int enemieslast;
	/// <summary>
	/// coinslast, sackslast and ammolast hold the index last activated in each pool. CallAddOn
	/// skips that slot when looking for a free one; if it is the only free slot, a new instance is
	/// added instead.
	/// </summary>
	private int coinslast;
	private int clockslast;
	private int sackslast;
	private int ammolast;
	
	public enum LevelStates 
	{
		LOAD,
		GAME,
		GAMEOVER,
	}
	
	/// <summary>
	/// A PowerUp returns itself to its pool once its z falls below this.
	/// </summary>
	public static int disablerPoint = -23;

	public static LevelManager Instance 
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Set when the player leaves for the menu. The next LOAD then resumes without reactivating the
	/// player or reinitialising the cars, and Player and PowerUp skip their deactivation in
	/// GAMEOVER while it is set.
	/// </summary>
	public bool isStop;
	void Awake () 
	{
		addon = 0;
		addcall = 0;
		
		instance = this;
		// x = 50 lies far outside the player's ±4.5 steering range, so newly made pool objects
		// wait there until Activate moves them.
		position = new Vector3(50,0,0);
		// Basics
		enemies = new List<Enemy>();
		coins = new List<PowerUp>();
		sacks = new List<PowerUp>();
		ammo = new List<PowerUp>();
		
		//instantiate player
		mplayer = ((GameObject)GameObject.Instantiate(player, new Vector3(0f, -2f, -6), Quaternion.identity)).GetComponent<Player>();
		// The player is created at its start position but parked at once; the first LOAD activates
		// it.
		mplayer.Deactivate();

		// The 19 pre-made enemies cycle through the enemys prefabs in order (with 3 prefabs: 0, 1,
		// 2, 0, 1, …); enemys must not be empty.
		randomenemy = 0;
		// instantiate Enemys
		for (int i = 0; i < 19; i++) 
		{
			enemies.Add( ((GameObject)GameObject.Instantiate( enemys[randomenemy] , position ,Quaternion.identity)).GetComponent<Enemy>());
			randomenemy++;
			if(randomenemy== enemys.Length){ randomenemy = 0;}
		}
		// instantiate coins
		for ( index  = 0; index < 3; index ++) 
		{
			// Starting pool sizes are 3 coins, 2 sacks and 2 ammo; CallAddOn adds more when no
			// suitable slot is free.
			coins.Add( ((GameObject) GameObject.Instantiate(add_coin , position ,Quaternion.identity)).GetComponent<PowerUp>());
		}
		// instantiate sacks
		for ( index = 0; index < 2; index ++) 
		{
			sacks.Add( ((GameObject)GameObject.Instantiate(add_sack , position ,Quaternion.identity)).GetComponent<PowerUp>());			
		}

		for ( index = 0; index < 2; index ++) 
		{
			ammo.Add( ((GameObject) GameObject.Instantiate(add_ammo , position ,Quaternion.identity)).GetComponent<PowerUp>());			
		}

	}
	
	// Use this for initialization
	void Start () {
		levelstate = LevelStates.LOAD;
		roadspeed = road.speedRoll;
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing here advances while Main is in another state, such as the menu.
		if (Main.Instance.mainstate == Main.MainStates.GAME)
		{
			switch (levelstate) 
			{
				case LevelStates.LOAD:
                    {
					spawntimed = 0f;
					road.speedRoll = roadspeed;
					levelstate = LevelStates.GAME;
                        // When isStop is set, this LOAD is a return from the menu, so the player
                        // and cars are left as they were.
                        if (isStop)
                        {
                            isStop = false;
                        }else
                        {
					// On a fresh run the first wave comes after 2 s, the player is reset and
					// activated, and the enemies and water animation are restarted.
					spawntimer =2f;
					mplayer.Activate();
					initCars();
                        }
				    }break;
				case LevelStates.GAME:
				{
					spawntimed += Time.deltaTime;
					if(spawntimed >= spawntimer)
					{
						createCars();
						spawntimed = 0f;
					}

					// The menu button ends the run without recording a score: Main goes to MENU
					// and isStop marks the pause.
					if ( InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_MenuReturn.pixelInset) == true ) 
					{
						Main.Instance.mainstate = Main.MainStates.MENU;
						isStop = true;
						levelstate = LevelStates.GAMEOVER;
						
					}
				}
				break;
				case LevelStates.GAMEOVER:
				{
					// GAMEOVER is held until Main is back in GAME and then passes straight to
					// LOAD; meanwhile Player, PowerUp, Road and RagDestruction react to it.
					levelstate = LevelStates.LOAD;
				}
				break;	
			}
		}		
	}

	/// <summary>
	/// Only every third call spawns anything. Coins are spawned and counted in addon; after 8 coins
	/// the next spawn is ammo, which counts too; at 12 a sack, which resets addon to 0.
	/// </summary>
	public void CallAddOn(Vector3 position)
	{
		addcall++;
		if(addcall>=3)
		{
			// Traced over the pickup spawns: addon 0–7 give coins, 8 gives ammo, 9–11 give coins
			// and 12 gives a sack. Each cycle is therefore 8 coins, 1 ammo, 3 coins and 1 sack,
			// and since only every third call spawns, a cycle takes 39 calls.
			if(addon>=12)
			{
				hasCreated = false;
				for ( index  = 0; index < sacks.Count; index ++) 
				{
					// A slot qualifies only if it is inactive and is not the one used last time.
					if(sacks[index].isActive==false&&sackslast!=index)
					{
						sacks[index].Activate(position);
						hasCreated = true;
						sackslast = index;
						break;
					}
				}
				// When no slot qualifies, the pool grows by one new instance, which is activated
				// at once.
				if(hasCreated==false)
				{
					sacks.Add( ((GameObject)GameObject.Instantiate(add_sack , position ,Quaternion.identity)).GetComponent<PowerUp>() );
					index = sacks.Count - 1;
					sacks[index].Activate(position);
				}
				addon = 0;
			}else if(addon==8)
			{
				hasCreated = false;
				for ( index  = 0; index < ammo.Count; index ++) 
				{
					if(ammo[index].isActive==false&&ammolast!=index)
					{
						ammo[index].Activate(position);
						hasCreated = true;
						ammolast = index;
						break;
					}
				}
				if(hasCreated==false)
				{
					ammo.Add( ((GameObject)GameObject.Instantiate(add_ammo , position ,Quaternion.identity)).GetComponent<PowerUp>() );
					index = ammo.Count - 1;
					ammo[index].Activate(position);
				}
				addon++;
			}else
			{
				hasCreated = false;
				for ( index  = 0; index < coins.Count; index ++) 
				{
					if(coins[index].isActive==false&&coinslast!=index)
					{
						coins[index].Activate(position);
						hasCreated = true;
						coinslast = index;
						break;
					}
				}
				if(hasCreated==false)
				{
					coins.Add( ((GameObject)GameObject.Instantiate(add_coin , position ,Quaternion.identity)).GetComponent<PowerUp>() );
					index = coins.Count - 1;
					coins[index].Activate(position);
				}	
				addon++;
			}
			addcall = 0;
		}
	}
	
	public void createCars()
	{
        // random array
		randomarray = Random.Range(0,  callArray.Length);
		// The int overload of Random.Range excludes its upper bound, so the pick is 0 to Length−1.
		// A repeat of the last pattern is bumped to the next one, wrapping to 0.
		if(randomarray == lastarray)
		{
			randomarray++;
			if( randomarray ==  callArray.Length ) { randomarray = 0;}
		}
		
		lastarray = randomarray;
		
		if ( callArray[randomarray].enemy_position.Length > 0) 
		{
			
			for (i = 0; i < (callArray[randomarray].enemy_position.Length); i++) 
			{
			    // The same no-repeat rule applies to car models. This choice only matters when the
			    // pool must grow, because a reused enemy keeps its own model.
			    randomenemy = Random.Range(0,enemys.Length);	
				if(randomenemy == lastenemy){ randomenemy++; if(randomenemy== enemys.Length){ randomenemy = 0;}}
			   
				lastenemy = randomenemy;
				
				hasCreated = false;
				
				// Enemy speed grows with ln(1 + Coins/50). At 0 coins the base is 32; at 50 coins
				// it is 32 + 3·ln 2 ≈ 34.08. The base is then scaled by a random factor from 1 to
				// 1.25.
				speed = ((32f)+((3f)*Mathf.Log(1f+(Player.Instance.Coins/50f),EulerNumber)))*Random.Range(1f,1.25f);
				position = new Vector3(callArray[randomarray].enemy_position[i] , 0 , spawndistance);
                // The first inactive enemy is reused; unlike the pickups, there is no skip of the
                // last-used slot.
                for (index = 0; index < enemies.Count; index++)
                { 
                    if (enemies[index].isActive == false)
                    {
				       enemies[index].Activate(position , speed);
				       hasCreated = true; 
                       break;              
                    }                        
                }
				
				if(hasCreated == false) 
				{
					enemies.Add( ((GameObject)GameObject.Instantiate( enemys[randomenemy], position , Quaternion.identity)).GetComponent<Enemy>());
					index = enemies.Count - 1;  
					enemies[index].Activate(position , speed);
				   
				}

				// The interval shrinks as coins grow: 0.8 s at 0 coins and about 0.70 s at 50
				// coins (0.8 − 0.15·ln 2). It is only set when the pattern has enemy lanes.
				spawntimer = 0.8f-((0.15f)*Mathf.Log(1f+(Player.Instance.Coins/50f),EulerNumber));
				
				
				
			}
		}
		// Each pickup lane goes through CallAddOn, so its every-third-call counter decides whether
		// anything appears there.
		if ( callArray[randomarray].addcall_position.Length > 0) 
		{
			for (i = 0; i < (callArray[randomarray].addcall_position.Length); i++) 
			{
				CallAddOn(new Vector3(callArray[randomarray].addcall_position[i] , 0 , spawndistance));
			}	
		}
	}
	
	/// <summary>
	/// Started by Player.ApplyDamage. It records and saves the score and stops the road, enemies,
	/// trees and water; after 1 s it moves Main to GAMEOVER.
	/// </summary>
	public IEnumerator CallGameEnd()
	{
		
		Preferences.Instance.InsertScore(Player.Instance.Coins);
		Preferences.Instance.SaveConfigs();
		road.speedRoll =  0f;
		
		StopAllCars();
		road.stopTrees();
		
		Material bWaterMat = GameObject.Find("Water").GetComponent<MeshRenderer>().material;
		bWaterMat.SetVector("WaveSpeed",new Vector4(0,0,0,0));
		
		
		yield return new WaitForSeconds(1f);
		
		Main.Instance.mainstate = Main.MainStates.GAMEOVER;

        // Random.Range(0, 2) returns 0 or 1, so ads are shown on about half of game overs.
        if (Random.Range(0, 2) == 0)
        {
            Main.Instance.ShowAds();
        }
        
        // After a crash isStop is false, so setting GAMEOVER here makes the player and pickups
        // deactivate on their next Update.
        levelstate = LevelStates.GAMEOVER;
		if (Main.Instance.PaidVersion)
		 {
			Social.ReportScore(Player.Instance.Coins, "YOUR_PAID_LEADERBOARD_ID", Reportscorecallback);
		} else 
		{
			Social.ReportScore(Player.Instance.Coins, "YOUR_FREE_LEADERBOARD_ID", Reportscorecallback);
		}
	}
	
	public void StopAllCars()
	{
		foreach (var item in enemies)
		{
			item.stopCars();
		}
	}
	
	public void initCars()
	{
		foreach (var item in enemies)
		{
			item.init(350);
		}
		
		// Restarts the water waves that CallGameEnd stopped by setting WaveSpeed to zero.
		Material bWaterMat = GameObject.Find("Water").GetComponent<MeshRenderer>().material;
		bWaterMat.SetVector("WaveSpeed",new Vector4(0,500,0,1000));
	}

	/// <summary>
	/// Callback for Social.ReportScore; its result is ignored.
	/// </summary>
	void Reportscorecallback (bool success) {}
}
