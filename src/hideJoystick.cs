/*
 * Every frame, this hides all joystick objects while any hideIfVisible object is itself active,
 * and shows them otherwise.
 */
using UnityEngine;

public class hideJoystick : MonoBehaviour
{
    public GameObject[] joystick;

    public GameObject[] hideIfVisible;

    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        activated = false;
        for(int i = 0; i < hideIfVisible.Length; i++)
        {
            // activeSelf ignores the parents' state, so a blocker under an inactive parent still
            // hides the joysticks.
            if(hideIfVisible[i].activeSelf)
            {
                for(int j = 0; j < joystick.Length; j++)
                {
                    joystick[j].SetActive(false);
                }

                activated = true;
            }            
        }

        // The flag is reset every frame, so the joysticks return on the first frame with no active
        // blocker.
        if(!activated)
        {
            for (int j = 0; j < joystick.Length; j++)
            {
                joystick[j].SetActive(true);
            }
        }
    }
}
