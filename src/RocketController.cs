/*
 * Drives the rocket's circular flight. The rocket model sits offset inside an empty container, and
 * rotating the container swings it around the centre while the model spins on its own axis.
 * Holding the left half of the screen slows the orbit, holding the right half speeds it up, and
 * releasing eases it back to idle. Messages switch it between tutorial, reset and hit states:
 * StartGame enables the collision handlers, a hit disables them, plays the explosion and hides the
 * model, and Reset shows it again.
 */
using UnityEngine;
using CyleLio;

public class RocketController : MonoBehaviour {
	public GameObject orbitContainer;

	/// <summary>
	/// Recomputed from currentSpeed each frame in Update.
	/// </summary>
	private Vector3 oribitalRotationSpeed 		= new Vector3(0, 0, -80);
	private Vector3 rocketModelRotationSpeed 	= new Vector3(0, 180, 0);

	/// <summary>
	/// Speeds are degrees per second about z and all negative, so a larger magnitude is faster: -80
	/// is the slowest and -190 the fastest.
	/// </summary>
	private float minSpeed = -80f;
	private float idleSpeed = -135f;
	private float maxSpeed = -190f;
	/// <summary>
	/// Rate of speed change in degrees per second per second, used both while steering and while
	/// easing back; from idle, either limit is reached in about 0.15 s, since 55/360 ≈ 0.15.
	/// </summary>
	private float speedChange = 360f;
	private float currentSpeed = -135f;

	public GameObject rocketModel;
	public GameObject rocketExplosionModel;

	public GameObject rocketNearMissCollision;
	public GameObject rocketHitCollision;

	private RocketCollisionController rcc;
	private RocketNearMissCollisionController rnmcc;

	private AudioSource hitAudio;

	private bool isPlayingGame;
	private bool hasDied;
	private bool inTutorial;

	/// <summary>
	/// True only on frames where held input pushed speed past a limit and it was clamped; Update
	/// clears both on every steering frame.
	/// </summary>
	public bool isAtMaxSpeed;
	public bool isAtMinSpeed;

	void Start(){
		orbitContainer 										= new GameObject("RocketOrbitContainer");
		rocketModel 										= (GameObject)Instantiate(Resources.Load("Prefabs/RocketModel"));
		// Offset from the container, which is created at the world origin, so rotating the
		// container moves the rocket on a circle of radius about 35.
		rocketModel.transform.position						= new Vector3(-35f, 1f, 0f);
		rocketModel.transform.parent 						= orbitContainer.transform;

		rocketExplosionModel 								= (GameObject)Instantiate(Resources.Load("Prefabs/RocketExplosion"));
		rocketExplosionModel.transform.parent 				= rocketModel.transform;
		// Child of the model so it follows the rocket; it is shown only after a hit.
		rocketExplosionModel.transform.localPosition		= new Vector3(0f, -12f, 0f);
		rocketExplosionModel.SetActive(false);

		rocketHitCollision 									= rocketModel.transform.Find("HitCollision").gameObject;
		// Both collision handlers are added disabled and only enabled by StartGame.
		rcc													= rocketHitCollision.AddComponent<RocketCollisionController>();
		rcc.enabled 										= false;

		rocketNearMissCollision								= rocketModel.transform.Find("NearMissCollision").gameObject;
		rnmcc												= rocketNearMissCollision.AddComponent<RocketNearMissCollisionController>();
		rnmcc.enabled										= false;
		// Keeps the rocket's own hit and near-miss colliders from registering each other.
		Physics.IgnoreCollision(rocketHitCollision.GetComponent<Collider>(), rocketNearMissCollision.GetComponent<Collider>());

		hitAudio											= AudioFactory.AddAudioSource(rocketModel, "explosive_hit", false);
		hitAudio.volume										= 0.6f;

		Messenger.AddListener("RocketHit", 			RocketHit);
		Messenger.AddListener("StartTutorial", 		StartTutorial);
		// SetRocketVisible is handled by Reset, which shows the model again after a hit hid it.
		Messenger.AddListener("SetRocketVisible", 	Reset);
	}

	public void Reset(){
		// Sets isPlayingGame so steering works, but the collision handlers stay disabled until
		// StartGame.
		isPlayingGame = true;
		hasDied = false;
		rocketExplosionModel.SetActive(false);

		MeshRenderer mr = rocketModel.GetComponent<MeshRenderer>();
		mr.enabled = true;

		// These child names must match the prefab; Find returns null for a missing child, and
		// reading gameObject from it would throw.
		rocketModel.transform.Find("RocketFireParticlesYellow").gameObject.SetActive(true);
		rocketModel.transform.Find("RocketFireParticlesRed").gameObject.SetActive(true);
	}

	public void StartTutorial(){
		// Lets Update apply steering input before the game starts, without enabling collisions.
		inTutorial = true;
	}

	public void StartGame(){
		isPlayingGame = true;
		rcc.enabled = true;
		rnmcc.enabled = true;

		inTutorial = false;
		hasDied = false;
	}

	void RocketHit(){
		isPlayingGame = false;
		rcc.enabled = false;
		rnmcc.enabled = false;
		hasDied = true;
		rocketExplosionModel.SetActive(true);
		hitAudio.Play();
		// Invoked by method name after 0.05 s so the explosion appears before the model vanishes;
		// renaming HideRocket breaks this.
		Invoke("HideRocket", 0.05f);
	}

	private void HideRocket(){
		MeshRenderer mr = rocketModel.GetComponent<MeshRenderer>();
		mr.enabled = false;
		rocketModel.transform.Find("RocketFireParticlesYellow").gameObject.SetActive(false);
		rocketModel.transform.Find("RocketFireParticlesRed").gameObject.SetActive(false);
	}

	void Update(){
		// Steering input is read only while playing or in the tutorial; otherwise currentSpeed
		// keeps its last value.
		if(isPlayingGame || inTutorial){
			isAtMaxSpeed = false;
			isAtMinSpeed = false;
			if(Input.GetMouseButton(0)){
				// The left half moves speed toward minSpeed (slower) and the right half toward
				// maxSpeed (faster).
				if(Input.mousePosition.x < Screen.width*0.5f){
					currentSpeed += speedChange*Time.deltaTime;
					if(currentSpeed > minSpeed){
						currentSpeed = minSpeed;
						isAtMinSpeed = true;
					}
				}
				else{
					currentSpeed -= speedChange*Time.deltaTime;
					if(currentSpeed < maxSpeed){
						currentSpeed = maxSpeed;
						isAtMaxSpeed = true;
					}
				}
			}
			else if(currentSpeed < idleSpeed){
				// Without input, speed eases back to idle at the same rate and is clamped so it
				// never overshoots; e.g. -185 becomes -179 after one 1/60 s frame.
				currentSpeed += speedChange*Time.deltaTime;
				if(currentSpeed > idleSpeed)
					currentSpeed = idleSpeed;
			}
			else if(currentSpeed > idleSpeed){
				
				currentSpeed -= speedChange*Time.deltaTime;
				if(currentSpeed < idleSpeed)
					currentSpeed = idleSpeed;
			}
			
		}

		// After a hit the rocket stops moving entirely until Reset or StartGame clears hasDied.
		if(hasDied)
			return;
		
		oribitalRotationSpeed = new Vector3(0, 0, currentSpeed);
		// Degrees per second times frame time; the model spins about its own y axis at the same
		// rate.
		orbitContainer.transform.Rotate(oribitalRotationSpeed * Time.deltaTime);

		rocketModelRotationSpeed = new Vector3(0, currentSpeed, 0);
		rocketModel.transform.Rotate(rocketModelRotationSpeed * Time.deltaTime);
	}

}
