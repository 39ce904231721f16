/*
 * Pulses the pair of dots for one color as a hint: a coroutine started in Start calls CheckPath
 * once per scaled second, without end. CheckPath tests red, blue, green, white and orange in that
 * order and acts only on the first whose first dot is active in the hierarchy. If that color's
 * completed counter on DetectionScript is not 2, its two dots play "ScaleUpDown" and the other
 * eight play "Iddle".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class pathfind : MonoBehaviour
{
    public Animator DotRed1, DotRed2, DotBlue1, DotBlue2, DotGreen1, DotGreen2, DotOrange1, DotOrange2, DotWhite1, DotWhite2;
    public bool started;
    void Start()
    {
        // Started by name, so it can be stopped with the string overload of StopCoroutine.
        StartCoroutine("CallIt");
    }

    void Update()
    {
       
    }
    private IEnumerator CallIt()
    {
        while (true)
        {
            CheckPath();
            // The wait uses scaled time, so setting Time.timeScale to 0 holds the hint as well.
            yield return new WaitForSeconds(1f);
        }
    }
    public void CheckPath()
    {
        Debug.Log("Call");
        // Once a color is chosen, later colors are not examined: with red active and RedCompleted
        // equal to 2, nothing plays even if blue is unfinished.
        if (DotRed1.gameObject.activeInHierarchy)
        {
            // A counter of 2 counts as done; any other value, e.g. 0 or 1, keeps the hint on for
            // this color.
            if(DetectionScript.instance.RedCompleted != 2)
            {
                DotRed1.Play("ScaleUpDown");
                DotRed2.Play("ScaleUpDown");
                DotBlue1.Play("Iddle");
                DotBlue2.Play("Iddle");
                DotGreen1.Play("Iddle");
                DotGreen2.Play("Iddle");
                DotWhite1.Play("Iddle");
                DotWhite2.Play("Iddle");
                DotOrange1.Play("Iddle");
                DotOrange2.Play("Iddle");
            }
           
        }
        else if (DotBlue1.gameObject.activeInHierarchy)
        {
            if(DetectionScript.instance.BluCompleted != 2)
            {
                DotBlue1.Play("ScaleUpDown");
                DotBlue2.Play("ScaleUpDown");
                DotRed1.Play("Iddle");
                DotRed2.Play("Iddle");
                DotGreen1.Play("Iddle");
                DotGreen2.Play("Iddle");
                DotWhite1.Play("Iddle");
                DotWhite2.Play("Iddle");
                DotOrange1.Play("Iddle");
                DotOrange2.Play("Iddle");
            }
          
        }
        else if (DotGreen1.gameObject.activeInHierarchy)
        {
            if(DetectionScript.instance.GreenCompleted != 2)
            {
                DotGreen1.Play("ScaleUpDown");
                DotGreen2.Play("ScaleUpDown");
                DotRed1.Play("Iddle");
                DotRed2.Play("Iddle");
                DotBlue1.Play("Iddle");
                DotBlue2.Play("Iddle");
                DotWhite1.Play("Iddle");
                DotWhite2.Play("Iddle");
                DotOrange1.Play("Iddle");
                DotOrange2.Play("Iddle");
            }
           
        }
        else if (DotWhite1.gameObject.activeInHierarchy)
        {
            if(DetectionScript.instance.WhiteCompleted != 2)
            {
                DotWhite1.Play("ScaleUpDown");
                DotWhite2.Play("ScaleUpDown");
                DotRed1.Play("Iddle");
                DotRed2.Play("Iddle");
                DotBlue1.Play("Iddle");
                DotBlue2.Play("Iddle");
                DotGreen1.Play("Iddle");
                DotGreen2.Play("Iddle");
                DotOrange1.Play("Iddle");
                DotOrange2.Play("Iddle");
            }
           
        }
        else if (DotOrange1.gameObject.activeInHierarchy)
        {
            // Orange is tested last; when none of the five first dots is active, CheckPath changes
            // no animation.
            if(DetectionScript.instance.OrangeCompleted != 2)
            {
                DotOrange1.Play("ScaleUpDown");
                DotOrange2.Play("ScaleUpDown");
                DotRed1.Play("Iddle");
                DotRed2.Play("Iddle");
                DotBlue1.Play("Iddle");
                DotBlue2.Play("Iddle");
                DotGreen1.Play("Iddle");
                DotGreen2.Play("Iddle");
                DotWhite1.Play("Iddle");
                DotWhite2.Play("Iddle");
            }
        }
    }
}
