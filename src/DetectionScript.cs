/*
 * Turns mouse input into colored paths on a grid of numbered cells, one Update step per frame. A
 * zero-length ray at the pointer picks the cell under it. Pressing on a cell whose first child is
 * a colored dot spawns that color's line prefab under ParentLine and starts it through the
 * matching LineColor script. Dragging into new cells extends the line and claims each cell in
 * UsedParts and whatColor, and reaching a dot of the same color finishes it. Entering a claimed
 * cell, or releasing before the line is finished, erases the line being drawn. After each release,
 * CheckCompleted advances the level once every cell is claimed.
 */
using UnityEngine;

public class DetectionScript : MonoBehaviour {

    /// <summary>
    /// Set in Awake. The LineColor scripts read hit and hittingNumber through this reference and
    /// call the erase methods back through it.
    /// </summary>
    public static DetectionScript instance;
    /// <summary>
    /// Name of the last cell this script handled. The drag branch uses it to react only once per
    /// newly entered cell and to ignore the frames spent inside the same cell.
    /// </summary>
    public string KlikName;
    /// <summary>
    /// Parent of every spawned line object; the erase methods find a color's lines among its
    /// children by name.
    /// </summary>
    public GameObject ParentLine;
    /// <summary>
    /// Line prefabs, one per color, instantiated under ParentLine when a stroke starts.
    /// </summary>
    public GameObject LineBlue;
    public GameObject LineGreen;
    public GameObject LineRed;
    public GameObject LineOrange;
    public GameObject LineWhite;
    public GameObject LineLBlue;
    /// <summary>
    /// Result of this frame's pointer raycast. The LineColor scripts read hit.transform.position to
    /// place line points, so it must be set before they are called.
    /// </summary>
    public RaycastHit2D hit;
    /// <summary>
    /// Number of points in the line being drawn: 1 on press, plus one for each new cell entered.
    /// LineMove sizes its LineRenderer to this value and writes the new point at index
    /// hittingNumber - 1.
    /// </summary>
    public int hittingNumber;

    /// <summary>
    /// Latest line instance spawned for each color.
    /// </summary>
    public GameObject LineSpawnBlue;
    public GameObject LineSpawnRed;
    public GameObject LineSpawnGreen;
    public GameObject LineSpawnOrange;
    public GameObject LineSpawnWhite;
    public GameObject LineSpawnLBlue;

    /// <summary>
    /// True while that color's stroke is held and being drawn. The drag and release branches act
    /// only on colors whose flag is set.
    /// </summary>
    public bool BluStart;
    public bool RedStart;
    public bool GreenStart;
    public bool OrangeStart;
    public bool WhiteStart;
    public bool LBlueStart;

    /// <summary>
    /// Per-color stroke state: 0 means no line, 1 means a line is being drawn, and 2 means it
    /// reached a matching end dot. The erase methods set it back to 0.
    /// </summary>
    public int BluCompleted;
    public int RedCompleted;
    public int GreenCompleted;
    public int OrangeCompleted;
    public int WhiteCompleted;
    public int LBlueCompleted;

    /// <summary>
    /// UsedParts and whatColor run in parallel with one entry per cell. The cell named "n" is index
    /// n-1, so cell names must run from 1 to the array length. whatColor holds the tags "plava",
    /// "zelena", "crvena", "orange", "bela" and "svetloplava", which the erase methods match exactly.
    /// </summary>
    public bool[] UsedParts;
    public string[] whatColor;

    private string SizeList;

    /// <summary>
    /// Pointer effect that is shown and moved to the pointer while the button is held over a
    /// collider, and hidden on release.
    /// </summary>
    public GameObject Partikal;
    /// <summary>
    /// False from press until release, true afterwards.
    /// </summary>
    public bool startb;

    public void Awake()
    {
       
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Pointer position converted to world space, keeping only x and y for the 2D raycast.
        Vector2 Pos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);

        // A zero direction and zero distance make this a point test: it returns the collider under
        // the pointer, or a result that tests false when nothing is there.
        hit = Physics2D.Raycast(Pos, Vector2.zero, 0f);

        // Press frame. The drag branch below is an else-if, so it does not also run on this frame.
        if (Input.GetMouseButtonDown(0))
        {
            startb = false;
            // Input is ignored while MainManager's QuitPanel is open.
            if (!MainManager.instance.QuitPanel.activeInHierarchy)
            {
                if (hit)
                {
                    
                    // Only dot cells have a child, and the child's name selects the color. The six
                    // color checks are separate ifs, but only the one matching the child name
                    // takes effect.
                    if(hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotBlue")
                        {
                            // At 0, no line of this color exists, so a new one starts. Otherwise
                            // the press erases the existing line, and a later press can start it
                            // again.
                            if (BluCompleted == 0)
                            {
                                KlikName = hit.transform.name;
                                hittingNumber = 1;
                                // Instantiate runs the new line's Awake, which points
                                // LineColorBlue.instance at it, so the following LineMoveStart
                                // call reaches this new line.
                                LineSpawnBlue = Instantiate(LineBlue, ParentLine.transform);
                                LineColorBlue.instance.LineMoveStart();
                                BluCompleted = 1;
                                BluStart = true;
                                RedStart = false;
                                GreenStart = false;

                                // Cell names are 1-based integers. A name that is not an integer
                                // throws here, and a number above the array length is out of
                                // range. For example, cell "5" maps to slot 4.
                                int index = int.Parse(hit.transform.name);
                                //Modifikuj array u kojem je sve navedeno
                                if (UsedParts[index - 1] == true)
                                {
                                    // The start cell is already claimed, so DestroyLinesBlue
                                    // removes the stroke just begun and resets blue to state 0.
                                    DestroyLinesBlue();
                                }
                                else
                                {
                                    // Claims the start cell for blue.
                                    UsedParts[index - 1] = true;
                                    whatColor[index - 1] = "plava";
                                }

                            }
                            else
                            {
                                // A blue line already exists, either being drawn or finished, so
                                // pressing a blue dot erases it.
                                DestroyLinesBlue();
                            }

                        }
                        // Same start logic as blue, for green.
                        if (hit.transform.GetChild(0).name == "DotGreen")
                        {
                            if (GreenCompleted == 0)
                            {
                                KlikName = hit.transform.name;
                                hittingNumber = 1;
                                LineSpawnGreen = Instantiate(LineGreen, ParentLine.transform);
                                LineColorGreen.instance.LineMoveStart();
                                GreenCompleted = 1;
                                BluStart = false;
                                RedStart = false;
                                GreenStart = true;

                                int index = int.Parse(hit.transform.name);
                                //Modifikuj array u kojem je sve navedeno
                                if (UsedParts[index - 1] == true)
                                {
                                    DestroyLinesGreen();
                                }
                                else
                                {
                                    UsedParts[index - 1] = true;
                                    whatColor[index - 1] = "zelena";
                                }
                            }
                            else
                            {
                                DestroyLinesGreen();
                            }
                        }
                        // Same start logic as blue, for orange.
                        if (hit.transform.GetChild(0).name == "DotOrange")
                        {
                            if (OrangeCompleted == 0)
                            {
                                
                                KlikName = hit.transform.name;
                                hittingNumber = 1;
                                LineSpawnOrange = Instantiate(LineOrange, ParentLine.transform);
                                LineColorOrange.instance.LineMoveStart();
                                OrangeCompleted = 1;
                                BluStart = false;
                                RedStart = false;
                                GreenStart = false;
                                OrangeStart = true;

                                int index = int.Parse(hit.transform.name);
                                //Modifikuj array u kojem je sve navedeno
                                if (UsedParts[index - 1] == true)
                                {
                                    DestroyLinesOrange();
                                }
                                else
                                {
                                    UsedParts[index - 1] = true;
                                    whatColor[index - 1] = "orange";
                                }
                            }
                            else
                            {
                                DestroyLinesOrange();
                            }
                        }
                        // Same start logic as blue, for white.
                        if (hit.transform.GetChild(0).name == "DotWhite")
                        {
                            if (WhiteCompleted == 0)
                            {
                                KlikName = hit.transform.name;
                                hittingNumber = 1;
                                LineSpawnWhite = Instantiate(LineWhite, ParentLine.transform);
                                LineColorWhite.instance.LineMoveStart();
                                WhiteCompleted = 1;
                                BluStart = false;
                                RedStart = false;
                                GreenStart = false;
                                OrangeStart = false;
                                WhiteStart = true;

                                int index = int.Parse(hit.transform.name);
                                //Modifikuj array u kojem je sve navedeno
                                if (UsedParts[index - 1] == true)
                                {
                                    DestroyLinesWhite();
                                }
                                else
                                {
                                    UsedParts[index - 1] = true;
                                    whatColor[index - 1] = "bela";
                                }
                            }
                            else
                            {
                                DestroyLinesWhite();
                            }
                        }
                        // Same start logic as blue, for LBlue with the tag svetloplava.
                        if (hit.transform.GetChild(0).name == "DotLBlue")
                        {
                            if (LBlueCompleted == 0)
                            {
                                KlikName = hit.transform.name;
                                hittingNumber = 1;
                                LineSpawnLBlue = Instantiate(LineLBlue, ParentLine.transform);
                                LineColorLBlue.instance.LineMoveStart();
                                LBlueCompleted = 1;
                                BluStart = false;
                                RedStart = false;
                                GreenStart = false;
                                LBlueStart = true;

                                int index = int.Parse(hit.transform.name);
                                //Modifikuj array u kojem je sve navedeno
                                if (UsedParts[index - 1] == true)
                                {
                                    DestroyLinesLBlue();
                                }
                                else
                                {
                                    UsedParts[index - 1] = true;
                                    whatColor[index - 1] = "svetloplava";
                                }
                            }
                            else
                            {
                                DestroyLinesLBlue();
                            }
                        }
                        // Same start logic as blue, for red.
                        if (hit.transform.GetChild(0).name == "DotRed")
                        {
                            if (RedCompleted == 0)
                            {
                                KlikName = hit.transform.name;
                                hittingNumber = 1;
                                LineSpawnRed = Instantiate(LineRed, ParentLine.transform);
                                LineColorRed.instance.LineMoveStart();
                                RedCompleted = 1;
                                BluStart = false;
                                RedStart = true;
                                GreenStart = false;

                                int index = int.Parse(hit.transform.name);
                                //Modifikuj array u kojem je sve navedeno
                                if (UsedParts[index - 1] == true)
                                {
                                    DestroyLinesRed();
                                }
                                else
                                {
                                    UsedParts[index - 1] = true;
                                    whatColor[index - 1] = "crvena";
                                }
                            }
                            else
                            {
                                DestroyLinesRed();
                            }
                        }
                    }
                    else
                    {

                            // Press on a cell without a dot. If the cell is claimed, the line of
                            // the color named in whatColor is erased, so clicking any cell of a
                            // path removes that path. Unclaimed cells do nothing.
                            int NameIndex = int.Parse(hit.transform.name);
                            if (UsedParts[NameIndex - 1] == true)
                        {
                            if (whatColor[NameIndex - 1] == "plava")
                            {
                                DestroyLinesBlue();
                            }
                            else if (whatColor[NameIndex - 1] == "zelena")
                            {
                                DestroyLinesGreen();
                            }
                            else if (whatColor[NameIndex - 1] == "crvena")
                            {
                                DestroyLinesRed();
                            }
                            else if (whatColor[NameIndex - 1] == "orange")
                            {
                                DestroyLinesOrange();
                            }
                            else if (whatColor[NameIndex - 1] == "bela")
                            {
                                DestroyLinesWhite();
                            }
                            else if (whatColor[NameIndex - 1] == "svetloplava")
                            {
                                DestroyLinesLBlue();
                            }
                        }

                    }
                    
                }
            }
        }

        //Za crtanje lagano :)

        else if(Input.GetMouseButton(0) && !MainManager.instance.QuitPanel.activeInHierarchy)
        {
            // Held-button frames. Nothing happens unless the pointer is over a collider.
            if (hit)
            {
                Partikal.SetActive(true);
                Partikal.transform.position = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
                // Acts only on the first frame inside a new cell. KlikName is updated to this cell
                // at the end of the block.
                if (BluStart && hit.transform.name != KlikName)
                {
                    // A finished line (state 2) no longer grows.
                    if (BluCompleted != 2)
                    {
                        // Incremented before LineMove, because LineMove reads it to size the line
                        // and place the new point.
                        hittingNumber++;
                        // LineMove may itself erase the blue line on a diagonal step, or on a step
                        // back onto the point before last; either way BluStart is cleared.
                        LineColorBlue.instance.LineMove();

                        int index = int.Parse(hit.transform.name);
                        //Modifikuj array u kojem je sve navedeno
                        if (UsedParts[index - 1] == true)
                        {
                            // Entering a cell that is already claimed, by this line or another,
                            // erases the blue line. Returning to the start dot lands here, because
                            // the press claimed that cell.
                            DestroyLinesBlue();
                        }
                        else if (BluStart)
                        {
                            // BluStart is checked again because LineMove may have just erased the
                            // line; without the check, an erased line would still claim this cell.
                            UsedParts[index - 1] = true;
                            whatColor[index - 1] = "plava";
                        }
                    }
                    // Entering a dot cell: a blue dot finishes the line (state 2) and plays the
                    // completed sound, and any other dot erases it. Example: starting at a blue
                    // dot in cell 1 and dragging through cells 2 and 3 to a blue dot in cell 4
                    // sets BluCompleted to 2, with cells 1 to 4 tagged plava.
                    if (BluStart && hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotBlue")
                        {
                            BluCompleted = 2;
                            AudioManager.instance.CompletedFunc();
                        }
                        else
                        {
                            DestroyLinesBlue();
                        }
                    }
                    // Stored even when the line was erased, so staying in this cell triggers
                    // nothing further.
                    KlikName = hit.transform.name;
                }

                // Same drag logic as blue, for green.
                if (GreenStart && hit.transform.name != KlikName)
                {
                    if (GreenCompleted != 2)
                    {
                        hittingNumber++;
                        LineColorGreen.instance.LineMove();

                        int index = int.Parse(hit.transform.name);
                        //Modifikuj array u kojem je sve navedeno
                        if (UsedParts[index - 1] == true)
                        {
                            DestroyLinesGreen();
                        }
                        else if (GreenStart)
                        {
                            UsedParts[index - 1] = true;
                            whatColor[index - 1] = "zelena";
                        }
                    }
                    if (GreenStart && hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotGreen")
                        {
                            GreenCompleted = 2;
                            AudioManager.instance.CompletedFunc();
                        }
                        else
                        {
                            DestroyLinesGreen();
                        }
                    }
                    KlikName = hit.transform.name;
                }

                // Same drag logic as blue, for orange.
                if (OrangeStart && hit.transform.name != KlikName)
                {
                    if (OrangeCompleted != 2)
                    {
                        hittingNumber++;
                        LineColorOrange.instance.LineMove();

                        int index = int.Parse(hit.transform.name);
                        //Modifikuj array u kojem je sve navedeno
                        if (UsedParts[index - 1] == true)
                        {
                            DestroyLinesOrange();
                        }
                        else if (OrangeStart)
                        {
                            UsedParts[index - 1] = true;
                            whatColor[index - 1] = "orange";
                        }
                    }
                    if (OrangeStart && hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotOrange")
                        {
                            OrangeCompleted = 2;
                            AudioManager.instance.CompletedFunc();//AUDIO za completed

                        }
                        else
                        {
                            DestroyLinesOrange();
                        }
                    }
                    KlikName = hit.transform.name;
                }
                // Same drag logic as blue, for white.
                if (WhiteStart && hit.transform.name != KlikName)
                {

                    if (WhiteCompleted != 2)
                    {
                        hittingNumber++;
                        LineColorWhite.instance.LineMove();


                        int index = int.Parse(hit.transform.name);
                        //Modifikuj array u kojem je sve navedeno
                        if (UsedParts[index - 1] == true)
                        {
                            DestroyLinesWhite();
                        }
                        else if (WhiteStart)
                        {
                            UsedParts[index - 1] = true;
                            whatColor[index - 1] = "bela";
                        }
                    }
                    if (WhiteStart && hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotWhite")
                        {
                            WhiteCompleted = 2;
                            AudioManager.instance.CompletedFunc();//AUDIO za completed
                        }
                        else
                        {
                            DestroyLinesWhite();
                        }
                    }
                    KlikName = hit.transform.name;

                }
                // Same drag logic as blue, for red.
                if (RedStart && hit.transform.name != KlikName)
                {
                    if (RedCompleted != 2)
                    {
                        hittingNumber++;
                        LineColorRed.instance.LineMove();

                        int index = int.Parse(hit.transform.name);
                        //Modifikuj array u kojem je sve navedeno
                        if (UsedParts[index - 1] == true)
                        {
                            DestroyLinesRed();
                        }
                        else if (RedStart)
                        {
                            UsedParts[index - 1] = true;
                            whatColor[index - 1] = "crvena";
                        }
                    }
                    if (RedStart && hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotRed")
                        {
                            RedCompleted = 2;
                            AudioManager.instance.CompletedFunc();
                        }
                        else
                        {
                            DestroyLinesRed();
                        }
                    }
                    KlikName = hit.transform.name;
                }
                // Same drag logic as blue, for LBlue.
                if (LBlueStart && hit.transform.name != KlikName)
                {
                    if (LBlueCompleted != 2)
                    {
                        hittingNumber++;
                        LineColorLBlue.instance.LineMove();

                        int index = int.Parse(hit.transform.name);
                        //Modifikuj array u kojem je sve navedeno
                        if (UsedParts[index - 1] == true)
                        {
                            DestroyLinesLBlue();
                        }
                        else if (LBlueStart)
                        {
                            UsedParts[index - 1] = true;
                            whatColor[index - 1] = "svetloplava";
                        }
                    }
                    if (LBlueStart && hit.transform.childCount > 0)
                    {
                        if (hit.transform.GetChild(0).name == "DotLBlue")
                        {
                            LBlueCompleted = 2;
                            AudioManager.instance.CompletedFunc();
                        }
                        else
                        {
                            DestroyLinesLBlue();
                        }
                    }
                    KlikName = hit.transform.name;
                }
            }
        }


        // za pucanje linije
        if (Input.GetMouseButtonUp(0))
        {
            // Release. Hides the pointer effect, erases any stroke that did not reach its end dot,
            // clears the drawing flags, and then calls CheckCompleted to test for a full board.
            Partikal.SetActive(false);
            startb = true;
            if(BluStart == true)
            {
                // Only an unfinished stroke is reset to 0 and erased; a finished line stays on the
                // board.
                if(BluCompleted != 2)
                {
                    BluCompleted = 0;
                    DestroyLinesBlue();
                }
                BluStart = false;
                RedStart = false;
                GreenStart = false;
                OrangeStart = false;
                WhiteStart = false;
            }
            if (GreenStart == true)
            {
                if (GreenCompleted != 2)
                {
                    GreenCompleted = 0;
                    DestroyLinesGreen();
                }
                BluStart = false;
                RedStart = false;
                GreenStart = false;
                OrangeStart = false;
                WhiteStart = false;
            }
            if (OrangeStart == true)
            {
                if (OrangeCompleted != 2)
                {
                    OrangeCompleted = 0;
                    DestroyLinesOrange();
                }
                BluStart = false;
                RedStart = false;
                GreenStart = false;
                OrangeStart = false;
                WhiteStart = false;
            }
            if (WhiteStart == true)
            {
                if (WhiteCompleted != 2)
                {
                    WhiteCompleted = 0;
                    DestroyLinesWhite();
                }
                BluStart = false;
                RedStart = false;
                GreenStart = false;
                OrangeStart = false;
                WhiteStart = false;
            }
            if (RedStart == true)
            {
                if (RedCompleted != 2)
                {
                    RedCompleted = 0;
                    DestroyLinesRed();
                }
                BluStart = false;
                RedStart = false;
                GreenStart = false;
                OrangeStart = false;
                WhiteStart = false;
            }
            if (LBlueStart == true)
            {
                if (LBlueCompleted != 2)
                {
                    LBlueCompleted = 0;
                    DestroyLinesLBlue();
                }
                BluStart = false;
                RedStart = false;
                GreenStart = false;
                OrangeStart = false;
                WhiteStart = false;
                LBlueStart = false;
            }

            //Proveri kolko je polja zauzeto -> To bude radjeno u funkciji za proveru koliko puta je pocrtano, gde se dole pozove i funkcija za provere levela..

            CheckCompleted(); 


        }
    }

    /// <summary>
    /// Destroys every child of ParentLine whose name contains CreateLineBlue, resets blue to state
    /// 0, and frees every cell tagged plava. Destroy takes effect at the end of the frame, so the
    /// objects remain until then.
    /// </summary>
    public void DestroyLinesBlue()
    {
        foreach (Transform child in ParentLine.transform)
        {
            if (child.gameObject.name.Contains("CreateLineBlue"))
            {
                Destroy(child.gameObject);

            }
        }
            BluStart = false;
            BluCompleted = 0;
            // Freed cells get an empty tag as well as false, so later tag comparisons no longer
            // match them.
            for (int i = 0; i < UsedParts.Length; i++)
            {
                if(whatColor[i] == "plava")
                {
                    UsedParts[i] = false;
                whatColor[i] = string.Empty;
                }
            }
        
    }

    /// <summary>
    /// Green counterpart of DestroyLinesBlue; it frees the cells tagged zelena.
    /// </summary>
    public void DestroyLinesGreen()
    {
        foreach (Transform child in ParentLine.transform)
        {
            if (child.gameObject.name.Contains("CreateLineGreen"))
            {
                Destroy(child.gameObject);

            }
        }
        GreenStart = false;
        GreenCompleted = 0;
        for (int i = 0; i < UsedParts.Length; i++)
        {
            if (whatColor[i] == "zelena")
            {
                UsedParts[i] = false;
                whatColor[i] = string.Empty;
            }
        }
        
    }

    /// <summary>
    /// Red counterpart of DestroyLinesBlue; it frees the cells tagged crvena.
    /// </summary>
    public void DestroyLinesRed()
    {
        foreach (Transform child in ParentLine.transform)
        {
            if (child.gameObject.name.Contains("CreateLineRed"))
            {
                Destroy(child.gameObject);

            }
        }
       
            RedStart = false;
            RedCompleted = 0;
            for (int i = 0; i < UsedParts.Length; i++)
            {
                
                if (whatColor[i] == "crvena")
                {
                    UsedParts[i] = false;
                    whatColor[i] = string.Empty;
                }
            }
       
    }

    /// <summary>
    /// Orange counterpart of DestroyLinesBlue; it frees the cells tagged orange.
    /// </summary>
    public void DestroyLinesOrange()
    {
        foreach (Transform child in ParentLine.transform)
        {
            if (child.gameObject.name.Contains("CreateLineOrange"))
            {
                Destroy(child.gameObject);

            }
        }
      
        OrangeStart = false;
        OrangeCompleted = 0;
        for (int i = 0; i < UsedParts.Length; i++)
        {
            if (whatColor[i] == "orange")
            {
                UsedParts[i] = false;
                whatColor[i] = string.Empty;
            }
        }
       
    }

    /// <summary>
    /// White counterpart of DestroyLinesBlue; it frees the cells tagged bela.
    /// </summary>
    public void DestroyLinesWhite()
    {
        foreach (Transform child in ParentLine.transform)
        {
            if (child.gameObject.name.Contains("CreateLineWhite"))
            {
                Destroy(child.gameObject);

            }
        }
           WhiteStart = false;
           WhiteCompleted = 0;
           for (int i = 0; i < UsedParts.Length; i++)
           {
                if (whatColor[i] == "bela")
                {
                    UsedParts[i] = false;
                    whatColor[i] = string.Empty;
                }
           }

       
    }

    /// <summary>
    /// LBlue counterpart of DestroyLinesBlue; it frees the cells tagged svetloplava.
    /// </summary>
    public void DestroyLinesLBlue()
    {
        foreach (Transform child in ParentLine.transform)
        {
            if (child.gameObject.name.Contains("CreateLineLBlue"))
            {
                Destroy(child.gameObject);

            }
        }
        LBlueStart = false;
        LBlueCompleted = 0;
        for (int i = 0; i < UsedParts.Length; i++)
        {
            if (whatColor[i] == "svetloplava")
            {
                UsedParts[i] = false;
                whatColor[i] = string.Empty;
            }
        }
    }

    /// <summary>
    /// Scans every cell and erases the line of each color that claims one, so afterwards no color
    /// claims any cell. Once a color is erased its cells carry an empty tag, so later cells of that
    /// color no longer match.
    /// </summary>
    public void CheckFieldBlue()
    {
        for (int i = 0; i < UsedParts.Length; i++)
        {
            if (UsedParts[i] == true)
            {
                if (whatColor[i] == "plava")
                {
                    DestroyLinesBlue();
                }
                else if (whatColor[i] == "zelena")
                {
                    DestroyLinesGreen();
                }
                else if (whatColor[i] == "crvena")
                {
                    DestroyLinesRed();
                }
                else if (whatColor[i] == "orange")
                {
                    DestroyLinesOrange();
                }
                else if (whatColor[i] == "bela")
                {
                    DestroyLinesWhite();
                }
                else if (whatColor[i] == "svetloplava")
                {
                    DestroyLinesLBlue();
                }
            }

        }
    }

    /// <summary>
    /// Destroys every child of ParentLine and frees all cells. The per-color Start and Completed
    /// fields are left unchanged.
    /// </summary>
    public void DestroyBack()
    {
        
        foreach (Transform child in ParentLine.transform)
        {
                Destroy(child.gameObject);
        }
           
            for(int i = 0; i < UsedParts.Length; i++)
            {
            UsedParts[i] = false;
            whatColor[i] = string.Empty;
            }
    }

    /// <summary>
    /// Counts claimed cells; when all are claimed, it calls MainManager.NextLevel and plays the
    /// completed sound. Counter can reach the array length only at the last index, so this fires at
    /// most once per call. On a 3x3 board, all nine cells must be claimed, with Counter reaching 9
    /// when i is 8.
    /// </summary>
    public void CheckCompleted()
    {
        int Counter = 0;
        for (int i = 0; i < UsedParts.Length; i++)
        {
            if (UsedParts[i])
            {
                Counter++;
            }
            if (Counter >= UsedParts.Length)
            {
                MainManager.instance.NextLevel();
                AudioManager.instance.CompletedFunc();
            }
        }
    }
    /// <summary>
    /// Sizes UsedParts and whatColor to the square of the given side, from "3" (9 cells) to "7"
    /// (49). Array.Resize keeps the entries that fit and fills new slots with false and null. Any
    /// other string leaves both arrays unchanged. The size must match the number of cells on the
    /// board, since cell names index into these arrays.
    /// </summary>
    public void ChangeSize(string ChangeList)
    {
        if(ChangeList == "3")
        {
            System.Array.Resize(ref UsedParts, 9);
            System.Array.Resize(ref whatColor, 9);
        }
        if (ChangeList == "4")
        {
            System.Array.Resize(ref UsedParts, 16);
            System.Array.Resize(ref whatColor, 16);
        }

        if (ChangeList == "5")
        {
            System.Array.Resize(ref UsedParts, 25);
            System.Array.Resize(ref whatColor, 25);
        }

        if (ChangeList == "6")
        {
            System.Array.Resize(ref UsedParts, 36);
            System.Array.Resize(ref whatColor, 36);
        }

        if (ChangeList == "7")
        {
            System.Array.Resize(ref UsedParts, 49);
            System.Array.Resize(ref whatColor, 49);
        }
    }
}
