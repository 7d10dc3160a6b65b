/*
 * Moves the runner each frame while the game is playing: forward at speed along z and sideways
 * toward the x of the current lane, with gravity, a cap on falling speed and a height clamp. Swipe
 * handlers change the lane or start a jump or roll, and animation changes are handed to
 * PlayerAnimationController through delayed PlayRunAnimation calls. PlayerPowerManager's jetpack
 * flags turn off gravity, add lift and block jumps and rolls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
public class PlayerScript : MonoBehaviour {
	public static PlayerScript instance;

	Transform myTransform; //To increase performance, avoid using transform.position = xx ; instead use myTransform.position = xx; at run time.
	private Vector3 moveDirection = Vector3.zero; //The vector3 which at the end defines to which position the object will move.
	
	internal int currentLane = 1; //The current lane your player is.
	internal int previousLane; //The previous lane your player was in.
	
	public GameObject playerFBX;
	public GameObject[] players;
	public GameObject[] jetPackPlane;
	public GameObject magnetObject;
	public GameObject jetPackObject;
	
	public bool slideDown;
	
	internal float baseHeight; //The baseline height.
	
	public CharacterController controller; //The character controller object which controls the player and helps in defining isGrounded
	public float speed; //the forward pushing speed.
	public bool isGrounded; //Is the character currently grounded.
	public float maxSpeed;
	
	internal int isJetPackActive;
	internal bool isRolling;
	
	

	public Vector3 playerPos;
	
	public Material CurrentFlyingPlayerActive;

	public List<Texture> Colors;
	
	
	public float yPos;
	
	float gravity;
	
	internal bool hasJumpedFromGround;
	
	bool jumpJustPressed;
	
	internal float speedBoostDueToJetPack = 1f;
	Hashtable hash;
	
	
	void Awake() 
	{
		instance = this;
		//Fetch the transform.
		myTransform = transform;
	}
	
	// Use this for initialization
	void Start ()
	{
		// PlayerSelect 3 uses the second model and jetpack plane; any other value uses the first.
		if(GameManager.Instance.gameStats.PlayerSelect == 3)
		{
			playerFBX = players[1];
			jetPackObject = jetPackPlane[1];
			playerFBX = players[1];
			players[1].SetActive(true);
			players[0].SetActive(false);
		}
		else
		{
			playerFBX = players[0];
			jetPackObject = jetPackPlane[0];
			players[0].SetActive(true);
			
		}
		
		jetPackObject.SetActive(false);
		
		previousLane = currentLane; //we set both values same to make the swipe start at the exact same position.
		
		gravity = GameManager.Instance.gravity;
		speed = GameManager.Instance.playerStartSpeed;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Game.gameState != Game.GameState.Playing)
			return;

		isGrounded = controller.isGrounded;
		
		if(controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled)
			baseHeight = myTransform.position.y;
		
		
		// Motion is rebuilt only on the ground, so a jump keeps its velocity in the air;
		// jumpJustPressed skips one rebuild so the jump impulse added in UpSwiped survives the
		// frame it was added.
		if (controller.isGrounded && jumpJustPressed == false)
		{
			// For example, with speed 40 and jetpack boost 1.5, y = 0.8 × 1.5 × 40 = 48 and z =
			// 1.5 × 40 = 60 units per second, before rotation by the player's facing.
			moveDirection = new Vector3(0f, isJetPackActive * 0.8f * speedBoostDueToJetPack, 1f * speedBoostDueToJetPack);
			moveDirection = myTransform.TransformDirection(moveDirection);
			moveDirection *= speed;
		}
		jumpJustPressed = false;
		
		//Apply gravity
		if(!PlayerPowerManager.instance.isJetpackEnabled)
			moveDirection.y -= gravity * Time.deltaTime;
		
		// Falling speed is capped at 80 units per second.
		moveDirection.y = Mathf.Max(-80,moveDirection.y);
		yPos = moveDirection.y;
		// Move the controller
		controller.Move(moveDirection * Time.deltaTime);
		
		
		// The lane index, 0 to 2, picks the target x from lanePositions, and the player slides
		// toward it at playerLeftRightSpeed.
		myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(GameManager.Instance.lanePositions[currentLane], myTransform.position.y, myTransform.position.z), GameManager.Instance.playerLeftRightSpeed * Time.deltaTime);
		
		//Get account for jetpack
		
		myTransform.position = new Vector3(myTransform.position.x, Mathf.Clamp(myTransform.position.y, 0f, GameManager.Instance.jetPackHeight), myTransform.position.z);
		
		if(hasJumpedFromGround && controller.isGrounded)
		{
			hasJumpedFromGround = false;
			// After a fast air roll gravity is still 1000, so the roll's own delayed
			// PlayRunAnimation handles the animation instead.
			if(gravity == GameManager.Instance.gravity)
			{
				PlayerAnimationController.instance.PlayRunAnimation ();
			}
			
			PlayerPowerManager.instance.isJetPackJustTurnedOff = false;
			gravity = GameManager.Instance.gravity;
		}
	}
	
	internal void UpSwiped()
	{
		// No jump is allowed while flying or until the first landing after the jetpack ends.
		if(PlayerPowerManager.instance.isJetpackEnabled || PlayerPowerManager.instance.isJetPackJustTurnedOff)
			return;
		

		if (!controller.isGrounded) {
		
			return;
		
		}
		
		SoundManager.Instance.Play_OneShot (SoundManager.Instance._jumpSound);
		jumpJustPressed = true;
		moveDirection.y += GameManager.Instance.jumpHeight;
		
		PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");
		playerFBX.GetComponent<Animation>().Play ("Jump");
		playerFBX.GetComponent<Animation>().Stop ("Run");
		hasJumpedFromGround = true;
	}
	
	public void WaitSlide()
	{
			slideDown = false;
	}
	
	
	internal void DownSwiped()
	{

		if(PlayerPowerManager.instance.isJetpackEnabled || PlayerPowerManager.instance.isJetPackJustTurnedOff)
			return;

		if(playerFBX.GetComponent<Animation>().IsPlaying("Flying") == false)
		{
			
			SoundManager.Instance.oneshot.Stop();
			SoundManager.Instance.Play_OneShot (SoundManager.Instance._jumpSound);

			if(!controller.isGrounded)
			{
				// Rolling in the air raises gravity to 1000 so the player drops fast; normal
				// gravity returns on landing.
				gravity = 1000f;
			}
			slideDown = true;
			isRolling = true;
			moveDirection.y -= GameManager.Instance.jumpHeight;
			
			playerFBX.GetComponent<Animation>().Play("Roll");
			PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");
			// The run animation resumes 1 s after the roll, and slideDown clears after 0.2 s.
			PlayerAnimationController.instance.Invoke("PlayRunAnimation",1f);
			
				Invoke ("WaitSlide", 0.2f);
		}
		
	}
	
	
	internal void RightSwiped()
	{
		// Lanes run from 0 to 2, so a right swipe in lane 2 does nothing.
		if(currentLane == 2)
			return;
		
		SoundManager.Instance.Play_OneShot (SoundManager.Instance._jumpSound);
		
		// previousLane lets the side-wall trigger send the player back.
		previousLane = currentLane;
		currentLane++;
		
		
		if(isGrounded)
			PlayerAnimationController.instance.Invoke ("PlayRunAnimation", 0.2f);
	}

	void AIRightScript()
	{
	}
	internal void LeftSwiped()
	{
		if(currentLane == 0)
			return;
		SoundManager.Instance.Play_OneShot (SoundManager.Instance._jumpSound);
		
		previousLane = currentLane;
		currentLane--;
		
		if(isGrounded)
			PlayerAnimationController.instance.Invoke ("PlayRunAnimation", 0.2f);
	}
	
	
	
}
