/*
 * Shows one of ten banner objects (a base one, six event ones and three sale ones) chosen by
 * matching boolean flags, or none of them. Start shows only the base object. Update then
 * re-applies the choice every frame, so flags changed at runtime take effect on the next frame.
 * The flags are checked in a fixed order, and each set flag switches its own object on and every
 * other one off. When several flags are set, the last one checked wins, and OffAll, checked last,
 * overrides all of them.
 */
using UnityEngine;

/*
 *isEvent  
 offAll - false 
isBase - true 
*/
public class RemoteController : MonoBehaviour
{
    /// <summary>
    /// Each flag selects its object of the same name below; more than one may be true, and check
    /// order then settles which object shows.
    /// </summary>
    public bool isEvent1;
    public bool isEvent2;
    public bool isEvent3;
    public bool isEvent4;
    public bool isEvent5;
    public bool isEvent6;
    public bool isSaleOff1;
    public bool isSaleOff2;
    public bool isSaleOff3;
    /// <summary>
    /// Defaults to true, so the base object stays up until this flag is cleared.
    /// </summary>
    public bool isBase = true;
    public bool OffAll;
    /// <summary>
    /// All ten references must be assigned, because Start and Update call SetActive on each one
    /// without a null check.
    /// </summary>
    public GameObject isBaseObj;
    public GameObject isEvent1Obj;
    public GameObject isEvent2Obj;
    public GameObject isEvent3Obj;
    public GameObject isEvent4Obj;
    public GameObject isEvent5Obj;
    public GameObject isEvent6Obj;
    public GameObject isSaleOff1Obj;
    public GameObject isSaleOff2Obj;
    public GameObject isSaleOff3Obj;
    /// <summary>
    /// Sets the starting state before the first Update. Update keeps or replaces this state
    /// depending on the flags.
    /// </summary>
    private void Start()
    {

        isBaseObj.SetActive(true);
        isEvent1Obj.SetActive(false);
        isEvent2Obj.SetActive(false);
        isEvent3Obj.SetActive(false);
        isEvent4Obj.SetActive(false);
        isEvent5Obj.SetActive(false);
        isEvent6Obj.SetActive(false);
        isSaleOff1Obj.SetActive(false);
        isSaleOff2Obj.SetActive(false);
        isSaleOff3Obj.SetActive(false);
    }
    /// <summary>
    /// Runs every frame and calls SetActive even when nothing changed. Example: isBase and isEvent3
    /// both true gives base on, then base off and event3 on, so only event3 stays visible.
    /// </summary>
    private void Update()
    {
        // With isBase false and no other flag set, only the base object is switched off, and the
        // other nine keep whatever state they had.
        if (!isBase)
        {
            isBaseObj.SetActive(false);
        }
        if(isBase)
        {
            isBaseObj.SetActive(true);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        // Event and sale blocks are checked after the base block, so any one of them overrides
        // isBase even when isBase is still true.
        if (isEvent1)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(true);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        if (isEvent2)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(true);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        if (isEvent3)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(true);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        if (isEvent4)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(true);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        if (isEvent5)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(true);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        if (isEvent6)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(true);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        // The sale flags are checked after all six event flags, so a set sale flag wins over any
        // set event flag.
        if (isSaleOff1)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(true);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
        if (isSaleOff2)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(true);
            isSaleOff3Obj.SetActive(false);
        }
        if (isSaleOff3)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(true);
        }
        // Checked last, so setting OffAll hides every object no matter which other flags are set.
        if (OffAll)
        {
            isBaseObj.SetActive(false);
            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);
            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

    }
}
