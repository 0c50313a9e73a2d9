/*
 * Drives the player character each frame from keyboard keys and a cross-platform joystick: it
 * reads the axes, poses head and hands for aiming, runs ground and side overlap checks, flips
 * facing, moves, jumps and throws grenades. Facing is kept in localScale.x as 1 or -1, and each
 * flip also turns the shooting point and grenade shooter so projectiles spawned from them follow
 * it. The public button methods repeat jump, grenade, shoot and crouch for on-screen controls and
 * share the same counters and crouch flag. FixedUpdate only mirrors the grenade and time bomb
 * counts onto their HUD sprites.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    public Transform grenadeShooter;
    public GameObject shootingPoint;
    public GameObject grenade;
    public int grenadesLeft;
    public int grenadeMaxLimit;

    public int timeBombLeft;
    public int timeBombMaxLimit;

    public GameObject grenadeSprite;
    public GameObject timeBombSprite;

    public float maxAimingAnglePosX;
    public float minAimingAnglePosX;
    public float maxAimingAngleNegX;
    public float minAimingAngleNegX;

    public Transform Head;
    public Transform RightHand;
    public Transform LeftHand;


    /// <summary>
    /// Jumps taken since the player was last grounded; a jump is allowed only while this is below
    /// 1, and Update resets it to 0 whenever the ground check hits.
    /// </summary>
    public int doubleJump;
    public float moveSpeed;
    public float jumpHeight;
    private Rigidbody2D myRigidBody;
    private bool isGrounded;
    /// <summary>
    /// True when the side check circle overlaps the ground layer; MoveRight and MoveLeft then
    /// refuse to push in the faced direction.
    /// </summary>
    private bool sideBlocked;
    public LayerMask groundLayer; // Whats the ground
    public Transform groundCheck; // Ground check
    public Transform sideCheck; // Side check
    public float groundCheckRadius; // On ground radius
    public Animator playerAnim;
    public Vector2 Joypos;

    /// <summary>
    /// Each pose set holds reference transforms indexed 0 head, 1 left hand, 2 right hand; AimUp
    /// copies their rotations onto Head, LeftHand and RightHand, so each array needs at least three
    /// entries.
    /// </summary>
    public Transform[] forward;
    public Transform[] up45;
    public Transform[] down45;
    public Transform[] up;

    //Crouching
    public bool isCrauched;


    //Player sides for corrections
    public enum PlayerState
    {
        righsidefaced,
        leftsidefaced
    }
    public PlayerState playerState;

    // Start is called before the first frame update

    void Start()
    {
        playerAnim = GetComponent<Animator>();
        // Seeds the ground and side flags once so they hold values before the first Update
        // recomputes them.
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, groundLayer);
        sideBlocked = Physics2D.OverlapCircle(sideCheck.position, groundCheckRadius, groundLayer);
        myRigidBody = GetComponent<Rigidbody2D>();
        isCrauched = false;
    }

    void FixedUpdate()
    {
        // Each HUD sprite shows only while its count is positive; a negative count leaves the
        // sprite as it was.
        if (grenadesLeft == 0)
        {
            grenadeSprite.SetActive(false);
        }
        else if (grenadesLeft > 0)
        {
            grenadeSprite.SetActive(true);
        }

        if (timeBombLeft == 0)
        {
            timeBombSprite.SetActive(false);
        }
        else if (timeBombLeft > 0)
        {
            timeBombSprite.SetActive(true);
        }
    }
    /////////////////////////////////////////////////////////////////////////////////
    //Update
    void Update()
    {
        Joypos.x = CrossPlatformInputManager.GetAxis("Horizontal");
        Joypos.y = CrossPlatformInputManager.GetAxis("Vertical");


        //////////////////////////////////////////////
        //Aiming
        if (transform.localScale.x == 1)
        {
            // Aim poses are applied whichever way the player faces; if localScale.x is neither 1
            // nor -1, no aim pose is set that frame.
            AimUp();
        }
        else if (transform.localScale.x == -1)
        {
            AimUp();
        }
        /////////////////////////////////////////////
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, groundLayer);
        sideBlocked = Physics2D.OverlapCircle(sideCheck.position, groundCheckRadius, groundLayer);

        // The animator gets horizontal speed as a magnitude, so walking left and right drive the
        // same Speed value.
        playerAnim.SetFloat("Speed", Mathf.Abs(myRigidBody.velocity.x));
        playerAnim.SetBool("IsGrounded", isGrounded);

        if (Input.GetKey(KeyCode.D) || CrossPlatformInputManager.GetAxis("Horizontal") > 0)
        {

            // Turning around: setting scale x to 1 mirrors the sprite, and the half turn about Y
            // keeps the shooting point and grenade shooter, whose rotations are handed to spawned
            // projectiles, pointing the new way. Turning only when the scale actually changes
            // keeps held input from spinning them back each frame.
            if (transform.localScale.x == -1)
            {
                playerState = PlayerState.righsidefaced;
                transform.localScale = new Vector3(1, 1, 1);
                shootingPoint.transform.Rotate(0, 180, 0);
                grenadeShooter.transform.Rotate(0, 180, 0);

            }
            else if (transform.localScale.x == 1)
            {
                playerState = PlayerState.righsidefaced;
                shootingPoint.transform.Rotate(0, 0, 0);
                grenadeShooter.transform.Rotate(0, 0, 0);
            }
            MoveRight(moveSpeed);
        }



        // This check is separate from the right one, so with both directions held in one frame
        // both run and the left velocity, set last, wins.
        if (Input.GetKey(KeyCode.A) || CrossPlatformInputManager.GetAxis("Horizontal") < 0)
        {

            if (transform.localScale.x == 1)
            {
                playerState = PlayerState.leftsidefaced;
                transform.localScale = new Vector3(-1, 1, 1);
                shootingPoint.transform.Rotate(0, -180, 0);
                grenadeShooter.transform.Rotate(0, -180, 0);

            }
            else if (transform.localScale.x == -1)
            {
                playerState = PlayerState.leftsidefaced;
                shootingPoint.transform.Rotate(0, 0, 0);
                grenadeShooter.transform.Rotate(0, 0, 0);

            }
            MoveLeft(moveSpeed);
        }

        // The reset runs before the jump check, so any frame in which the ground circle still
        // touches counts as grounded and allows a jump.
        if (isGrounded == true)
        {
            doubleJump = 0;
        }

        // The W key clears the crouch animation flag but not isCrauched itself, unlike JumpBtn.
        if (Input.GetKeyDown(KeyCode.W) && (doubleJump < 1))
        {
            playerAnim.SetBool("Crauching", false);
            Jump(jumpHeight);
            doubleJump++;

        }


        // Counts above their limits are clamped every frame, so anything that raises them past the
        // limit is cut back by the next frame.
        if (grenadesLeft > grenadeMaxLimit)
        {
            grenadesLeft = grenadeMaxLimit;
        }

        if (timeBombLeft > timeBombMaxLimit)
        {
            timeBombLeft = timeBombMaxLimit;
        }

        // The G key throws only with at least one grenade: the count drops first, then the grenade
        // prefab is spawned at the grenade shooter's position and rotation.
        if (grenadesLeft >= 1 && (Input.GetKeyDown(KeyCode.G)))
        {

            grenadesLeft--;

            if (transform.localScale.x == 1)
            {
                Instantiate(grenade, grenadeShooter.transform.position, grenadeShooter.transform.rotation);
            }
            else if (transform.localScale.x == -1)
            {
                Instantiate(grenade, grenadeShooter.transform.position, grenadeShooter.transform.rotation);

            }
        }

        // The T key only spends a time bomb from the count; nothing is spawned here.
        if (timeBombLeft >= 1 && (Input.GetKeyDown(KeyCode.T)))
        {
            timeBombLeft--;

        }
    }
    ////////////////////////////////////////////////////////////////
    //Funtion to Move Right
    void MoveRight(float speed)
    {
        // Crouching blocks horizontal movement entirely; MoveLeft keeps the same rule mirrored.
        if (isCrauched == false)
        {
            // Movement is refused only when facing right while the side check overlaps ground, so
            // the check guards the faced direction alone.
            if (transform.localScale.x > 0 && sideBlocked == true)
            {

            }
            else
            {
                // Only x is replaced; keeping the current y lets jumps and falls continue while
                // walking.
                myRigidBody.velocity = new Vector2(speed, myRigidBody.velocity.y);
            }
        }

    }
    //Funtion to Move Left
    void MoveLeft(float speed)
    {
        if (isCrauched == false)
        {
            if (transform.localScale.x < 0 && sideBlocked == true)
            {

            }
            else
            {
                myRigidBody.velocity = new Vector2(-speed, myRigidBody.velocity.y);
            }
        }

    }
    ///////////////////////////////////
    // Jump Mechanic
    void Jump(float height)
    {
        // Vertical velocity is set outright rather than added to, so a jump while falling gives
        // the same upward speed as one from rest.
        myRigidBody.velocity = new Vector2(myRigidBody.velocity.x, height);
    }
    //Gun Control Up side 
    void AimUp()
    {
        // Branches are tried in order. Example: Horizontal 0.2, Vertical 1 takes the straight-up
        // pose; Horizontal 0.8, Vertical 1 fails the first test and takes up45; Vertical 0 gives
        // forward; Vertical -0.8 gives down45.
        if ((CrossPlatformInputManager.GetAxis("Horizontal") >= -0.5f && CrossPlatformInputManager.GetAxis("Horizontal") <= 0.5f) && CrossPlatformInputManager.GetAxis("Vertical") >= 1)
        {
            Head.transform.rotation = this.up[0].rotation;
            LeftHand.transform.rotation = this.up[1].rotation;
            RightHand.transform.rotation = this.up[2].rotation;
        }
        else if (CrossPlatformInputManager.GetAxis("Vertical") > 0.5f && CrossPlatformInputManager.GetAxis("Vertical") <= 1)
        {
            Head.transform.rotation = this.up45[0].rotation;
            LeftHand.transform.rotation = this.up45[1].rotation;
            RightHand.transform.rotation = this.up45[2].rotation;

        }
        else if (CrossPlatformInputManager.GetAxis("Vertical") >= -0.5f && CrossPlatformInputManager.GetAxis("Vertical") <= 0.5f)
        {
            Head.transform.rotation = this.forward[0].rotation;
            LeftHand.transform.rotation = this.forward[1].rotation;
            RightHand.transform.rotation = this.forward[2].rotation;
        }
        else if (CrossPlatformInputManager.GetAxis("Vertical") < -0.5f && CrossPlatformInputManager.GetAxis("Vertical") >= -1)
        {
            Head.transform.rotation = this.down45[0].rotation;
            LeftHand.transform.rotation = this.down45[1].rotation;
            RightHand.transform.rotation = this.down45[2].rotation;
        }
    }
    //Gun Control Down Side
    void AimDown()
    {

    }
    ////////////////////////////////////////////////////////////////////
    //Buttons UI
    public void JumpBtn()
    {
        // The on-screen jump also stands the player up, ending the crouch movement lock before
        // jumping.
        isCrauched = false;
        playerAnim.SetBool("Crauching", false);
        if (doubleJump < 1)
        {

            Jump(jumpHeight);
            doubleJump++;

        }
    }


    public void ThrowGrenade()
        {


            // Same rule as the G key: one grenade is spent and spawned from the grenade shooter
            // only when the count is at least 1.
            if (grenadesLeft >= 1)
            {

                grenadesLeft--;

            if (transform.localScale.x == 1)
            {
                Instantiate(grenade, grenadeShooter.transform.position, grenadeShooter.transform.rotation);
            }
            else if (transform.localScale.x == -1)
            {
                Instantiate(grenade, grenadeShooter.transform.position, grenadeShooter.transform.rotation);

            }
        }
        }
    public void Shootbtn()
    {
        // Fires one shot through the Shooter on the shooting point object, using that Shooter's
        // current bulletType.
        shootingPoint.GetComponent<Shooter>().Shoot();

    }


    public void CrauchBtn()
    {
        // Toggles crouch; entering it zeroes velocity so the player stops at once, and MoveRight
        // and MoveLeft ignore input until it is cleared here or by JumpBtn.
        if (isCrauched == true)
        {
            isCrauched = false;
            playerAnim.SetBool("Crauching", false);
        }
        else if (isCrauched == false)
        {
            isCrauched = true;
            myRigidBody.velocity = Vector2.zero;
            playerAnim.SetBool("Crauching", true);

        }
    }
}
