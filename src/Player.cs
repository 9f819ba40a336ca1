/*
 * Moves the player's car from accelerometer or left/right input within ±limit on x, fires lasers
 * from a touch button, and runs a short spinning jump after coin pickups. It acts only while
 * LevelManager is in GAME and Working is true; Activate and Deactivate toggle Working and move the
 * car between its start position and x = 100. Pickups reach it through PlayerHitScanner. A crash
 * (ApplyDamage) spawns a wreck and starts LevelManager.CallGameEnd.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	private static Player instance;
	
	public CharacterController controller;
    public GameObject[] F_Wheels = new GameObject[4];
    public float wheelAcceleration = 10.0f;
	
	/// <summary>
	/// Sideways speed in units per second (32); Update also uses it to scale the lean angle.
	/// </summary>
	public float torqueAcceleration = 4.0f * 8; 
	
	public AudioSource motor_sound;
	public GameObject laser;
	public GameObject RagCar;
	
	/// <summary>
	/// The score; coins, sacks and AddExpCoin add 25, 100 and 15.
	/// </summary>
	public int Coins;
	public int Ammo;
		
	private Vector3 linearVector;
	
	public bool Working;

	public float maxrotor = 10;
	
	/// <summary>
	/// While firing, bulletsperClip is the remaining ammunition; bulletsLeft mirrors it, and Ammo
	/// copies bulletsLeft every frame.
	/// </summary>
	public int bulletsperClip = 25;
	/// <summary>
	/// Caps firing at 10 shots per 3-second window; resetTimer marks the end of the window.
	/// </summary>
	private int shotsFired;
	/// <summary>
	/// Set in Awake, as Unity lets no field initializer read the time; Update restarts the 3-second
	/// window.
	/// </summary>
	private float resetTimer;
	public int bulletsLeft;
	
	public AudioClip coinPickupSound;
	public Transform innerModel;
	/// <summary>
	/// Seconds of jump left; Jump sets it to 0.6.
	/// </summary>
	public float jumpTime;
	public float jumpSpeed = 3;
	bool jumpStart;

	public static Player Instance	{
		get {
			return instance;
		}
	}
	
	public float limit = 4.5f;
	
	void Awake() {
		instance = this;
		resetTimer = Time.time+3;
	}
	
	
	void Start () {
		Coins = 0;
		Ammo += bulletsperClip;
		bulletsperClip = 25;
	}
	
	void Update () {
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME && Working) {
		    PlayCarSound();		
			
			linearVector = Vector3.zero;
			
			// Accelerometer input takes priority: the keys are read only when it is exactly 0, and
			// left takes priority over right.
			if(InputManager.Instance.GetAccelerometer() != 0f) {
				linearVector.x = torqueAcceleration*InputManager.Instance.GetAccelerometer() * Time.deltaTime;
			} else if(InputManager.Instance.GetLeftPressed()) {
				linearVector.x += torqueAcceleration*Time.deltaTime;
			} else if(InputManager.Instance.GetRightPressed()) {
				linearVector.x -= torqueAcceleration*Time.deltaTime ;
			}

			if(Time.time > resetTimer)
			{
				shotsFired = 0;
				resetTimer = Time.time + 3;
			}

            // Firing needs the ammo button touched, fewer than 10 shots in the window and
            // ammunition left. At most one laser spawns per frame, half the car's z scale ahead of
            // its centre.
            if ((InputManager.Instance.GetTouchOn(GUIManager_Main.Instance.GUI_Ammo.pixelInset) == true) && (shotsFired < 10) && (bulletsperClip > 0))
			{
				Vector3 laser_position = new Vector3(transform.position.x, transform.position.y, transform.position.z +transform.localScale.z/2f);
   		    	Instantiate(laser, laser_position, Quaternion.identity);
				shotsFired ++;
				bulletsperClip --;
				bulletsLeft = bulletsperClip;
			}
			Ammo = bulletsLeft;		
			// The x limit only blocks a move that would take the player beyond it, so the player can
			// always steer back toward the centre.
			if(linearVector.x > 0 ) {
				if(transform.position.x + linearVector.x > limit ) {
					linearVector.x = 0;
				}
			}
			if(linearVector.x < 0 ) {
				if(transform.position.x + linearVector.x < -limit) {
					linearVector.x = 0;
				}
			}	
			
			
			foreach(var item in F_Wheels)
            {
                item.transform.Rotate(wheelAcceleration * (-100) * (Time.deltaTime), 0f, 0f, Space.Self);
            }
			
			if ( jumpTime > 0f ) 
			{
				jumpTime-= Time.deltaTime ;
				// linearVector is zeroed every frame, so this lifts the car by jumpSpeed units in
				// a single frame; after that only the per-frame gravity term moves it.
				if (!jumpStart)
				{
					 linearVector.y = jumpSpeed;
					jumpStart = true;
				}
				linearVector.x = 0;
				// At 360/0.6 degrees per second, the car turns one full roll over the 0.6 s jump.
				transform.Rotate(new Vector3(0f,0f,(Time.deltaTime*360f/0.6f))); 
				
				motor_sound.pitch = 1.8F;
				
			}else
			{
				// The lean is proportional to the fraction of full steering speed, so full left or
				// right gives ±maxrotor degrees; a move blocked by the limit gives no lean.
				transform.localRotation = Quaternion.Euler(0f,0f,maxrotor*(linearVector.x/(torqueAcceleration*Time.deltaTime)));
				motor_sound.pitch = 1.3F;
			}
			// Gravity is added to every frame's move, so the CharacterController is always pushed
			// down.
			linearVector.y +=  Physics.gravity.y * Time.deltaTime;
			
			controller.Move(linearVector);
		} else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			StopCarSound();
			// After a menu exit isStop is true, so the car stays where it is.
			if(LevelManager.Instance.isStop == false)
			{
				Deactivate();
			}
		}
	}
	
	public void ApplyDamage()
	{
		// The wreck flies out to the side of the road's centre (x = 0) that the player was on.
		RagDestruction item = ((GameObject)GameObject.Instantiate(RagCar, transform.position+new Vector3(0f,0.3f,0f), transform.rotation)).GetComponent<RagDestruction>();
		if(transform.position.x<0f) {
		item.SetVelocity(-15f,5f);
		}else
		{item.SetVelocity(15f,-5f);}
		// The coroutine runs on this Player component. Deactivate only moves the car and clears
		// Working, so the GameObject stays active and the coroutine keeps running.
		StartCoroutine(LevelManager.Instance.CallGameEnd());
		Deactivate();
	}
	

	public void AddCoin()
	{
		Coins = Coins + 25;
		if(Preferences.Instance.fxEnabled)
		{
			AudioSource.PlayClipAtPoint(coinPickupSound, Vector3.zero);
		}
	}
	
	public void AddSack()
	{
		Coins = Coins + 100;
	}
	
	public void  AddAmmo()
	{
		// Adds 10 shots and sets bulletsperClip to the new total, so the firing check sees them.
		bulletsLeft += 10;
		Ammo = bulletsLeft;
		bulletsperClip = Ammo;
	}
	
	public void AddExpCoin()
	{
		Coins = Coins + 15;
	}
	
	public void PlayCarSound()
	{
		if( (Preferences.Instance.musicEnabled == true) && (!motor_sound.isPlaying))
		{
			motor_sound.Play();
		}
	}
	
	public void StopCarSound()
	{
		motor_sound.Stop();
	}

	public void Activate()
	{
		Coins = 0;
		// Each run starts with 25 shots.
		bulletsperClip = 25;
		bulletsLeft = bulletsperClip;
		transform.position = new Vector3(0,-2,-6);
		Working = true;
	}
	
	public void Deactivate()
	{
		transform.position = new Vector3(100f,0,0);
		Working = false;
	}
	
	public void Jump()
	{
		jumpTime = 0.6f;
		jumpStart = false;
		Camera.main.GetComponent<CameraShake>().Shake();
	}
}
