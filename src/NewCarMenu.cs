/*
 * Animates three menu objects into place one after another when the scene starts; GoTween later
 * moves each back to zero on the same local axis.
 */
using UnityEngine;

public class NewCarMenu : MonoBehaviour
{
    public GameObject citycar;
    public GameObject Racing;
    public GameObject ThreeD;

    /// <summary>
    /// Set in Start, so it stays null until this component has started.
    /// </summary>
    public static NewCarMenu instance;
    void Start()
    {
        instance = this;

        // Delays of 1, 2 and 3 seconds stagger the arrivals, and each tween moves one local axis
        // only.
        iTween.MoveTo(citycar.gameObject, iTween.Hash("y", 8.752849f, "time", 0.8, "islocal", true, "delay", 1, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Racing.gameObject, iTween.Hash("z", 11.74318f, "time", 1, "islocal", true, "delay", 2, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(ThreeD.gameObject, iTween.Hash("x", -517.4218f, "time", 0.8, "islocal", true, "delay", 3, "easetype", iTween.EaseType.spring));
    }
    public void GoTween()
    {
        iTween.MoveTo(citycar.gameObject, iTween.Hash("y", 0f, "time", 0.1, "islocal", true, "delay", 0.1, "easetype", iTween.EaseType.spring));
        // With a 1-second duration, Racing finishes well after the other two.
        iTween.MoveTo(Racing.gameObject, iTween.Hash("z", 0f, "time", 1, "islocal", true, "delay", 0.1, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(ThreeD.gameObject, iTween.Hash("x", 0f, "time", 0.1, "islocal", true, "delay", 0.1, "easetype", iTween.EaseType.spring));
        print("Detween");
    }
    void Update()
    {


    }
}
