/*
 * Scrolls the road texture at speedRoll during GAME. It keeps a pool of 14 roadside cacti on the
 * left and moves an inactive one to z = 350 every roadtimer seconds. After LOAD or GAMEOVER, the
 * first GAME frame lines the pool up again 30 units apart; stopTrees halts the cacti at game end.
 */
using UnityEngine;
using System.Collections.Generic;

public class Road : MonoBehaviour {
	public float size = 243;
	
	public MeshRenderer mesh ;
	public float speedRoll ;

	public GameObject cactus;
	
	public List<Cactus> o_left;
	
	private int index;
	private float timer;
	private bool hasCreated;
	private float roadtimer;
	private Vector3 position;
	private float treeSpeed;
	private GameObject item;
	
	private bool lefting = true;
	private bool treeInited = true;
	
	void Start() {
		o_left = new List<Cactus>();
		// Spawn interval in seconds; algebraically it equals mainTextureScale.y / (10·speedRoll),
		// so a scale of 10 and a speed of 1 give 1 s. It is computed once.
		roadtimer = size/(speedRoll*(size/mesh.material.mainTextureScale.y))/10f;
		mesh.material = new Material(mesh.material);
		// World units per texture unit (size / scale.y); multiplied by speedRoll, it gives the
		// cactus speed.
		treeSpeed = (size/mesh.material.mainTextureScale.y/1f);
		
		for ( index = 0; index<14; index++) 
		{
			// The cacti are made 20 units apart; initTrees re-spaces them 30 apart.
			position = new Vector3(-8.5f,-3f,350-index*20);
			item = GameObject.Instantiate(cactus, position, Quaternion.identity) as GameObject;
			o_left.Add(item.GetComponent<Cactus>());
		}
	}
	

	void Update() {
		
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{
			initTrees();
			timer+=Time.deltaTime;
         	if(timer>roadtimer)
			{
				Create(350,lefting);	
				timer = 0;
			}
			mesh.material.mainTextureOffset -= new Vector2(0f, speedRoll*Time.deltaTime);
			if(mesh.material.mainTextureOffset.y<-10)
			{
				mesh.material.mainTextureOffset += new Vector2(0f, 10f);	
			}
		
		}else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.LOAD) 
		{
			// Clearing treeInited makes the next GAME frame re-place the whole pool.
			treeInited = false;
		}else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER) 
		{
			treeInited = false;
		}
			
	}
	
	private void initTrees()
	{
		if (treeInited) 
		{
			return;
		}
		Debug.Log("initTrees");
		for (index = 0; index < o_left.Count; index++ ) 
		{
			o_left[index].Activate(new Vector3(-8.5f,-3f,350-index*30),speedRoll*treeSpeed);
		}
		treeInited = true;
	}
	
	/// <summary>
	/// Takes the first inactive cactus. The pool never grows, so if all are active this interval
	/// places none.
	/// </summary>
	private void Create(float zposition ,  bool lefting) 
	{
		hasCreated = false;
		for ( index = 0; index < o_left.Count; index ++) 
		{
			if(o_left[index].isActive==false)
			{
				o_left[index].Activate(new Vector3(-8.5f,-3f,zposition),speedRoll*treeSpeed);
				hasCreated = true;
				break;
			}
		}
	}
	
	public void stopTrees()
	{
		Debug.Log("stopTrees");
		
		for (index = 0; index < o_left.Count; index++ ) 
		{
			// Speed 0 freezes the cacti; initTrees sets their speed again on the next run.
			o_left[index].setSpeed(0f);
		}

	}
	
}
