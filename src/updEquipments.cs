/*
 * Refreshes a fixed block of slot objects by calling one per-slot method on a component attached
 * to each element of a single shared items array. Each public method targets one kind of slot and
 * walks indices 0 up to a hard-coded last index, in ascending order, looking up the component
 * afresh with GetComponent on every call. Nothing is cached or returned; the only shared state is
 * the items array and the equip flag, both set from outside. Whether a method finishes depends on
 * the array's length: one that reaches past the end throws partway through, after the earlier
 * slots were already refreshed.
 */
using UnityEngine;

public class updEquipments : MonoBehaviour
{
    /// <summary>
    /// Picks the branch in upd: true treats the slots as carrying Enquipment and refreshes 92 of
    /// them, false treats them as carrying itemScript and refreshes 49. No other method reads it,
    /// so the shop, forge and alch refreshes behave the same whatever its value.
    /// </summary>
    public bool equip;

    /// <summary>
    /// Shared by every method here and indexed from 0. Each method assumes a minimum length and a
    /// component type on every element it visits: upd needs 92 Enquipment or 49 itemScript slots;
    /// shop_1_upd needs 47, shop_2_upd 86 and shop_3_upd 120 ShopScript slots; forge_1_upd needs
    /// 30, forge_2_upd 59, alch_1_upd 12 and alch_2_upd 20 ForgeItem slots. A longer array is
    /// allowed, but elements past a method's last index are never visited by that method and keep
    /// whatever they showed before.
    /// </summary>
    public GameObject[] items;

    /// <summary>
    /// Refreshes either the Enquipment slots or the itemScript slots, chosen by equip, with one Upd
    /// call per slot in ascending index order. The two component types share the method name Upd
    /// but are looked up separately, so an element only needs the component of the branch that
    /// actually runs.
    /// </summary>
    public void upd()
    {
        // Example: with equip true and 92 elements that all carry Enquipment, slots 0 through 91
        // each get one Upd call, and the second check below is false, so no itemScript is looked
        // up.
        if (equip)
        {
            // GetComponent returns null when the element lacks Enquipment, and calling Upd on that
            // throws NullReferenceException; an unassigned element throws as well. Either
            // exception ends the whole method, leaving earlier slots refreshed and later ones
            // untouched.
            items[0].GetComponent<Enquipment>().Upd();
            items[1].GetComponent<Enquipment>().Upd();
            items[2].GetComponent<Enquipment>().Upd();
            items[3].GetComponent<Enquipment>().Upd();
            items[4].GetComponent<Enquipment>().Upd();
            items[5].GetComponent<Enquipment>().Upd();
            items[6].GetComponent<Enquipment>().Upd();
            items[7].GetComponent<Enquipment>().Upd();
            items[8].GetComponent<Enquipment>().Upd();
            items[9].GetComponent<Enquipment>().Upd();
            items[10].GetComponent<Enquipment>().Upd();
            items[11].GetComponent<Enquipment>().Upd();
            items[12].GetComponent<Enquipment>().Upd();
            items[13].GetComponent<Enquipment>().Upd();
            items[14].GetComponent<Enquipment>().Upd();
            items[15].GetComponent<Enquipment>().Upd();
            items[16].GetComponent<Enquipment>().Upd();
            items[17].GetComponent<Enquipment>().Upd();
            items[18].GetComponent<Enquipment>().Upd();
            items[19].GetComponent<Enquipment>().Upd();
            items[20].GetComponent<Enquipment>().Upd();
            items[21].GetComponent<Enquipment>().Upd();
            items[22].GetComponent<Enquipment>().Upd();
            items[23].GetComponent<Enquipment>().Upd();
            items[24].GetComponent<Enquipment>().Upd();
            items[25].GetComponent<Enquipment>().Upd();
            items[26].GetComponent<Enquipment>().Upd();
            items[27].GetComponent<Enquipment>().Upd();
            items[28].GetComponent<Enquipment>().Upd();
            items[29].GetComponent<Enquipment>().Upd();
            items[30].GetComponent<Enquipment>().Upd();
            items[31].GetComponent<Enquipment>().Upd();
            items[32].GetComponent<Enquipment>().Upd();
            items[33].GetComponent<Enquipment>().Upd();
            items[34].GetComponent<Enquipment>().Upd();
            items[35].GetComponent<Enquipment>().Upd();
            items[36].GetComponent<Enquipment>().Upd();
            items[37].GetComponent<Enquipment>().Upd();
            items[38].GetComponent<Enquipment>().Upd();
            items[39].GetComponent<Enquipment>().Upd();
            items[40].GetComponent<Enquipment>().Upd();
            items[41].GetComponent<Enquipment>().Upd();
            items[42].GetComponent<Enquipment>().Upd();
            items[43].GetComponent<Enquipment>().Upd();
            items[44].GetComponent<Enquipment>().Upd();
            items[45].GetComponent<Enquipment>().Upd();
            items[46].GetComponent<Enquipment>().Upd();
            items[47].GetComponent<Enquipment>().Upd();
            items[48].GetComponent<Enquipment>().Upd();
            items[49].GetComponent<Enquipment>().Upd();
            items[50].GetComponent<Enquipment>().Upd();
            items[51].GetComponent<Enquipment>().Upd();
            items[52].GetComponent<Enquipment>().Upd();
            items[53].GetComponent<Enquipment>().Upd();
            items[54].GetComponent<Enquipment>().Upd();
            items[55].GetComponent<Enquipment>().Upd();
            items[56].GetComponent<Enquipment>().Upd();
            items[57].GetComponent<Enquipment>().Upd();
            items[58].GetComponent<Enquipment>().Upd();
            items[59].GetComponent<Enquipment>().Upd();
            items[60].GetComponent<Enquipment>().Upd();
            items[61].GetComponent<Enquipment>().Upd();
            items[62].GetComponent<Enquipment>().Upd();
            items[63].GetComponent<Enquipment>().Upd();
            items[64].GetComponent<Enquipment>().Upd();
            items[65].GetComponent<Enquipment>().Upd();
            items[66].GetComponent<Enquipment>().Upd();
            items[67].GetComponent<Enquipment>().Upd();
            items[68].GetComponent<Enquipment>().Upd();
            items[69].GetComponent<Enquipment>().Upd();
            items[70].GetComponent<Enquipment>().Upd();
            items[71].GetComponent<Enquipment>().Upd();
            items[72].GetComponent<Enquipment>().Upd();
            items[73].GetComponent<Enquipment>().Upd();
            items[74].GetComponent<Enquipment>().Upd();
            items[75].GetComponent<Enquipment>().Upd();
            items[76].GetComponent<Enquipment>().Upd();
            items[77].GetComponent<Enquipment>().Upd();
            items[78].GetComponent<Enquipment>().Upd();
            items[79].GetComponent<Enquipment>().Upd();
            items[80].GetComponent<Enquipment>().Upd();
            items[81].GetComponent<Enquipment>().Upd();
            items[82].GetComponent<Enquipment>().Upd();
            items[83].GetComponent<Enquipment>().Upd();
            items[84].GetComponent<Enquipment>().Upd();
            items[85].GetComponent<Enquipment>().Upd();
            items[86].GetComponent<Enquipment>().Upd();
            items[87].GetComponent<Enquipment>().Upd();
            items[88].GetComponent<Enquipment>().Upd();
            items[89].GetComponent<Enquipment>().Upd();
            items[90].GetComponent<Enquipment>().Upd();
            // Index 91 is the last slot in this branch, so it needs at least 92 elements. With an
            // 80-element array, slots 0 through 79 are refreshed and the lookup of index 80 throws
            // IndexOutOfRangeException, so the rest of this branch and the check below never run.
            items[91].GetComponent<Enquipment>().Upd();

        }
        // A separate if rather than an else, so equip is read a second time after the first branch
        // finishes; as long as nothing changes equip in between, exactly one of the two branches
        // runs per call.
        if (!equip)
        {
            // These slots use itemScript instead of Enquipment; the same rule holds, every visited
            // element must be assigned and carry this component, or the call throws and the
            // remaining slots are skipped.
            items[0].GetComponent<itemScript>().Upd();
            items[1].GetComponent<itemScript>().Upd();
            items[2].GetComponent<itemScript>().Upd();
            items[3].GetComponent<itemScript>().Upd();
            items[4].GetComponent<itemScript>().Upd();
            items[5].GetComponent<itemScript>().Upd();
            items[6].GetComponent<itemScript>().Upd();
            items[7].GetComponent<itemScript>().Upd();
            items[8].GetComponent<itemScript>().Upd();
            items[9].GetComponent<itemScript>().Upd();
            items[10].GetComponent<itemScript>().Upd();
            items[11].GetComponent<itemScript>().Upd();
            items[12].GetComponent<itemScript>().Upd();
            items[13].GetComponent<itemScript>().Upd();
            items[14].GetComponent<itemScript>().Upd();
            items[15].GetComponent<itemScript>().Upd();
            items[16].GetComponent<itemScript>().Upd();
            items[17].GetComponent<itemScript>().Upd();
            items[18].GetComponent<itemScript>().Upd();
            items[19].GetComponent<itemScript>().Upd();
            items[20].GetComponent<itemScript>().Upd();
            items[21].GetComponent<itemScript>().Upd();
            items[22].GetComponent<itemScript>().Upd();
            items[23].GetComponent<itemScript>().Upd();
            items[24].GetComponent<itemScript>().Upd();
            items[25].GetComponent<itemScript>().Upd();
            items[26].GetComponent<itemScript>().Upd();
            items[27].GetComponent<itemScript>().Upd();
            items[28].GetComponent<itemScript>().Upd();
            items[29].GetComponent<itemScript>().Upd();
            items[30].GetComponent<itemScript>().Upd();
            items[31].GetComponent<itemScript>().Upd();
            items[32].GetComponent<itemScript>().Upd();
            items[33].GetComponent<itemScript>().Upd();
            items[34].GetComponent<itemScript>().Upd();
            items[35].GetComponent<itemScript>().Upd();
            items[36].GetComponent<itemScript>().Upd();
            items[37].GetComponent<itemScript>().Upd();
            items[38].GetComponent<itemScript>().Upd();
            items[39].GetComponent<itemScript>().Upd();
            items[40].GetComponent<itemScript>().Upd();
            items[41].GetComponent<itemScript>().Upd();
            items[42].GetComponent<itemScript>().Upd();
            items[43].GetComponent<itemScript>().Upd();
            items[44].GetComponent<itemScript>().Upd();
            items[45].GetComponent<itemScript>().Upd();
            items[46].GetComponent<itemScript>().Upd();
            items[47].GetComponent<itemScript>().Upd();
            // Index 48 is the last slot in this branch, so it needs 49 elements. An array sized
            // for the 92-slot branch passes here without error, but only its first 49 elements are
            // refreshed.
            items[48].GetComponent<itemScript>().Upd();

        }
    }
    /// <summary>
    /// Calls ShopScript.descr on slots 0 through 46, 47 in all, in ascending order. Unlike
    /// shop_2_upd and shop_3_upd it calls descr rather than updNumber, so these are separate
    /// requests: calling one of them never runs the other's per-slot method.
    /// </summary>
    public void shop_1_upd()
    {
        // Every visited element must carry ShopScript; a missing component makes GetComponent
        // return null, and the resulting NullReferenceException stops the remaining calls.
        items[0].GetComponent<ShopScript>().descr();
        items[1].GetComponent<ShopScript>().descr();
        items[2].GetComponent<ShopScript>().descr();
        items[3].GetComponent<ShopScript>().descr();
        items[4].GetComponent<ShopScript>().descr();
        items[5].GetComponent<ShopScript>().descr();
        items[6].GetComponent<ShopScript>().descr();
        items[7].GetComponent<ShopScript>().descr();
        items[8].GetComponent<ShopScript>().descr();
        items[9].GetComponent<ShopScript>().descr();
        items[10].GetComponent<ShopScript>().descr();
        items[11].GetComponent<ShopScript>().descr();
        items[12].GetComponent<ShopScript>().descr();
        items[13].GetComponent<ShopScript>().descr();
        items[14].GetComponent<ShopScript>().descr();
        items[15].GetComponent<ShopScript>().descr();
        items[16].GetComponent<ShopScript>().descr();
        items[17].GetComponent<ShopScript>().descr();
        items[18].GetComponent<ShopScript>().descr();
        items[19].GetComponent<ShopScript>().descr();
        items[20].GetComponent<ShopScript>().descr();
        items[21].GetComponent<ShopScript>().descr();
        items[22].GetComponent<ShopScript>().descr();
        items[23].GetComponent<ShopScript>().descr();
        items[24].GetComponent<ShopScript>().descr();
        items[25].GetComponent<ShopScript>().descr();
        items[26].GetComponent<ShopScript>().descr();
        items[27].GetComponent<ShopScript>().descr();
        items[28].GetComponent<ShopScript>().descr();
        items[29].GetComponent<ShopScript>().descr();
        items[30].GetComponent<ShopScript>().descr();
        items[31].GetComponent<ShopScript>().descr();
        items[32].GetComponent<ShopScript>().descr();
        items[33].GetComponent<ShopScript>().descr();
        items[34].GetComponent<ShopScript>().descr();
        items[35].GetComponent<ShopScript>().descr();
        items[36].GetComponent<ShopScript>().descr();
        items[37].GetComponent<ShopScript>().descr();
        items[38].GetComponent<ShopScript>().descr();
        items[39].GetComponent<ShopScript>().descr();
        items[40].GetComponent<ShopScript>().descr();
        items[41].GetComponent<ShopScript>().descr();
        items[42].GetComponent<ShopScript>().descr();
        items[43].GetComponent<ShopScript>().descr();
        items[44].GetComponent<ShopScript>().descr();
        items[45].GetComponent<ShopScript>().descr();
        // Index 46 is the last, so 47 elements are required; any elements beyond that are not
        // read.
        items[46].GetComponent<ShopScript>().descr();


    }
    /// <summary>
    /// Calls ShopScript.updNumber on slots 0 through 85, 86 in all. It does exactly what shop_3_upd
    /// does for each slot; the two differ only in how far they reach, so the one to call depends on
    /// how many ShopScript elements the array holds.
    /// </summary>
    public void shop_2_upd()
    {
        // The walk runs from index 0 upward; if an exception occurs at index k, slots 0 through
        // k−1 have already run updNumber and slots k onward have not.
        items[0].GetComponent<ShopScript>().updNumber();
        items[1].GetComponent<ShopScript>().updNumber();
        items[2].GetComponent<ShopScript>().updNumber();
        items[3].GetComponent<ShopScript>().updNumber();
        items[4].GetComponent<ShopScript>().updNumber();
        items[5].GetComponent<ShopScript>().updNumber();
        items[6].GetComponent<ShopScript>().updNumber();
        items[7].GetComponent<ShopScript>().updNumber();
        items[8].GetComponent<ShopScript>().updNumber();
        items[9].GetComponent<ShopScript>().updNumber();
        items[10].GetComponent<ShopScript>().updNumber();
        items[11].GetComponent<ShopScript>().updNumber();
        items[12].GetComponent<ShopScript>().updNumber();
        items[13].GetComponent<ShopScript>().updNumber();
        items[14].GetComponent<ShopScript>().updNumber();
        items[15].GetComponent<ShopScript>().updNumber();
        items[16].GetComponent<ShopScript>().updNumber();
        items[17].GetComponent<ShopScript>().updNumber();
        items[18].GetComponent<ShopScript>().updNumber();
        items[19].GetComponent<ShopScript>().updNumber();
        items[20].GetComponent<ShopScript>().updNumber();
        items[21].GetComponent<ShopScript>().updNumber();
        items[22].GetComponent<ShopScript>().updNumber();
        items[23].GetComponent<ShopScript>().updNumber();
        items[24].GetComponent<ShopScript>().updNumber();
        items[25].GetComponent<ShopScript>().updNumber();
        items[26].GetComponent<ShopScript>().updNumber();
        items[27].GetComponent<ShopScript>().updNumber();
        items[28].GetComponent<ShopScript>().updNumber();
        items[29].GetComponent<ShopScript>().updNumber();
        items[30].GetComponent<ShopScript>().updNumber();
        items[31].GetComponent<ShopScript>().updNumber();
        items[32].GetComponent<ShopScript>().updNumber();
        items[33].GetComponent<ShopScript>().updNumber();
        items[34].GetComponent<ShopScript>().updNumber();
        items[35].GetComponent<ShopScript>().updNumber();
        items[36].GetComponent<ShopScript>().updNumber();
        items[37].GetComponent<ShopScript>().updNumber();
        items[38].GetComponent<ShopScript>().updNumber();
        items[39].GetComponent<ShopScript>().updNumber();
        items[40].GetComponent<ShopScript>().updNumber();
        items[41].GetComponent<ShopScript>().updNumber();
        items[42].GetComponent<ShopScript>().updNumber();
        items[43].GetComponent<ShopScript>().updNumber();
        items[44].GetComponent<ShopScript>().updNumber();
        items[45].GetComponent<ShopScript>().updNumber();
        items[46].GetComponent<ShopScript>().updNumber();
        items[47].GetComponent<ShopScript>().updNumber();
        items[48].GetComponent<ShopScript>().updNumber();
        items[49].GetComponent<ShopScript>().updNumber();
        items[50].GetComponent<ShopScript>().updNumber();
        items[51].GetComponent<ShopScript>().updNumber();
        items[52].GetComponent<ShopScript>().updNumber();
        items[53].GetComponent<ShopScript>().updNumber();
        items[54].GetComponent<ShopScript>().updNumber();
        items[55].GetComponent<ShopScript>().updNumber();
        items[56].GetComponent<ShopScript>().updNumber();
        items[57].GetComponent<ShopScript>().updNumber();
        items[58].GetComponent<ShopScript>().updNumber();
        items[59].GetComponent<ShopScript>().updNumber();
        items[60].GetComponent<ShopScript>().updNumber();
        items[61].GetComponent<ShopScript>().updNumber();
        items[62].GetComponent<ShopScript>().updNumber();
        items[63].GetComponent<ShopScript>().updNumber();
        items[64].GetComponent<ShopScript>().updNumber();
        items[65].GetComponent<ShopScript>().updNumber();
        items[66].GetComponent<ShopScript>().updNumber();
        items[67].GetComponent<ShopScript>().updNumber();
        items[68].GetComponent<ShopScript>().updNumber();
        items[69].GetComponent<ShopScript>().updNumber();
        items[70].GetComponent<ShopScript>().updNumber();
        items[71].GetComponent<ShopScript>().updNumber();
        items[72].GetComponent<ShopScript>().updNumber();
        items[73].GetComponent<ShopScript>().updNumber();
        items[74].GetComponent<ShopScript>().updNumber();
        items[75].GetComponent<ShopScript>().updNumber();
        items[76].GetComponent<ShopScript>().updNumber();
        items[77].GetComponent<ShopScript>().updNumber();
        items[78].GetComponent<ShopScript>().updNumber();
        items[79].GetComponent<ShopScript>().updNumber();
        items[80].GetComponent<ShopScript>().updNumber();
        items[81].GetComponent<ShopScript>().updNumber();
        items[82].GetComponent<ShopScript>().updNumber();
        items[83].GetComponent<ShopScript>().updNumber();
        items[84].GetComponent<ShopScript>().updNumber();
        // Index 85 is the last; on a 120-element array this leaves slots 86 through 119
        // unrefreshed, and only shop_3_upd reaches them.
        items[85].GetComponent<ShopScript>().updNumber();
    }
    /// <summary>
    /// Calls ShopScript.updNumber on slots 0 through 119, 120 in all, the widest range of any
    /// method here. On an 86-element array it refreshes slots 0 through 85 and then throws
    /// IndexOutOfRangeException at index 86.
    /// </summary>
    public void shop_3_upd()
    {
        // Same per-slot requirement as shop_2_upd: each element up to index 119 must be assigned
        // and carry ShopScript.
        items[0].GetComponent<ShopScript>().updNumber();
        items[1].GetComponent<ShopScript>().updNumber();
        items[2].GetComponent<ShopScript>().updNumber();
        items[3].GetComponent<ShopScript>().updNumber();
        items[4].GetComponent<ShopScript>().updNumber();
        items[5].GetComponent<ShopScript>().updNumber();
        items[6].GetComponent<ShopScript>().updNumber();
        items[7].GetComponent<ShopScript>().updNumber();
        items[8].GetComponent<ShopScript>().updNumber();
        items[9].GetComponent<ShopScript>().updNumber();
        items[10].GetComponent<ShopScript>().updNumber();
        items[11].GetComponent<ShopScript>().updNumber();
        items[12].GetComponent<ShopScript>().updNumber();
        items[13].GetComponent<ShopScript>().updNumber();
        items[14].GetComponent<ShopScript>().updNumber();
        items[15].GetComponent<ShopScript>().updNumber();
        items[16].GetComponent<ShopScript>().updNumber();
        items[17].GetComponent<ShopScript>().updNumber();
        items[18].GetComponent<ShopScript>().updNumber();
        items[19].GetComponent<ShopScript>().updNumber();
        items[20].GetComponent<ShopScript>().updNumber();
        items[21].GetComponent<ShopScript>().updNumber();
        items[22].GetComponent<ShopScript>().updNumber();
        items[23].GetComponent<ShopScript>().updNumber();
        items[24].GetComponent<ShopScript>().updNumber();
        items[25].GetComponent<ShopScript>().updNumber();
        items[26].GetComponent<ShopScript>().updNumber();
        items[27].GetComponent<ShopScript>().updNumber();
        items[28].GetComponent<ShopScript>().updNumber();
        items[29].GetComponent<ShopScript>().updNumber();
        items[30].GetComponent<ShopScript>().updNumber();
        items[31].GetComponent<ShopScript>().updNumber();
        items[32].GetComponent<ShopScript>().updNumber();
        items[33].GetComponent<ShopScript>().updNumber();
        items[34].GetComponent<ShopScript>().updNumber();
        items[35].GetComponent<ShopScript>().updNumber();
        items[36].GetComponent<ShopScript>().updNumber();
        items[37].GetComponent<ShopScript>().updNumber();
        items[38].GetComponent<ShopScript>().updNumber();
        items[39].GetComponent<ShopScript>().updNumber();
        items[40].GetComponent<ShopScript>().updNumber();
        items[41].GetComponent<ShopScript>().updNumber();
        items[42].GetComponent<ShopScript>().updNumber();
        items[43].GetComponent<ShopScript>().updNumber();
        items[44].GetComponent<ShopScript>().updNumber();
        items[45].GetComponent<ShopScript>().updNumber();
        items[46].GetComponent<ShopScript>().updNumber();
        items[47].GetComponent<ShopScript>().updNumber();
        items[48].GetComponent<ShopScript>().updNumber();
        items[49].GetComponent<ShopScript>().updNumber();

        // The calls continue in the same way from here; slots 86 through 119 in this run are the
        // ones shop_2_upd never refreshes.
        items[50].GetComponent<ShopScript>().updNumber();
        items[51].GetComponent<ShopScript>().updNumber();
        items[52].GetComponent<ShopScript>().updNumber();
        items[53].GetComponent<ShopScript>().updNumber();
        items[54].GetComponent<ShopScript>().updNumber();
        items[55].GetComponent<ShopScript>().updNumber();
        items[56].GetComponent<ShopScript>().updNumber();
        items[57].GetComponent<ShopScript>().updNumber();
        items[58].GetComponent<ShopScript>().updNumber();
        items[59].GetComponent<ShopScript>().updNumber();
        items[60].GetComponent<ShopScript>().updNumber();
        items[61].GetComponent<ShopScript>().updNumber();
        items[62].GetComponent<ShopScript>().updNumber();
        items[63].GetComponent<ShopScript>().updNumber();
        items[64].GetComponent<ShopScript>().updNumber();
        items[65].GetComponent<ShopScript>().updNumber();
        items[66].GetComponent<ShopScript>().updNumber();
        items[67].GetComponent<ShopScript>().updNumber();
        items[68].GetComponent<ShopScript>().updNumber();
        items[69].GetComponent<ShopScript>().updNumber();
        items[70].GetComponent<ShopScript>().updNumber();
        items[71].GetComponent<ShopScript>().updNumber();
        items[72].GetComponent<ShopScript>().updNumber();
        items[73].GetComponent<ShopScript>().updNumber();
        items[74].GetComponent<ShopScript>().updNumber();
        items[75].GetComponent<ShopScript>().updNumber();
        items[76].GetComponent<ShopScript>().updNumber();
        items[77].GetComponent<ShopScript>().updNumber();
        items[78].GetComponent<ShopScript>().updNumber();
        items[79].GetComponent<ShopScript>().updNumber();
        items[80].GetComponent<ShopScript>().updNumber();
        items[81].GetComponent<ShopScript>().updNumber();
        items[82].GetComponent<ShopScript>().updNumber();
        items[83].GetComponent<ShopScript>().updNumber();
        items[84].GetComponent<ShopScript>().updNumber();
        items[85].GetComponent<ShopScript>().updNumber();
        items[86].GetComponent<ShopScript>().updNumber();
        items[87].GetComponent<ShopScript>().updNumber();
        items[88].GetComponent<ShopScript>().updNumber();
        items[89].GetComponent<ShopScript>().updNumber();
        items[90].GetComponent<ShopScript>().updNumber();
        items[91].GetComponent<ShopScript>().updNumber();
        items[92].GetComponent<ShopScript>().updNumber();
        items[93].GetComponent<ShopScript>().updNumber();
        items[94].GetComponent<ShopScript>().updNumber();
        items[95].GetComponent<ShopScript>().updNumber();
        items[96].GetComponent<ShopScript>().updNumber();
        items[97].GetComponent<ShopScript>().updNumber();
        items[98].GetComponent<ShopScript>().updNumber();
        items[99].GetComponent<ShopScript>().updNumber();
        items[100].GetComponent<ShopScript>().updNumber();
        items[101].GetComponent<ShopScript>().updNumber();
        items[102].GetComponent<ShopScript>().updNumber();
        items[103].GetComponent<ShopScript>().updNumber();
        items[104].GetComponent<ShopScript>().updNumber();
        items[105].GetComponent<ShopScript>().updNumber();
        items[106].GetComponent<ShopScript>().updNumber();
        items[107].GetComponent<ShopScript>().updNumber();
        items[108].GetComponent<ShopScript>().updNumber();
        items[109].GetComponent<ShopScript>().updNumber();
        items[110].GetComponent<ShopScript>().updNumber();
        items[111].GetComponent<ShopScript>().updNumber();
        items[112].GetComponent<ShopScript>().updNumber();
        items[113].GetComponent<ShopScript>().updNumber();
        items[114].GetComponent<ShopScript>().updNumber();
        items[115].GetComponent<ShopScript>().updNumber();
        items[116].GetComponent<ShopScript>().updNumber();
        items[117].GetComponent<ShopScript>().updNumber();
        items[118].GetComponent<ShopScript>().updNumber();
        // Index 119 is the last, so the array needs at least 120 elements for this method to
        // finish.
        items[119].GetComponent<ShopScript>().updNumber();
    }
    /// <summary>
    /// Calls ForgeItem.descr on slots 0 through 29, 30 in all. forge_2_upd, alch_1_upd and
    /// alch_2_upd call the same method on the same component type and differ only in their last
    /// index (58, 11 and 19), so any of the four can serve a ForgeItem array long enough for its
    /// range.
    /// </summary>
    public void forge_1_upd()
    {
        // Each visited element must carry ForgeItem; alch_1_upd and alch_2_upd require the same
        // component, so their slots need ForgeItem too.
        items[0].GetComponent<ForgeItem>().descr();
        items[1].GetComponent<ForgeItem>().descr();
        items[2].GetComponent<ForgeItem>().descr();
        items[3].GetComponent<ForgeItem>().descr();
        items[4].GetComponent<ForgeItem>().descr();
        items[5].GetComponent<ForgeItem>().descr();
        items[6].GetComponent<ForgeItem>().descr();
        items[7].GetComponent<ForgeItem>().descr();
        items[8].GetComponent<ForgeItem>().descr();
        items[9].GetComponent<ForgeItem>().descr();
        items[10].GetComponent<ForgeItem>().descr();
        items[11].GetComponent<ForgeItem>().descr();
        items[12].GetComponent<ForgeItem>().descr();
        items[13].GetComponent<ForgeItem>().descr();
        items[14].GetComponent<ForgeItem>().descr();
        items[15].GetComponent<ForgeItem>().descr();
        items[16].GetComponent<ForgeItem>().descr();
        items[17].GetComponent<ForgeItem>().descr();
        items[18].GetComponent<ForgeItem>().descr();
        items[19].GetComponent<ForgeItem>().descr();
        items[20].GetComponent<ForgeItem>().descr();
        items[21].GetComponent<ForgeItem>().descr();
        items[22].GetComponent<ForgeItem>().descr();
        items[23].GetComponent<ForgeItem>().descr();
        items[24].GetComponent<ForgeItem>().descr();
        items[25].GetComponent<ForgeItem>().descr();
        items[26].GetComponent<ForgeItem>().descr();
        items[27].GetComponent<ForgeItem>().descr();
        items[28].GetComponent<ForgeItem>().descr();
        // Index 29 is the last; on a 59-element array this covers only slots 0 through 29.
        items[29].GetComponent<ForgeItem>().descr();
    }
    /// <summary>
    /// Calls ForgeItem.descr on slots 0 through 58, 59 in all. Slots 0 through 29 are the ones
    /// forge_1_upd also visits, so calling both methods runs descr on those 30 slots twice.
    /// </summary>
    public void forge_2_upd()
    {
        // A missing ForgeItem or an unassigned element stops the walk at that index, leaving the
        // later slots showing their previous values.
        items[0].GetComponent<ForgeItem>().descr();
        items[1].GetComponent<ForgeItem>().descr();
        items[2].GetComponent<ForgeItem>().descr();
        items[3].GetComponent<ForgeItem>().descr();
        items[4].GetComponent<ForgeItem>().descr();
        items[5].GetComponent<ForgeItem>().descr();
        items[6].GetComponent<ForgeItem>().descr();
        items[7].GetComponent<ForgeItem>().descr();
        items[8].GetComponent<ForgeItem>().descr();
        items[9].GetComponent<ForgeItem>().descr();
        items[10].GetComponent<ForgeItem>().descr();
        items[11].GetComponent<ForgeItem>().descr();
        items[12].GetComponent<ForgeItem>().descr();
        items[13].GetComponent<ForgeItem>().descr();
        items[14].GetComponent<ForgeItem>().descr();
        items[15].GetComponent<ForgeItem>().descr();
        items[16].GetComponent<ForgeItem>().descr();
        items[17].GetComponent<ForgeItem>().descr();
        items[18].GetComponent<ForgeItem>().descr();
        items[19].GetComponent<ForgeItem>().descr();
        items[20].GetComponent<ForgeItem>().descr();
        items[21].GetComponent<ForgeItem>().descr();
        items[22].GetComponent<ForgeItem>().descr();
        items[23].GetComponent<ForgeItem>().descr();
        items[24].GetComponent<ForgeItem>().descr();
        items[25].GetComponent<ForgeItem>().descr();
        items[26].GetComponent<ForgeItem>().descr();
        items[27].GetComponent<ForgeItem>().descr();
        items[28].GetComponent<ForgeItem>().descr();
        items[29].GetComponent<ForgeItem>().descr();
        items[30].GetComponent<ForgeItem>().descr();
        items[31].GetComponent<ForgeItem>().descr();
        items[32].GetComponent<ForgeItem>().descr();
        items[33].GetComponent<ForgeItem>().descr();
        items[34].GetComponent<ForgeItem>().descr();
        items[35].GetComponent<ForgeItem>().descr();
        items[36].GetComponent<ForgeItem>().descr();
        items[37].GetComponent<ForgeItem>().descr();
        items[38].GetComponent<ForgeItem>().descr();
        items[39].GetComponent<ForgeItem>().descr();
        items[40].GetComponent<ForgeItem>().descr();
        items[41].GetComponent<ForgeItem>().descr();
        items[42].GetComponent<ForgeItem>().descr();
        items[43].GetComponent<ForgeItem>().descr();
        items[44].GetComponent<ForgeItem>().descr();
        items[45].GetComponent<ForgeItem>().descr();
        items[46].GetComponent<ForgeItem>().descr();
        items[47].GetComponent<ForgeItem>().descr();
        items[48].GetComponent<ForgeItem>().descr();
        items[49].GetComponent<ForgeItem>().descr();
        items[50].GetComponent<ForgeItem>().descr();
        items[51].GetComponent<ForgeItem>().descr();
        items[52].GetComponent<ForgeItem>().descr();
        items[53].GetComponent<ForgeItem>().descr();
        items[54].GetComponent<ForgeItem>().descr();
        items[55].GetComponent<ForgeItem>().descr();
        items[56].GetComponent<ForgeItem>().descr();
        items[57].GetComponent<ForgeItem>().descr();
        // Index 58 is the last, so 59 elements are required.
        items[58].GetComponent<ForgeItem>().descr();
    }
    /// <summary>
    /// Calls ForgeItem.descr on slots 0 through 11, 12 in all, the smallest range here. It reads
    /// items exactly as the forge methods do, so in this code only the array's length and the
    /// method called tell these slots apart from forge slots.
    /// </summary>
    public void alch_1_upd()
    {
        // Example: on a 20-element array this method refreshes slots 0 through 11 and leaves 12
        // through 19 as they were, while alch_2_upd reaches all 20.
        items[0].GetComponent<ForgeItem>().descr();
        items[1].GetComponent<ForgeItem>().descr();
        items[2].GetComponent<ForgeItem>().descr();
        items[3].GetComponent<ForgeItem>().descr();
        items[4].GetComponent<ForgeItem>().descr();
        items[5].GetComponent<ForgeItem>().descr();
        items[6].GetComponent<ForgeItem>().descr();
        items[7].GetComponent<ForgeItem>().descr();
        items[8].GetComponent<ForgeItem>().descr();
        items[9].GetComponent<ForgeItem>().descr();
        items[10].GetComponent<ForgeItem>().descr();
        items[11].GetComponent<ForgeItem>().descr();
    }
    /// <summary>
    /// Calls ForgeItem.descr on slots 0 through 19, 20 in all. On a 12-element array it refreshes
    /// slots 0 through 11 and then throws IndexOutOfRangeException at index 12.
    /// </summary>
    public void alch_2_upd()
    {
        // Same per-slot requirement as alch_1_upd: every element up to index 19 must be assigned
        // and carry ForgeItem.
        items[0].GetComponent<ForgeItem>().descr();
        items[1].GetComponent<ForgeItem>().descr();
        items[2].GetComponent<ForgeItem>().descr();
        items[3].GetComponent<ForgeItem>().descr();
        items[4].GetComponent<ForgeItem>().descr();
        items[5].GetComponent<ForgeItem>().descr();
        items[6].GetComponent<ForgeItem>().descr();
        items[7].GetComponent<ForgeItem>().descr();
        items[8].GetComponent<ForgeItem>().descr();
        items[9].GetComponent<ForgeItem>().descr();
        items[10].GetComponent<ForgeItem>().descr();
        items[11].GetComponent<ForgeItem>().descr();
        items[12].GetComponent<ForgeItem>().descr();
        items[13].GetComponent<ForgeItem>().descr();
        items[14].GetComponent<ForgeItem>().descr();
        items[15].GetComponent<ForgeItem>().descr();
        items[16].GetComponent<ForgeItem>().descr();
        items[17].GetComponent<ForgeItem>().descr();
        items[18].GetComponent<ForgeItem>().descr();
        // Index 19 is the last slot this method touches; the method returns nothing, so a caller
        // gets no count of how many slots were refreshed.
        items[19].GetComponent<ForgeItem>().descr();
    }
}
