/*
 * Reads the keyboard, the input axes and an on-screen joystick and forwards them to
 * PigeonCharacterScript2 on the same object. Key presses trigger one-off actions in Update, and
 * the axes feed Move in FixedUpdate.
 */
using UnityEngine;

public class PigeonUserControllerScript2 : MonoBehaviour 
{
	public PigeonCharacterScript2 pigeonCharacter;
    public Vector2 axisLog;
    void Start()
    {
        pigeonCharacter = GetComponent<PigeonCharacterScript2>();

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            pigeonCharacter.Landing();
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            pigeonCharacter.Eat();
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            pigeonCharacter.Hop();
        }
		if (Input.GetButtonDown("Jump"))
        {
            pigeonCharacter.Soar();
        }
	}
	void FixedUpdate()
	{
		// Pass all parameters to the character control script
        float axisV = Input.GetAxis("Vertical");
        float axisH = Input.GetAxis("Horizontal");
        Vector2 joyPosition = UnityStandardAssets.CrossPlatformInput.Joystick.joyStickInput;
        // A non-zero joystick overrides both axes and flips x, so joystick (0.5, 1) gives Move(1,
        // -0.5).
        if (joyPosition != Vector2.zero)
        {
            axisV = joyPosition.y;
            axisH = -joyPosition.x;
        }
        pigeonCharacter.Move(axisV, axisH);
	}
}
