/*
 * Draws the orange path through the objects DetectionScript reports as hit: LineMoveStart anchors
 * one point, then each LineMove sets the point count from DetectionScript.hittingNumber and stores
 * the latest hit position last. A diagonal step, or a step back onto the point two earlier, makes
 * it call DetectionScript.DestroyLinesOrange.
 */
using UnityEngine;
public class LineColorOrange : MonoBehaviour
{
    public static LineColorOrange instance;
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
        // Resets to a single point so a new drag begins at the first hit.
        Line.positionCount = 1;
        Line.SetPosition(0, new Vector3(DetectionScript.instance.hit.transform.position.x, DetectionScript.instance.hit.transform.position.y, DetectionScript.instance.hit.transform.position.z));

        OldPoz = Line.GetPosition(Line.positionCount - 1);
    }
    public void LineMove()
    {
        AudioManager.instance.LopticeFunc();
        Line.positionCount = DetectionScript.instance.hittingNumber;
        if (Line.positionCount >= 2)
        {
            OldPoz = Line.GetPosition(Line.positionCount - 2);
        }
        Line.SetPosition(DetectionScript.instance.hittingNumber - 1, new Vector3(DetectionScript.instance.hit.transform.position.x, DetectionScript.instance.hit.transform.position.y, DetectionScript.instance.hit.transform.position.z));
        NewPoz = Line.GetPosition(Line.positionCount - 1);
        Debug.Log(OldPoz.y + "StaraPozicija" + NewPoz.y + "NovaPozicija");
        // Both x and y changing means a diagonal step, e.g. (0,0) to (1,1); (0,0) to (1,0) keeps y
        // and passes.
        if (OldPoz.x != NewPoz.x && OldPoz.y != NewPoz.y)
        {
            Debug.Log("Destroy");
            DetectionScript.instance.DestroyLinesOrange();
        }

        if (Line.positionCount >= 3)
        {
            TestPoz = Line.GetPosition(Line.positionCount - 3);
            // Backtracking, e.g. A, B, then A again, makes the newest point match the
            // third-from-last.
            if (Mathf.Approximately(TestPoz.x, NewPoz.x) && Mathf.Approximately(TestPoz.y, NewPoz.y))
            {
                Debug.Log("Destroy");
                DetectionScript.instance.DestroyLinesOrange();
            }
        }

    }

}
