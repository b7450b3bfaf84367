/*
 * Sets the Animator bool named by the caller to false, but only when WJUtils.CanClick allows the
 * fixed key "PandaAnimatorPlaySpecialAni".
 */
using UnityEngine;

public class PandaAnimator : MonoBehaviour {

    void Start ()
    {		
	}
	
	void Update () {
		
	}

    public void PlaySpecialAni(string _name)
    {
        if (WJUtils.CanClick("PandaAnimatorPlaySpecialAni"))
        {
            Animator anim = transform.GetComponent<Animator>();
            anim.SetBool(_name, false);
            print("+++++++++++++++++++++++++++++++++++");

            if (transform.parent.Find("Event") && transform.parent.Find("Event").GetComponent<DeerUIEventListener>())
            {
            }
        }
    }
}
