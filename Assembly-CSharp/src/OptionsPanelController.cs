/*
 * Flips the op GameObject between active and inactive each time ChangeState is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsPanelController : MonoBehaviour {

    public GameObject op;

    public void ChangeState()
    {
        if(op.active == true)
        {
            op.SetActive(false);
        }
        else
        {
            op.SetActive(true);
        }
    }

}
