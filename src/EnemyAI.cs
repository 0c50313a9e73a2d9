/*
 * Drives one enemy from Update. The three ground probes are refreshed first, the Animator gets
 * speed and grounded values, the body walks in its facing direction while in moving mode, and
 * facing is then re-read from the sign of localScale.x. A moving enemy turns back at probe hits,
 * and a shooting enemy halts and turns toward the player. Other scripts set enemy_Mode and call
 * jumpRight or jumpLeft.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	[SerializeField]
	public GameObject shootingPoint;
	public GameObject Player;
	public Transform ShootingPoint;
	public bool ShootingTrigger;
	public float maxAimingAnglePosX;
	public float minAimingAnglePosX;
	public float maxAimingAngleNegX;
	public float minAimingAngleNegX;
	public Transform Head;
	public Transform RightHand;
	public Transform LeftHand;
	PlayerController playerController;
	public float moveSpeed;
	public float jumpHeight;
	Rigidbody2D myRigidBody;
	public bool isGrounded;
	public bool endNotFound;
	public bool sideFound;
	public LayerMask groundLayer;
	public Transform groundCheck;
	public Transform groundEndCheck;
	public Transform groundSideCheck;
	public float groundCheckRadius;
	public BoxCollider2D shooting_Area;
	public PolygonCollider2D newShootingAreaSoldier;
	public Animator enemyAnim;
	public enum EnemyState {righsidefaced, leftsidefaced}
	public EnemyType enemy_Type;
	public enum EnemyType{ soilder, captain, General, Tank }

	public EnemyState enemyState;

	public Enemy_Mode enemy_Mode;
	public enum Enemy_Mode{ idle, moving , shooting, Die}

	// Use this for initialization
	void Start () {
		enemyAnim = GetComponent<Animator> ();

		isGrounded = Physics2D.OverlapCircle (groundCheck.position, groundCheckRadius, groundLayer);
		endNotFound = Physics2D.OverlapCircle(groundEndCheck.position,groundCheckRadius,groundLayer);
		sideFound = Physics2D.OverlapCircle(groundSideCheck.position,groundCheckRadius,groundLayer);

		myRigidBody = GetComponent<Rigidbody2D> ();
		playerController = FindObjectOfType<PlayerController> ();



	}

	void FixedUpdate()
	{

	}

	/// <summary>
	/// ShootingTrigger is cleared when any collider leaves, whatever its tag.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		ShootingTrigger = false;
	}



	// Update is called once per frame
	void Update () 
	{

		// The probes must refresh before the animator, shooting-point and turning logic below
		// reads them this frame.
		endNotFound = Physics2D.OverlapCircle(groundEndCheck.position,groundCheckRadius,groundLayer);
		sideFound = Physics2D.OverlapCircle(groundSideCheck.position,groundCheckRadius,groundLayer);
		isGrounded = Physics2D.OverlapCircle (groundCheck.position, groundCheckRadius, groundLayer);
		enemyAnim.SetFloat ("Speed", Mathf.Abs (myRigidBody.velocity.x));
		enemyAnim.SetBool ("IsGrounded", isGrounded);

		if (enemyState == EnemyState.righsidefaced && enemy_Mode == Enemy_Mode.moving) 
		{
			MoveRight (moveSpeed);

		} 
		else if (enemyState == EnemyState.leftsidefaced && enemy_Mode == Enemy_Mode.moving) 
		{
			MoveLeft (moveSpeed);

		} 
		// Facing is read back from the scale after movement, so a flip made below only changes
		// movement on the next frame; a scale other than exactly 1 or -1 leaves enemyState as it
		// was.
		if (transform.localScale.x == 1)
		{
			enemyState = EnemyState.righsidefaced;
		} 
		else if (transform.localScale.x == -1)
		{
			enemyState = EnemyState.leftsidefaced;
		}


		if (isGrounded == false)
		{
			shootingPoint.SetActive (false);
			ShootingTrigger = false;
		} 
		else if (isGrounded== true)
		{
			shootingPoint.SetActive (true);

		}

		if(enemy_Mode == Enemy_Mode.moving)
		{
			// Turn when the groundEndCheck probe finds no ground or the groundSideCheck probe
			// touches the ground layer, but only while grounded and never for an object named
			// General.
			if (endNotFound == false || sideFound == true)
			{
				if (isGrounded == true && gameObject.name != "General")
				{


					// Flipping the scale and rotating the shooting point 180 degrees about y
					// together keep the gun aimed the new way.
					if (enemyState == EnemyState.righsidefaced)
					{
						transform.localScale = new Vector3 (-1, 1, 1);
						shootingPoint.transform.Rotate (0f, (180f), 0f);

					} else if (enemyState == EnemyState.leftsidefaced)
					{
						transform.localScale = new Vector3 (1, 1, 1);
						shootingPoint.transform.Rotate (0f, (-180f), 0f);

					} else
							shootingPoint.transform.Rotate (0f, 0f, 0f);

				}
			}

		}
		if(enemy_Mode == Enemy_Mode.shooting)

		
		{
			myRigidBody.velocity = Vector2.zero;

			// The enemy turns only when the player is on the opposite side; an equal x leaves its
			// facing unchanged.
			if (playerController.transform.position.x > transform.position.x )
			{
				if (enemyState == EnemyState.leftsidefaced)
				{
					transform.localScale = new Vector3 (1, 1, 1);

					shootingPoint.transform.Rotate (0f, (180f), 0f);

				}


			}

			else if (playerController.transform.position.x < transform.position.x ) 
			{
				if (enemyState == EnemyState.righsidefaced)

				{
					transform.localScale = new Vector3 (-1, 1, 1);
					shootingPoint.transform.Rotate (0f, (180f), 0f);

				}

			}

		}
	}

	/// <summary>
	/// A jump replaces the current velocity and adds 2 to the walking speed: with moveSpeed 3 the
	/// velocity becomes (5, jumpHeight).
	/// </summary>
	public void jumpRight()
	{
		myRigidBody.velocity = new Vector2 (moveSpeed + 2, jumpHeight);


	}

	public void jumpLeft()
	{
		myRigidBody.velocity = new Vector2 (-(moveSpeed + 2), jumpHeight);

	}

	/// <summary>
	/// Only the horizontal speed is set; the vertical velocity is kept so that gravity and jumps
	/// carry on.
	/// </summary>
	void MoveRight(float speed)
	{
		myRigidBody.velocity = new Vector2 (speed, myRigidBody.velocity.y);

	}

	void MoveLeft(float speed)
	{
		myRigidBody.velocity = new Vector2 (-speed,myRigidBody.velocity.y);
	}

	void Jump(float height)
	{
		 myRigidBody.velocity = new Vector2 (myRigidBody.velocity.x, height);
	}

	/// <summary>
	/// Each call turns the head by 1.5 degrees and each hand by 2 degrees about z; AimDown undoes
	/// the same amounts.
	/// </summary>
	void AimUp()
	{
		Head.Rotate (0f,0f,1.5f);
		RightHand.Rotate (0f,0f,2f);
		LeftHand.Rotate (0f,0f,2f);
	}
	void AimDown()
	{
		Head.Rotate (0f,0f,-1.5f);
		RightHand.Rotate (0f,0f,-2f);
		LeftHand.Rotate (0f,0f,-2f);
	}
	


}
