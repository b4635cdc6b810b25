using UnityEngine;

/*
 ███████╗████████╗ █████╗ ██████╗ ██████╗ ███████╗ █████╗ 
 ██╔════╝╚══██╔══╝██╔══██╗██╔══██╗██╔══██╗██╔════╝██╔══██╗
 ███████╗   ██║   ███████║██████╔╝██║  ██║█████╗  ███████║
 ╚════██║   ██║   ██╔══██║██╔══██╗██║  ██║██╔══╝  ██╔══██║
 ███████║   ██║   ██║  ██║██║  ██║██████╔╝███████╗██║  ██║
 ╚══════╝   ╚═╝   ╚═╝  ╚═╝╚═╝  ╚═╝╚═════╝ ╚══════╝╚═╝  ╚═╝
*/
public class Player : MonoBehaviour
{
    /*
	 ██╗   ██╗ █████╗ ██████╗ ██╗ █████╗ ██████╗ ██╗     ███████╗███████╗
	 ██║   ██║██╔══██╗██╔══██╗██║██╔══██╗██╔══██╗██║     ██╔════╝██╔════╝
	 ██║   ██║███████║██████╔╝██║███████║██████╔╝██║     █████╗  ███████╗
	 ╚██╗ ██╔╝██╔══██║██╔══██╗██║██╔══██║██╔══██╗██║     ██╔══╝  ╚════██║
	  ╚████╔╝ ██║  ██║██║  ██║██║██║  ██║██████╔╝███████╗███████╗███████║
	   ╚═══╝  ╚═╝  ╚═╝╚═╝  ╚═╝╚═╝╚═╝  ╚═╝╚═════╝ ╚══════╝╚══════╝╚══════╝
	*/
    // bool: Defines if the character is the second player
    public bool IsSecondPlayer;
    /*
	  ██████╗ █████╗ ███╗   ███╗███████╗██████╗  █████╗ 
	  ██╔════╝██╔══██╗████╗ ████║██╔════╝██╔══██╗██╔══██╗
	  ██║     ███████║██╔████╔██║█████╗  ██████╔╝███████║
	  ██║     ██╔══██║██║╚██╔╝██║██╔══╝  ██╔══██╗██╔══██║
	  ╚██████╗██║  ██║██║ ╚═╝ ██║███████╗██║  ██║██║  ██║
	   ╚═════╝╚═╝  ╚═╝╚═╝     ╚═╝╚══════╝╚═╝  ╚═╝╚═╝  ╚═╝
	 */
    // GameObject: Main Camera Gameobject
    [Header("Camera")]
    public GameObject MainCamera;
    /*
	 ███╗   ███╗ ██████╗ ██╗   ██╗███████╗███╗   ███╗███████╗███╗   ██╗████████╗
	 ████╗ ████║██╔═══██╗██║   ██║██╔════╝████╗ ████║██╔════╝████╗  ██║╚══██╔══╝
	 ██╔████╔██║██║   ██║██║   ██║█████╗  ██╔████╔██║█████╗  ██╔██╗ ██║   ██║   
	 ██║╚██╔╝██║██║   ██║╚██╗ ██╔╝██╔══╝  ██║╚██╔╝██║██╔══╝  ██║╚██╗██║   ██║   
	 ██║ ╚═╝ ██║╚██████╔╝ ╚████╔╝ ███████╗██║ ╚═╝ ██║███████╗██║ ╚████║   ██║   
	 ╚═╝     ╚═╝ ╚═════╝   ╚═══╝  ╚══════╝╚═╝     ╚═╝╚══════╝╚═╝  ╚═══╝   ╚═╝   
	*/
    [Header("Movement")]
    // bool: The player can move
    public bool MovementCanMove = true;
    // float: Movement speed bonus of the being
    [SerializeField]
    private float _MovementSpeedBonus = 1;
    // float: Value between -1 and 1 to know if the player moves on the horizontal axis
    private float _MovementHorizontal;
    // float: Value between -1 and 1 to know if the player moves on the vertical axis
    private float _MovementVertical;
    // Vector3: Mouvement position
    public Vector3 MovementPosition;

	private void Start() {
		// Overrides the serialized value each time the game starts. For example, a stat of 5 gives
		// a bonus of 1 + 0.1 * 5 = 1.5.
		_MovementSpeedBonus = 1 + (0.1f * this.GetComponent<BeingCharacter>().BeingStats[1]);
	}
    private void Update() {
        // Check if the attack button has been clicked
        if (IsSecondPlayer)
        {
            // An attack starts only when the button is released and ShouldAttack is false. In any
            // other frame where ShouldAttack is true, the branch below clears it, so the flag
            // lasts until the next Update at most.
            if (Input.GetButtonUp("Fire2") && !this.GetComponent<BeingCharacter>().WeaponAnimator.GetBool("ShouldAttack"))
            {
                this.GetComponent<BeingCharacter>().Attack();
            }
            // Check if the attack button has been released
            else if (this.GetComponent<BeingCharacter>().WeaponAnimator.GetBool("ShouldAttack"))
            {
                this.GetComponent<BeingCharacter>().WeaponAnimator.SetBool("ShouldAttack", false);
            }
        }
        else
        {
            if (Input.GetButtonUp("Fire") && !this.GetComponent<BeingCharacter>().WeaponAnimator.GetBool("ShouldAttack"))
            {
                this.GetComponent<BeingCharacter>().Attack();
            }
            // Check if the attack button has been released
            else if (this.GetComponent<BeingCharacter>().WeaponAnimator.GetBool("ShouldAttack"))
            {
                this.GetComponent<BeingCharacter>().WeaponAnimator.SetBool("ShouldAttack", false);
            }
        }
        movePlayer();
    }
    // void: Logic to move the player
    private void movePlayer()
    {
        // Get the input value
        if (MovementCanMove)
        {
            if (IsSecondPlayer)
            {
                // These axis names must exist in the Input Manager, or Input.GetAxis throws.
                _MovementHorizontal = Input.GetAxis("Horizontal2");
                _MovementVertical = Input.GetAxis("Vertical2");
            }
            else
            {
                _MovementHorizontal = Input.GetAxis("Horizontal");
                _MovementVertical = Input.GetAxis("Vertical");
            }
        }
        else
        {
            // Zero input here also stops the walk animation while movement is disabled.
            _MovementHorizontal = 0;
            _MovementVertical = 0;
        }

        // The target is offset by the input with the vertical part halved, so vertical input
        // steers the hero half as much. Because the step is capped at 1.5 * bonus * deltaTime,
        // speed stays at 1.5 * bonus units per second in every direction. For example, full
        // diagonal input moves along (1, 0.5).
        if (_MovementHorizontal != 0 || _MovementVertical != 0)
        {

            // Move the rigidbody to the right position
            this.GetComponent<Rigidbody2D>().transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x + _MovementHorizontal * _MovementSpeedBonus, transform.position.y + (_MovementVertical / 2) * _MovementSpeedBonus, transform.position.z), 1.5f*Time.deltaTime * _MovementSpeedBonus);
        
            // Play the walk animation
            this.GetComponent<BeingCharacter>().LegsAnimator.SetBool("ShouldMove", true);
            // Flipping happens only when the x scale is exactly 1 or -1, and it resets the y and z
            // scale to 1.
            if (_MovementHorizontal > 0 && this.transform.localScale.x == -1)
            {
                this.transform.localScale = new Vector3(1, 1, 1);
            }
            else if (_MovementHorizontal < 0 && this.transform.localScale.x == 1)
            {
                this.transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        else
        {
            // Stop the walk animation
            this.GetComponent<BeingCharacter>().LegsAnimator.SetBool("ShouldMove", false);
        }

        // If there's a main camera
        if (MainCamera != null)
        {
            // The camera only follows on x, and this runs every frame even when the hero is not
            // moving.
            moveCamera();
        }
    }
    // void: Logic to move the camera when the player moves
    private void moveCamera()
    {
        Vector3 positionDiff = transform.position - MainCamera.transform.position;
        float[] signDiff =
        {
            positionDiff.x / Mathf.Abs(positionDiff.x),
            positionDiff.y / Mathf.Abs(positionDiff.y),
            positionDiff.z / Mathf.Abs(positionDiff.z)
        };
        // The camera stays still until the hero is more than 1 unit away on x. Only the x sign is
        // used, and it is never zero inside this branch. The camera moves at bonus units per
        // second, slower than the hero, so it lags behind.
        if (positionDiff.x > 1 || positionDiff.x < -1)
        {
            // Move the camera
            MainCamera.transform.position = Vector3.MoveTowards(MainCamera.transform.position, new Vector3(MainCamera.transform.position.x + signDiff[0] * _MovementSpeedBonus / 2, MainCamera.transform.position.y, MainCamera.transform.position.z), 1f * Time.deltaTime * _MovementSpeedBonus);
        }
    }
}
