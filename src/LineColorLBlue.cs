using UnityEngine;

/// <summary>
/// Draws the light-blue line through the centres of the cells reached, one point per cell. It reads
/// the current hit and point count from DetectionScript.
/// </summary>
public class LineColorLBlue : MonoBehaviour {

    public LineRenderer Line;
    private Vector3 NewPoz;
    public static LineColorLBlue instance;
    private Vector3 OldPoz;
    private Vector3 TestPoz;
    private Vector3[] Store;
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

        // hittingNumber must already count the new cell; 3, for example, puts the new cell at
        // position index 2.
        Line.positionCount = DetectionScript.instance.hittingNumber;
        if (Line.positionCount >= 2)
        {
            OldPoz = Line.GetPosition(Line.positionCount - 2);
        }
        Line.SetPosition(DetectionScript.instance.hittingNumber - 1, new Vector3(DetectionScript.instance.hit.transform.position.x, DetectionScript.instance.hit.transform.position.y, DetectionScript.instance.hit.transform.position.z));
        NewPoz = Line.GetPosition(Line.positionCount - 1);

        // A step that changes both x and y is diagonal and erases the whole line.
        if (OldPoz.x != NewPoz.x && OldPoz.y != NewPoz.y)//Cisto cudno sta sam odlucio,ipak sam i iza ugla :O
        {
            DetectionScript.instance.DestroyLinesLBlue();
        }

        if (Line.positionCount >= 3)
        {
            TestPoz = Line.GetPosition(Line.positionCount - 3);
        
            // Coming back to the cell two points earlier is a step backwards and also erases the
            // line.
            if (Mathf.Approximately(TestPoz.x , NewPoz.x)  && Mathf.Approximately(TestPoz.y , NewPoz.y) ) 
            {
                
                DetectionScript.instance.DestroyLinesLBlue();
            }
        }
    }
}
