/*
 * Mirrors the player's hits with the white LineRenderer: LineMoveStart places one point at
 * DetectionScript's hit, and each LineMove sizes the line to hittingNumber and writes that hit as
 * the last point. Diagonal steps and steps back onto the point two earlier make it call
 * DetectionScript.DestroyLinesWhite.
 */
using UnityEngine;
public class LineColorWhite : MonoBehaviour
{
    public static LineColorWhite instance;
    public LineRenderer Line;
    Vector3 NewPoz;
    Vector3 OldPoz;
    Vector3 TestPoz;
    Vector3[] Store;
    public void Awake()
    {
        instance = this; 
    }
    public void LineMoveStart()
    {
        Line.positionCount = 1;
        Line.SetPosition(0, new Vector3(DetectionScript.instance.hit.transform.position.x, DetectionScript.instance.hit.transform.position.y, DetectionScript.instance.hit.transform.position.z));

        OldPoz = Line.GetPosition(Line.positionCount - 1);
    }
    public void LineMove()
    {
        AudioManager.instance.LopticeFunc();
        // The point count follows hittingNumber, so the line grows or shrinks with the hit count.
        Line.positionCount = DetectionScript.instance.hittingNumber;
        if (Line.positionCount >= 2)
        {
            OldPoz = Line.GetPosition(Line.positionCount - 2);
        }

        Line.SetPosition(DetectionScript.instance.hittingNumber - 1, new Vector3(DetectionScript.instance.hit.transform.position.x, DetectionScript.instance.hit.transform.position.y, DetectionScript.instance.hit.transform.position.z));
        NewPoz = Line.GetPosition(Line.positionCount - 1);

        // x and y are compared exactly and z is ignored; a move from (2,3) to (3,4) changes both,
        // so the lines are destroyed.
        if(OldPoz.x != NewPoz.x && OldPoz.y != NewPoz.y)
        {
            DetectionScript.instance.DestroyLinesWhite();
        }
        if(Line.positionCount >= 3)
        {
            TestPoz = Line.GetPosition(Line.positionCount - 3);
            if(Mathf.Approximately(TestPoz.x, NewPoz.x) && Mathf.Approximately(TestPoz.y, NewPoz.y))
            {
                DetectionScript.instance.DestroyLinesWhite();
            }
        }
       
    }

}
