/*
 * Writes the player's whole checkpoint state into PlayerPrefs in a single call to save, then
 * refills health and mana, clears debuffs, writes the preferences to disk, shows a message and
 * stops game time. Nearly all input comes from inspector-assigned scene objects: fixed arrays read
 * at literal indices, numbered single references that may be left empty, and the player object
 * Pelrinix, whose PelrinixStats and PelrinixController components hold stats, gear slots and skill flags.
 * Most writes set a flag to 1 under a key built from a name or ID on the object, and nothing is
 * ever deleted. A save can therefore add progress but never take it back. Statistics, quests and
 * enemies save through their own methods, called from here.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public partial class SavePoint : MonoBehaviour
{

	/// <summary>
	/// Takes no arguments and returns nothing; every input is a serialized field and every output
	/// is a PlayerPrefs key or a side effect on the player and UI. The order near the end matters:
	/// all keys are written first, then health and mana are refilled, debuffs are removed,
	/// PlayerPrefs.Save writes to disk, and only then is time stopped. A missing component or a
	/// too-short array throws partway through and skips everything after that point, including the
	/// write to disk.
	/// </summary>
	public void save()
	{
		// Statistics are saved first through the object held in PelrinixStats.StatisticsScript. That
		// object must carry a Statistics component; otherwise GetComponent returns null and the
		// call throws before anything else in save runs. What saveStatistics writes is decided
		// inside Statistics.
		Pelrinix.GetComponent<PelrinixStats>().StatisticsScript.GetComponent<Statistics>().saveStatistics();
		// Quests save through their own saveQuests method on the quests object. Because it runs
		// before the gear writes, whatever it stores is already in PlayerPrefs memory if a later
		// line throws. That data reaches disk only through the PlayerPrefs.Save call at the end,
		// or through Unity's own write on a normal quit.
		quests.GetComponent<Quests>().saveQuests();
		// Gear unlock state: each of the enquipmnets entries at indices 0 to 79 writes two keys
		// when its Enquipment.isOpen is true. enquipName + "Open" is set to 1 and enquipName +
		// "Number" to its number. For an enquipName X with number 3, the keys are XOpen = 1 and
		// XNumber = 3. A locked entry writes nothing, so it neither clears an earlier unlock nor
		// resets a stored count.
		if (enquipmnets[0].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[0].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[0].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[0].GetComponent<Enquipment>().number); }
		// Every index read here must exist, so the array needs at least 80 elements, each an
		// object with an Enquipment component. A null element or a missing component throws and
		// ends save at that line.
		if (enquipmnets[1].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[1].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[1].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[1].GetComponent<Enquipment>().number); }
		if (enquipmnets[2].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[2].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[2].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[2].GetComponent<Enquipment>().number); }
		// Open is only ever written as 1; this method never stores 0 under an Open key, so a
		// stored 0 there can only come from other code.
		if (enquipmnets[3].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[3].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[3].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[3].GetComponent<Enquipment>().number); }
		if (enquipmnets[4].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[4].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[4].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[4].GetComponent<Enquipment>().number); }
		// GetComponent<Enquipment>() is called again for every field read. It returns the first
		// Enquipment on the object, so an object with two Enquipment components always reports the
		// first one's values.
		if (enquipmnets[5].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[5].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[5].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[5].GetComponent<Enquipment>().number); }
		if (enquipmnets[6].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[6].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[6].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[6].GetComponent<Enquipment>().number); }
		if (enquipmnets[7].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[7].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[7].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[7].GetComponent<Enquipment>().number); }
		if (enquipmnets[8].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[8].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[8].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[8].GetComponent<Enquipment>().number); }
		// If two entries share the same enquipName, both write the same pair of keys. The higher
		// index is written last, so its number is the one that stays stored.
		if (enquipmnets[9].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[9].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[9].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[9].GetComponent<Enquipment>().number); }
		if (enquipmnets[10].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[10].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[10].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[10].GetComponent<Enquipment>().number); }
		// The lines are independent and none depends on another's result. Their order only matters
		// when two entries build the same key.
		if (enquipmnets[11].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[11].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[11].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[11].GetComponent<Enquipment>().number); }
		if (enquipmnets[12].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[12].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[12].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[12].GetComponent<Enquipment>().number); }
		if (enquipmnets[13].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[13].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[13].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[13].GetComponent<Enquipment>().number); }
		if (enquipmnets[14].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[14].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[14].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[14].GetComponent<Enquipment>().number); }
		// Key names are case-sensitive strings, so whatever reads these keys must build them the
		// same way: enquipName followed by exactly Open or Number.
		if (enquipmnets[15].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[15].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[15].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[15].GetComponent<Enquipment>().number); }
		if (enquipmnets[16].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[16].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[16].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[16].GetComponent<Enquipment>().number); }
		if (enquipmnets[17].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[17].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[17].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[17].GetComponent<Enquipment>().number); }
		if (enquipmnets[18].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[18].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[18].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[18].GetComponent<Enquipment>().number); }
		if (enquipmnets[19].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[19].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[19].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[19].GetComponent<Enquipment>().number); }
		if (enquipmnets[20].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[20].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[20].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[20].GetComponent<Enquipment>().number); }
		if (enquipmnets[21].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[21].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[21].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[21].GetComponent<Enquipment>().number); }
		// The Number key is written whenever Open is. An item that is open with number 0 therefore
		// writes 0 and replaces any larger count stored by an earlier save.
		if (enquipmnets[22].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[22].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[22].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[22].GetComponent<Enquipment>().number); }
		if (enquipmnets[23].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[23].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[23].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[23].GetComponent<Enquipment>().number); }
		if (enquipmnets[24].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[24].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[24].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[24].GetComponent<Enquipment>().number); }
		if (enquipmnets[25].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[25].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[25].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[25].GetComponent<Enquipment>().number); }
		if (enquipmnets[26].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[26].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[26].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[26].GetComponent<Enquipment>().number); }
		// The stored count is Enquipment.number at the moment of the call. Changes made after this
		// save are only stored at the next call.
		if (enquipmnets[27].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[27].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[27].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[27].GetComponent<Enquipment>().number); }
		if (enquipmnets[28].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[28].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[28].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[28].GetComponent<Enquipment>().number); }
		if (enquipmnets[29].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[29].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[29].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[29].GetComponent<Enquipment>().number); }
		if (enquipmnets[30].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[30].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[30].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[30].GetComponent<Enquipment>().number); }
		if (enquipmnets[31].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[31].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[31].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[31].GetComponent<Enquipment>().number); }
		// isOpen is checked fresh at every save. An item unlocked earlier and locked again during
		// play is simply skipped, and its Open flag from the earlier save stays at 1.
		if (enquipmnets[32].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[32].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[32].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[32].GetComponent<Enquipment>().number); }
		if (enquipmnets[33].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[33].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[33].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[33].GetComponent<Enquipment>().number); }
		if (enquipmnets[34].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[34].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[34].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[34].GetComponent<Enquipment>().number); }
		if (enquipmnets[35].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[35].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[35].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[35].GetComponent<Enquipment>().number); }
		if (enquipmnets[36].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[36].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[36].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[36].GetComponent<Enquipment>().number); }
		// If an element's object has been destroyed, the GetComponent call on it throws, which
		// stops the rest of save just like a missing element.
		if (enquipmnets[37].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[37].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[37].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[37].GetComponent<Enquipment>().number); }
		if (enquipmnets[38].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[38].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[38].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[38].GetComponent<Enquipment>().number); }
		if (enquipmnets[39].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[39].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[39].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[39].GetComponent<Enquipment>().number); }
		if (enquipmnets[40].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[40].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[40].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[40].GetComponent<Enquipment>().number); }
		if (enquipmnets[41].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[41].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[41].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[41].GetComponent<Enquipment>().number); }
		// Lines for indices 0 to 79 differ only in the index. Adding gear means growing the array
		// and adding a line with the next index; entries past index 79 are not read by this pass.
		if (enquipmnets[42].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[42].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[42].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[42].GetComponent<Enquipment>().number); }
		if (enquipmnets[43].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[43].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[43].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[43].GetComponent<Enquipment>().number); }
		if (enquipmnets[44].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[44].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[44].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[44].GetComponent<Enquipment>().number); }
		if (enquipmnets[45].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[45].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[45].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[45].GetComponent<Enquipment>().number); }
		if (enquipmnets[46].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[46].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[46].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[46].GetComponent<Enquipment>().number); }
		// Keys for unlocked gear are rewritten at every save even when unchanged; PlayerPrefs
		// replaces the stored value with the same one.
		if (enquipmnets[47].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[47].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[47].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[47].GetComponent<Enquipment>().number); }
		if (enquipmnets[48].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[48].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[48].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[48].GetComponent<Enquipment>().number); }
		if (enquipmnets[49].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[49].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[49].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[49].GetComponent<Enquipment>().number); }
		if (enquipmnets[50].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[50].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[50].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[50].GetComponent<Enquipment>().number); }
		if (enquipmnets[51].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[51].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[51].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[51].GetComponent<Enquipment>().number); }
		if (enquipmnets[52].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[52].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[52].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[52].GetComponent<Enquipment>().number); }
		if (enquipmnets[53].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[53].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[53].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[53].GetComponent<Enquipment>().number); }
		if (enquipmnets[54].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[54].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[54].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[54].GetComponent<Enquipment>().number); }
		if (enquipmnets[55].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[55].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[55].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[55].GetComponent<Enquipment>().number); }
		if (enquipmnets[56].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[56].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[56].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[56].GetComponent<Enquipment>().number); }
		// Nothing in these lines reads PlayerPrefs, so values from earlier saves never influence
		// what gets written here.
		if (enquipmnets[57].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[57].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[57].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[57].GetComponent<Enquipment>().number); }
		if (enquipmnets[58].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[58].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[58].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[58].GetComponent<Enquipment>().number); }
		if (enquipmnets[59].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[59].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[59].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[59].GetComponent<Enquipment>().number); }
		if (enquipmnets[60].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[60].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[60].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[60].GetComponent<Enquipment>().number); }
		if (enquipmnets[61].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[61].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[61].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[61].GetComponent<Enquipment>().number); }
		if (enquipmnets[62].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[62].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[62].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[62].GetComponent<Enquipment>().number); }
		if (enquipmnets[63].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[63].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[63].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[63].GetComponent<Enquipment>().number); }
		if (enquipmnets[64].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[64].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[64].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[64].GetComponent<Enquipment>().number); }
		if (enquipmnets[65].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[65].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[65].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[65].GetComponent<Enquipment>().number); }
		if (enquipmnets[66].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[66].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[66].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[66].GetComponent<Enquipment>().number); }
		if (enquipmnets[67].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[67].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[67].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[67].GetComponent<Enquipment>().number); }
		if (enquipmnets[68].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[68].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[68].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[68].GetComponent<Enquipment>().number); }
		if (enquipmnets[69].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[69].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[69].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[69].GetComponent<Enquipment>().number); }
		if (enquipmnets[70].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[70].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[70].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[70].GetComponent<Enquipment>().number); }
		if (enquipmnets[71].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[71].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[71].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[71].GetComponent<Enquipment>().number); }
		if (enquipmnets[72].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[72].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[72].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[72].GetComponent<Enquipment>().number); }
		if (enquipmnets[73].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[73].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[73].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[73].GetComponent<Enquipment>().number); }
		if (enquipmnets[74].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[74].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[74].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[74].GetComponent<Enquipment>().number); }
		if (enquipmnets[75].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[75].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[75].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[75].GetComponent<Enquipment>().number); }
		if (enquipmnets[76].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[76].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[76].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[76].GetComponent<Enquipment>().number); }
		if (enquipmnets[77].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[77].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[77].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[77].GetComponent<Enquipment>().number); }
		if (enquipmnets[78].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[78].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[78].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[78].GetComponent<Enquipment>().number); }
		// Index 79 is the last gear entry read for unlock state. The equip pass below walks the
		// same 80 entries again from index 0.
		if (enquipmnets[79].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(enquipmnets[79].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(enquipmnets[79].GetComponent<Enquipment>().enquipName + "Number", enquipmnets[79].GetComponent<Enquipment>().number); }
		// Equip state: when an entry's Enquipment.Enquip is true, slotName + "Enquip" is set to
		// its enquipNubmer. An entry with slotName S and enquipNubmer 12 writes SEnquip = 12.
		// Entries that are not equipped write nothing, so a slot key keeps its last saved value
		// unless the empty-slot writes near the end reset it.
		if (enquipmnets[0].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[0].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[0].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[1].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[1].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[1].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[2].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[2].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[2].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[3].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[3].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[3].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[4].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[4].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[4].GetComponent<Enquipment>().enquipNubmer); }
		// The key is prefixed by slotName, not enquipName, so it names the slot, and the stored
		// number says which item fills it.
		if (enquipmnets[5].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[5].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[5].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[6].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[6].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[6].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[7].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[7].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[7].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[8].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[8].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[8].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[9].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[9].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[9].GetComponent<Enquipment>().enquipNubmer); }
		// Several entries may share one slotName. When more than one has Enquip true, each
		// overwrites the same key and the highest index wins, so the stored number depends on
		// array order.
		if (enquipmnets[10].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[10].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[10].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[11].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[11].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[11].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[12].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[12].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[12].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[13].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[13].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[13].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[14].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[14].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[14].GetComponent<Enquipment>().enquipNubmer); }
		// An item unequipped during play writes nothing here. Its slot key keeps the old number
		// unless another entry with the same slotName is equipped, or the empty-slot reset further
		// down applies.
		if (enquipmnets[15].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[15].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[15].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[16].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[16].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[16].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[17].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[17].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[17].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[18].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[18].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[18].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[19].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[19].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[19].GetComponent<Enquipment>().enquipNubmer); }
		// This pass runs after the unlock pass over all 80 entries. The two passes write separate
		// key families, Open and Number on one side and Enquip on the other, so their relative
		// order does not change the stored values.
		if (enquipmnets[20].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[20].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[20].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[21].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[21].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[21].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[22].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[22].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[22].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[23].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[23].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[23].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[24].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[24].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[24].GetComponent<Enquipment>().enquipNubmer); }
		// enquipNubmer is stored as it is, with no range check; any int goes straight into the
		// slot key.
		if (enquipmnets[25].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[25].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[25].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[26].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[26].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[26].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[27].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[27].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[27].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[28].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[28].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[28].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[29].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[29].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[29].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[30].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[30].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[30].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[31].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[31].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[31].GetComponent<Enquipment>().enquipNubmer); }
		// enquipNubmer is a separate field from number. number feeds the Number key of the unlock
		// pass, while enquipNubmer is what this Enquip key stores.
		if (enquipmnets[32].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[32].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[32].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[33].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[33].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[33].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[34].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[34].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[34].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[35].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[35].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[35].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[36].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[36].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[36].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[37].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[37].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[37].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[38].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[38].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[38].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[39].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[39].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[39].GetComponent<Enquipment>().enquipNubmer); }
		// Every one of the 80 entries is visited in both passes, so each Enquipment component is
		// fetched several times per save.
		if (enquipmnets[40].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[40].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[40].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[41].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[41].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[41].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[42].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[42].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[42].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[43].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[43].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[43].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[44].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[44].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[44].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[45].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[45].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[45].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[46].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[46].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[46].GetComponent<Enquipment>().enquipNubmer); }
		// The empty-slot writes at the end target MainWeaponEnquip, AdditionalWeaponEnquip,
		// TorsoEnquip and HeadEnquip. If an entry's slotName is one of those four names and the
		// matching field on PelrinixStats is null, the value written here is replaced with 0 later in
		// the same call.
		if (enquipmnets[47].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[47].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[47].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[48].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[48].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[48].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[49].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[49].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[49].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[50].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[50].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[50].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[51].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[51].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[51].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[52].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[52].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[52].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[53].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[53].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[53].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[54].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[54].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[54].GetComponent<Enquipment>().enquipNubmer); }
		// Example: three entries share slotName S at indices 40, 50 and 60, and only 40 and 60 are
		// equipped, with numbers 5 and 9. SEnquip is set to 5 and then to 9, so 9 is stored.
		if (enquipmnets[55].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[55].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[55].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[56].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[56].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[56].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[57].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[57].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[57].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[58].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[58].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[58].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[59].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[59].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[59].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[60].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[60].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[60].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[61].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[61].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[61].GetComponent<Enquipment>().enquipNubmer); }
		// Enquip and isOpen are tested independently, so an entry with Enquip true still writes
		// its slot key even when isOpen is false.
		if (enquipmnets[62].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[62].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[62].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[63].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[63].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[63].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[64].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[64].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[64].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[65].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[65].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[65].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[66].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[66].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[66].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[67].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[67].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[67].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[68].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[68].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[68].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[69].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[69].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[69].GetComponent<Enquipment>().enquipNubmer); }
		// Neither pass checks activeSelf, so entries whose objects are inactive are still read and
		// saved.
		if (enquipmnets[70].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[70].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[70].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[71].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[71].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[71].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[72].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[72].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[72].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[73].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[73].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[73].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[74].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[74].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[74].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[75].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[75].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[75].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[76].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[76].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[76].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[77].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[77].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[77].GetComponent<Enquipment>().enquipNubmer); }
		if (enquipmnets[78].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[78].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[78].GetComponent<Enquipment>().enquipNubmer); }
		// This is the last gear equip check. The spell books below reuse the same Enquipment
		// fields and key patterns, so book keys and gear keys share one set of names.
		if (enquipmnets[79].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(enquipmnets[79].GetComponent<Enquipment>().slotName + "Enquip", enquipmnets[79].GetComponent<Enquipment>().enquipNubmer); }

		// Spell books go through the same unlock pass as gear, using the Enquipment component on
		// each books entry at indices 0 to 7. The books array needs at least eight elements.
		if (books[0].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[0].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[0].GetComponent<Enquipment>().enquipName + "Number", books[0].GetComponent<Enquipment>().number); }
		if (books[1].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[1].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[1].GetComponent<Enquipment>().enquipName + "Number", books[1].GetComponent<Enquipment>().number); }
		if (books[2].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[2].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[2].GetComponent<Enquipment>().enquipName + "Number", books[2].GetComponent<Enquipment>().number); }
		if (books[3].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[3].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[3].GetComponent<Enquipment>().enquipName + "Number", books[3].GetComponent<Enquipment>().number); }
		// Book unlock keys use the same Open and Number suffixes as gear, so reading them back
		// needs no separate rule for books.
		if (books[4].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[4].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[4].GetComponent<Enquipment>().enquipName + "Number", books[4].GetComponent<Enquipment>().number); }
		if (books[5].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[5].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[5].GetComponent<Enquipment>().enquipName + "Number", books[5].GetComponent<Enquipment>().number); }
		if (books[6].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[6].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[6].GetComponent<Enquipment>().enquipName + "Number", books[6].GetComponent<Enquipment>().number); }
		if (books[7].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[7].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(books[7].GetComponent<Enquipment>().enquipName + "Number", books[7].GetComponent<Enquipment>().number); }
		// Equip state for books follows the gear rule: slotName + "Enquip" gets enquipNubmer only
		// when Enquip is true, and with shared slot names the later index overwrites the earlier
		// one.
		if (books[0].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[0].GetComponent<Enquipment>().slotName + "Enquip", books[0].GetComponent<Enquipment>().enquipNubmer); }
		if (books[1].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[1].GetComponent<Enquipment>().slotName + "Enquip", books[1].GetComponent<Enquipment>().enquipNubmer); }
		if (books[2].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[2].GetComponent<Enquipment>().slotName + "Enquip", books[2].GetComponent<Enquipment>().enquipNubmer); }
		if (books[3].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[3].GetComponent<Enquipment>().slotName + "Enquip", books[3].GetComponent<Enquipment>().enquipNubmer); }
		// Book lines run after all gear lines. If a book and a gear entry share a slotName and
		// both are equipped, the book's number is the one stored.
		if (books[4].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[4].GetComponent<Enquipment>().slotName + "Enquip", books[4].GetComponent<Enquipment>().enquipNubmer); }
		if (books[5].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[5].GetComponent<Enquipment>().slotName + "Enquip", books[5].GetComponent<Enquipment>().enquipNubmer); }
		if (books[6].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[6].GetComponent<Enquipment>().slotName + "Enquip", books[6].GetComponent<Enquipment>().enquipNubmer); }
		if (books[7].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(books[7].GetComponent<Enquipment>().slotName + "Enquip", books[7].GetComponent<Enquipment>().enquipNubmer); }
		// Progress for open books: enquipName + "level" (lowercase l) gets the int level and
		// enquipName + "Exp" the float Exp, both read from a book component on the same object. An
		// open book named B at level 2 with Exp 37.5 writes Blevel = 2 and BExp = 37.5. Each of
		// these book objects must carry both Enquipment and book.
		if (books[0].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[0].GetComponent<Enquipment>().enquipName + "level", books[0].GetComponent<book>().level); PlayerPrefs.SetFloat(books[0].GetComponent<Enquipment>().enquipName + "Exp", books[0].GetComponent<book>().Exp); }
		if (books[1].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[1].GetComponent<Enquipment>().enquipName + "level", books[1].GetComponent<book>().level); PlayerPrefs.SetFloat(books[1].GetComponent<Enquipment>().enquipName + "Exp", books[1].GetComponent<book>().Exp); }
		if (books[2].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[2].GetComponent<Enquipment>().enquipName + "level", books[2].GetComponent<book>().level); PlayerPrefs.SetFloat(books[2].GetComponent<Enquipment>().enquipName + "Exp", books[2].GetComponent<book>().Exp); }
		if (books[3].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[3].GetComponent<Enquipment>().enquipName + "level", books[3].GetComponent<book>().level); PlayerPrefs.SetFloat(books[3].GetComponent<Enquipment>().enquipName + "Exp", books[3].GetComponent<book>().Exp); }
		// A book that is not open writes neither level nor Exp, so a book's progress is only
		// stored once it has been unlocked.
		if (books[4].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[4].GetComponent<Enquipment>().enquipName + "level", books[4].GetComponent<book>().level); PlayerPrefs.SetFloat(books[4].GetComponent<Enquipment>().enquipName + "Exp", books[4].GetComponent<book>().Exp); }
		if (books[5].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[5].GetComponent<Enquipment>().enquipName + "level", books[5].GetComponent<book>().level); PlayerPrefs.SetFloat(books[5].GetComponent<Enquipment>().enquipName + "Exp", books[5].GetComponent<book>().Exp); }
		// The key prefix comes from Enquipment.enquipName while the values come from book. Both
		// components on one object must describe the same book for the saved pair to line up.
		if (books[6].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[6].GetComponent<Enquipment>().enquipName + "level", books[6].GetComponent<book>().level); PlayerPrefs.SetFloat(books[6].GetComponent<Enquipment>().enquipName + "Exp", books[6].GetComponent<book>().Exp); }
		if (books[7].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(books[7].GetComponent<Enquipment>().enquipName + "level", books[7].GetComponent<book>().level); PlayerPrefs.SetFloat(books[7].GetComponent<Enquipment>().enquipName + "Exp", books[7].GetComponent<book>().Exp); }

		// Companions: the familiars entries at indices 0 to 3 each write the standard Open and
		// Number pair through their Enquipment component when unlocked.
		if (familiars[0].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[0].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(familiars[0].GetComponent<Enquipment>().enquipName + "Number", familiars[0].GetComponent<Enquipment>().number); }
		if (familiars[1].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[1].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(familiars[1].GetComponent<Enquipment>().enquipName + "Number", familiars[1].GetComponent<Enquipment>().number); }
		// familiars needs at least four elements, each carrying both Enquipment and Familiar,
		// because the stat lines below read Familiar from the same objects.
		if (familiars[2].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[2].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(familiars[2].GetComponent<Enquipment>().enquipName + "Number", familiars[2].GetComponent<Enquipment>().number); }
		if (familiars[3].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[3].GetComponent<Enquipment>().enquipName + "Open", 1); PlayerPrefs.SetInt(familiars[3].GetComponent<Enquipment>().enquipName + "Number", familiars[3].GetComponent<Enquipment>().number); }
		// Companion slots are saved the same way as gear slots: slotName + "Enquip" holds
		// enquipNubmer for each equipped familiar.
		if (familiars[0].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(familiars[0].GetComponent<Enquipment>().slotName + "Enquip", familiars[0].GetComponent<Enquipment>().enquipNubmer); }
		if (familiars[1].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(familiars[1].GetComponent<Enquipment>().slotName + "Enquip", familiars[1].GetComponent<Enquipment>().enquipNubmer); }
		// Equipping is again tested independently of unlock, so the Enquip flag alone decides
		// whether the slot key is written.
		if (familiars[2].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(familiars[2].GetComponent<Enquipment>().slotName + "Enquip", familiars[2].GetComponent<Enquipment>().enquipNubmer); }
		if (familiars[3].GetComponent<Enquipment>().Enquip) { PlayerPrefs.SetInt(familiars[3].GetComponent<Enquipment>().slotName + "Enquip", familiars[3].GetComponent<Enquipment>().enquipNubmer); }
		// For an unlocked familiar, four stats are stored under the Familiar component's Name
		// rather than enquipName: Level as an int, and MaxExp, Exp and Damage as floats. A
		// familiar named F at level 3 with MaxExp 200, Exp 40 and damage 12.5 writes FLevel = 3,
		// FMaxExp = 200, FExp = 40 and FDamage = 12.5. Unlock is still read from Enquipment.
		if (familiars[0].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[0].GetComponent<Familiar>().Name + "Level", familiars[0].GetComponent<Familiar>().level); PlayerPrefs.SetFloat(familiars[0].GetComponent<Familiar>().Name + "MaxExp", familiars[0].GetComponent<Familiar>().MaxExp); PlayerPrefs.SetFloat(familiars[0].GetComponent<Familiar>().Name + "Exp", familiars[0].GetComponent<Familiar>().Exp); PlayerPrefs.SetFloat(familiars[0].GetComponent<Familiar>().Name + "Damage", familiars[0].GetComponent<Familiar>().damage); }
		if (familiars[1].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[1].GetComponent<Familiar>().Name + "Level", familiars[1].GetComponent<Familiar>().level); PlayerPrefs.SetFloat(familiars[1].GetComponent<Familiar>().Name + "MaxExp", familiars[1].GetComponent<Familiar>().MaxExp); PlayerPrefs.SetFloat(familiars[1].GetComponent<Familiar>().Name + "Exp", familiars[1].GetComponent<Familiar>().Exp); PlayerPrefs.SetFloat(familiars[1].GetComponent<Familiar>().Name + "Damage", familiars[1].GetComponent<Familiar>().damage); }
		if (familiars[2].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[2].GetComponent<Familiar>().Name + "Level", familiars[2].GetComponent<Familiar>().level); PlayerPrefs.SetFloat(familiars[2].GetComponent<Familiar>().Name + "MaxExp", familiars[2].GetComponent<Familiar>().MaxExp); PlayerPrefs.SetFloat(familiars[2].GetComponent<Familiar>().Name + "Exp", familiars[2].GetComponent<Familiar>().Exp); PlayerPrefs.SetFloat(familiars[2].GetComponent<Familiar>().Name + "Damage", familiars[2].GetComponent<Familiar>().damage); }
		// Familiars use Level with a capital L and books use level in lowercase. Code that reads
		// them back must match each spelling exactly.
		if (familiars[3].GetComponent<Enquipment>().isOpen) { PlayerPrefs.SetInt(familiars[3].GetComponent<Familiar>().Name + "Level", familiars[3].GetComponent<Familiar>().level); PlayerPrefs.SetFloat(familiars[3].GetComponent<Familiar>().Name + "MaxExp", familiars[3].GetComponent<Familiar>().MaxExp); PlayerPrefs.SetFloat(familiars[3].GetComponent<Familiar>().Name + "Exp", familiars[3].GetComponent<Familiar>().Exp); PlayerPrefs.SetFloat(familiars[3].GetComponent<Familiar>().Name + "Damage", familiars[3].GetComponent<Familiar>().damage); }

		if (item[0].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[0].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[0].GetComponent<itemScript>().itemName + "Number", item[0].GetComponent<itemScript>().number); }
		if (item[1].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[1].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[1].GetComponent<itemScript>().itemName + "Number", item[1].GetComponent<itemScript>().number); }
		if (item[2].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[2].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[2].GetComponent<itemScript>().itemName + "Number", item[2].GetComponent<itemScript>().number); }
		if (item[3].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[3].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[3].GetComponent<itemScript>().itemName + "Number", item[3].GetComponent<itemScript>().number); }
		if (item[4].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[4].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[4].GetComponent<itemScript>().itemName + "Number", item[4].GetComponent<itemScript>().number); }
		// Only the component and the name field differ from the gear pass: itemScript and itemName
		// instead of Enquipment and enquipName.
		if (item[5].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[5].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[5].GetComponent<itemScript>().itemName + "Number", item[5].GetComponent<itemScript>().number); }
		if (item[6].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[6].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[6].GetComponent<itemScript>().itemName + "Number", item[6].GetComponent<itemScript>().number); }
		if (item[7].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[7].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[7].GetComponent<itemScript>().itemName + "Number", item[7].GetComponent<itemScript>().number); }
		if (item[8].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[8].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[8].GetComponent<itemScript>().itemName + "Number", item[8].GetComponent<itemScript>().number); }
		if (item[9].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[9].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[9].GetComponent<itemScript>().itemName + "Number", item[9].GetComponent<itemScript>().number); }
		// A consumable whose count has dropped to 0 but is still open writes Number = 0, replacing
		// the previous count. One that is no longer open leaves its old Number in place.
		if (item[10].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[10].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[10].GetComponent<itemScript>().itemName + "Number", item[10].GetComponent<itemScript>().number); }
		if (item[11].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[11].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[11].GetComponent<itemScript>().itemName + "Number", item[11].GetComponent<itemScript>().number); }
		if (item[12].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[12].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[12].GetComponent<itemScript>().itemName + "Number", item[12].GetComponent<itemScript>().number); }
		if (item[13].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[13].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[13].GetComponent<itemScript>().itemName + "Number", item[13].GetComponent<itemScript>().number); }
		if (item[14].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[14].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[14].GetComponent<itemScript>().itemName + "Number", item[14].GetComponent<itemScript>().number); }
		// Consumables have no equip pass; only Open and Number are written for them.
		if (item[15].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[15].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[15].GetComponent<itemScript>().itemName + "Number", item[15].GetComponent<itemScript>().number); }
		if (item[16].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[16].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[16].GetComponent<itemScript>().itemName + "Number", item[16].GetComponent<itemScript>().number); }
		if (item[17].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[17].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[17].GetComponent<itemScript>().itemName + "Number", item[17].GetComponent<itemScript>().number); }
		if (item[18].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[18].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[18].GetComponent<itemScript>().itemName + "Number", item[18].GetComponent<itemScript>().number); }
		if (item[19].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[19].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[19].GetComponent<itemScript>().itemName + "Number", item[19].GetComponent<itemScript>().number); }
		// itemName shares one set of key names with the gear and book enquipName values, because
		// all of them end in the same Open and Number strings.
		if (item[20].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[20].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[20].GetComponent<itemScript>().itemName + "Number", item[20].GetComponent<itemScript>().number); }
		if (item[21].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[21].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[21].GetComponent<itemScript>().itemName + "Number", item[21].GetComponent<itemScript>().number); }
		if (item[22].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[22].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[22].GetComponent<itemScript>().itemName + "Number", item[22].GetComponent<itemScript>().number); }
		if (item[23].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[23].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[23].GetComponent<itemScript>().itemName + "Number", item[23].GetComponent<itemScript>().number); }
		if (item[24].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[24].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[24].GetComponent<itemScript>().itemName + "Number", item[24].GetComponent<itemScript>().number); }
		// Every consumable index from 0 to 48 is read at every save, whatever its state; only the
		// open ones write.
		if (item[25].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[25].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[25].GetComponent<itemScript>().itemName + "Number", item[25].GetComponent<itemScript>().number); }
		if (item[26].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[26].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[26].GetComponent<itemScript>().itemName + "Number", item[26].GetComponent<itemScript>().number); }
		if (item[27].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[27].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[27].GetComponent<itemScript>().itemName + "Number", item[27].GetComponent<itemScript>().number); }
		if (item[28].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[28].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[28].GetComponent<itemScript>().itemName + "Number", item[28].GetComponent<itemScript>().number); }
		if (item[29].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[29].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[29].GetComponent<itemScript>().itemName + "Number", item[29].GetComponent<itemScript>().number); }
		if (item[30].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[30].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[30].GetComponent<itemScript>().itemName + "Number", item[30].GetComponent<itemScript>().number); }
		if (item[31].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[31].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[31].GetComponent<itemScript>().itemName + "Number", item[31].GetComponent<itemScript>().number); }
		// Values are read through GetComponent at the moment of the call; nothing here keeps
		// counts between saves.
		if (item[32].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[32].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[32].GetComponent<itemScript>().itemName + "Number", item[32].GetComponent<itemScript>().number); }
		if (item[33].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[33].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[33].GetComponent<itemScript>().itemName + "Number", item[33].GetComponent<itemScript>().number); }
		if (item[34].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[34].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[34].GetComponent<itemScript>().itemName + "Number", item[34].GetComponent<itemScript>().number); }
		if (item[35].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[35].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[35].GetComponent<itemScript>().itemName + "Number", item[35].GetComponent<itemScript>().number); }
		if (item[36].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[36].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[36].GetComponent<itemScript>().itemName + "Number", item[36].GetComponent<itemScript>().number); }
		if (item[37].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[37].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[37].GetComponent<itemScript>().itemName + "Number", item[37].GetComponent<itemScript>().number); }
		if (item[38].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[38].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[38].GetComponent<itemScript>().itemName + "Number", item[38].GetComponent<itemScript>().number); }
		if (item[39].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[39].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[39].GetComponent<itemScript>().itemName + "Number", item[39].GetComponent<itemScript>().number); }
		if (item[40].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[40].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[40].GetComponent<itemScript>().itemName + "Number", item[40].GetComponent<itemScript>().number); }
		if (item[41].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[41].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[41].GetComponent<itemScript>().itemName + "Number", item[41].GetComponent<itemScript>().number); }
		if (item[42].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[42].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[42].GetComponent<itemScript>().itemName + "Number", item[42].GetComponent<itemScript>().number); }
		if (item[43].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[43].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[43].GetComponent<itemScript>().itemName + "Number", item[43].GetComponent<itemScript>().number); }
		if (item[44].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[44].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[44].GetComponent<itemScript>().itemName + "Number", item[44].GetComponent<itemScript>().number); }
		if (item[45].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[45].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[45].GetComponent<itemScript>().itemName + "Number", item[45].GetComponent<itemScript>().number); }
		if (item[46].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[46].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[46].GetComponent<itemScript>().itemName + "Number", item[46].GetComponent<itemScript>().number); }
		if (item[47].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[47].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[47].GetComponent<itemScript>().itemName + "Number", item[47].GetComponent<itemScript>().number); }
		// Index 48 is the last consumable read. There is no loop, so the bound is set by the
		// number of lines, not by the array's Length.
		if (item[48].GetComponent<itemScript>().isOpen) { PlayerPrefs.SetInt(item[48].GetComponent<itemScript>().itemName + "Open", 1); PlayerPrefs.SetInt(item[48].GetComponent<itemScript>().itemName + "Number", item[48].GetComponent<itemScript>().number); }

		// Collected pickups: item_1 to item_35 are single references that may be left unassigned.
		// A null reference, or a destroyed object (which Unity's overloaded != also treats as
		// null), is skipped. An assigned object that is inactive stores "itemID" + its
		// GetEnquip.itemID as 1, so an itemID of 7 gives the key itemID7. Active objects write
		// nothing.
		if (item_1 != null)
			if (!item_1.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_1.GetComponent<GetEnquip>().itemID, 1); }
		// The test is activeSelf, the object's own flag. A pickup that is active itself but sits
		// under an inactive parent counts as present and is not recorded.
		if (item_2 != null)
			if (!item_2.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_2.GetComponent<GetEnquip>().itemID, 1); }
		if (item_3 != null)
			if (!item_3.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_3.GetComponent<GetEnquip>().itemID, 1); }
		if (item_4 != null)
			if (!item_4.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_4.GetComponent<GetEnquip>().itemID, 1); }
		if (item_5 != null)
			if (!item_5.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_5.GetComponent<GetEnquip>().itemID, 1); }
		// The ID is joined as text after "itemID", so IDs 1 and 11 give the distinct keys itemID1
		// and itemID11.
		if (item_6 != null)
			if (!item_6.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_6.GetComponent<GetEnquip>().itemID, 1); }
		if (item_7 != null)
			if (!item_7.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_7.GetComponent<GetEnquip>().itemID, 1); }
		if (item_8 != null)
			if (!item_8.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_8.GetComponent<GetEnquip>().itemID, 1); }
		if (item_9 != null)
			if (!item_9.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_9.GetComponent<GetEnquip>().itemID, 1); }
		// A pickup recorded at an earlier save keeps its key even if its object is active again
		// now, because only inactive objects write and nothing resets the flag.
		if (item_10 != null)
			if (!item_10.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_10.GetComponent<GetEnquip>().itemID, 1); }
		if (item_11 != null)
			if (!item_11.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_11.GetComponent<GetEnquip>().itemID, 1); }
		if (item_12 != null)
			if (!item_12.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_12.GetComponent<GetEnquip>().itemID, 1); }
		if (item_13 != null)
			if (!item_13.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_13.GetComponent<GetEnquip>().itemID, 1); }
		// GetEnquip is read only in the inactive branch, so an assigned pickup without that
		// component throws only once it has been deactivated.
		if (item_14 != null)
			if (!item_14.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_14.GetComponent<GetEnquip>().itemID, 1); }
		if (item_15 != null)
			if (!item_15.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_15.GetComponent<GetEnquip>().itemID, 1); }
		if (item_16 != null)
			if (!item_16.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_16.GetComponent<GetEnquip>().itemID, 1); }
		if (item_17 != null)
			if (!item_17.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_17.GetComponent<GetEnquip>().itemID, 1); }
		if (item_18 != null)
			if (!item_18.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_18.GetComponent<GetEnquip>().itemID, 1); }
		// The nested ifs stop at the first false test, so an unassigned reference is never
		// dereferenced.
		if (item_19 != null)
			if (!item_19.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_19.GetComponent<GetEnquip>().itemID, 1); }
		if (item_20 != null)
			if (!item_20.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_20.GetComponent<GetEnquip>().itemID, 1); }
		if (item_21 != null)
			if (!item_21.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_21.GetComponent<GetEnquip>().itemID, 1); }
		if (item_22 != null)
			if (!item_22.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_22.GetComponent<GetEnquip>().itemID, 1); }
		if (item_23 != null)
			if (!item_23.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_23.GetComponent<GetEnquip>().itemID, 1); }
		// Two references with the same itemID write the same key; either one being inactive is
		// enough to set it.
		if (item_24 != null)
			if (!item_24.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_24.GetComponent<GetEnquip>().itemID, 1); }
		if (item_25 != null)
			if (!item_25.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_25.GetComponent<GetEnquip>().itemID, 1); }
		if (item_26 != null)
			if (!item_26.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_26.GetComponent<GetEnquip>().itemID, 1); }
		if (item_27 != null)
			if (!item_27.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_27.GetComponent<GetEnquip>().itemID, 1); }
		if (item_28 != null)
			if (!item_28.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_28.GetComponent<GetEnquip>().itemID, 1); }
		// Each reference is tested separately with no array, so only these 35 numbered references
		// are checked.
		if (item_29 != null)
			if (!item_29.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_29.GetComponent<GetEnquip>().itemID, 1); }
		if (item_30 != null)
			if (!item_30.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_30.GetComponent<GetEnquip>().itemID, 1); }
		if (item_31 != null)
			if (!item_31.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_31.GetComponent<GetEnquip>().itemID, 1); }
		if (item_32 != null)
			if (!item_32.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_32.GetComponent<GetEnquip>().itemID, 1); }
		if (item_33 != null)
			if (!item_33.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_33.GetComponent<GetEnquip>().itemID, 1); }
		if (item_34 != null)
			if (!item_34.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_34.GetComponent<GetEnquip>().itemID, 1); }
		// item_35 is the last pickup reference checked by this method.
		if (item_35 != null)
			if (!item_35.activeSelf)
			{ PlayerPrefs.SetInt("itemID" + item_35.GetComponent<GetEnquip>().itemID, 1); }

		// Broken walls follow the pickup pattern with a DestroyWalls component. Each assigned,
		// inactive wall_1 to wall_5 stores "wall_ID" + its wall_ID as 1, so a wall_ID of 2 gives
		// the key wall_ID2. An inactive wall without DestroyWalls makes GetComponent return null,
		// and the read throws.
		if (wall_1 != null)
			if (!wall_1.activeSelf)
			{ PlayerPrefs.SetInt("wall_ID" + wall_1.GetComponent<DestroyWalls>().wall_ID, 1); }
		if (wall_2 != null)
			if (!wall_2.activeSelf)
			{ PlayerPrefs.SetInt("wall_ID" + wall_2.GetComponent<DestroyWalls>().wall_ID, 1); }
		// An unassigned wall reference and a wall that is still active both leave the key
		// untouched.
		if (wall_3 != null)
			if (!wall_3.activeSelf)
			{ PlayerPrefs.SetInt("wall_ID" + wall_3.GetComponent<DestroyWalls>().wall_ID, 1); }
		if (wall_4 != null)
			if (!wall_4.activeSelf)
			{ PlayerPrefs.SetInt("wall_ID" + wall_4.GetComponent<DestroyWalls>().wall_ID, 1); }
		// wall_5 is the last wall reference. A wall recorded earlier keeps its flag even if it is
		// active at this save.
		if (wall_5 != null)
			if (!wall_5.activeSelf)
			{ PlayerPrefs.SetInt("wall_ID" + wall_5.GetComponent<DestroyWalls>().wall_ID, 1); }

		// Secrets: each assigned, inactive secret_1 to secret_4 stores "secret" + its
		// secretFound.secretID as 1, for example secret3 for a secretID of 3. What gets recorded
		// is the object's deactivation, not a field on secretFound.
		if (secret_1 != null)
			if (!secret_1.activeSelf)
			{ PlayerPrefs.SetInt("secret" + secret_1.GetComponent<secretFound>().secretID, 1); }
		if (secret_2 != null)
			if (!secret_2.activeSelf)
			{ PlayerPrefs.SetInt("secret" + secret_2.GetComponent<secretFound>().secretID, 1); }
		// secretFound is read only when the object is inactive, the same way GetEnquip is read for
		// pickups.
		if (secret_3 != null)
			if (!secret_3.activeSelf)
			{ PlayerPrefs.SetInt("secret" + secret_3.GetComponent<secretFound>().secretID, 1); }
		// secret_4 is the last secret reference; an empty one is skipped as before.
		if (secret_4 != null)
			if (!secret_4.activeSelf)
			{ PlayerPrefs.SetInt("secret" + secret_4.GetComponent<secretFound>().secretID, 1); }

		// Enemies save themselves: EnemyStats.enemySave is called on each assigned enemy_1 to
		// enemy_18, and that method decides which keys to write. Unlike pickups and walls, the
		// active state is not checked here, so inactive enemies are asked to save as well.
		if (enemy_1 != null)
			enemy_1.GetComponent<EnemyStats>().enemySave();
		if (enemy_2 != null)
			enemy_2.GetComponent<EnemyStats>().enemySave();
		if (enemy_3 != null)
			enemy_3.GetComponent<EnemyStats>().enemySave();
		// GetComponent still finds components on inactive objects, so enemySave is reached for an
		// inactive enemy too.
		if (enemy_4 != null)
			enemy_4.GetComponent<EnemyStats>().enemySave();
		if (enemy_5 != null)
			enemy_5.GetComponent<EnemyStats>().enemySave();
		if (enemy_6 != null)
			enemy_6.GetComponent<EnemyStats>().enemySave();
		if (enemy_7 != null)
			enemy_7.GetComponent<EnemyStats>().enemySave();
		if (enemy_8 != null)
			enemy_8.GetComponent<EnemyStats>().enemySave();
		if (enemy_9 != null)
			enemy_9.GetComponent<EnemyStats>().enemySave();
		// enemySave runs on every assigned enemy at each save, so repeated checkpoint saves call
		// it again with the enemy's current state.
		if (enemy_10 != null)
			enemy_10.GetComponent<EnemyStats>().enemySave();
		if (enemy_11 != null)
			enemy_11.GetComponent<EnemyStats>().enemySave();
		if (enemy_12 != null)
			enemy_12.GetComponent<EnemyStats>().enemySave();
		if (enemy_13 != null)
			enemy_13.GetComponent<EnemyStats>().enemySave();
		// Enemies are called in reference order 1 to 18. If two of them write the same key inside
		// enemySave, the later reference's value remains.
		if (enemy_14 != null)
			enemy_14.GetComponent<EnemyStats>().enemySave();
		if (enemy_15 != null)
			enemy_15.GetComponent<EnemyStats>().enemySave();
		if (enemy_16 != null)
			enemy_16.GetComponent<EnemyStats>().enemySave();
		if (enemy_17 != null)
			enemy_17.GetComponent<EnemyStats>().enemySave();
		// enemy_18 is the last enemy reference. Every assigned one must carry EnemyStats;
		// otherwise GetComponent returns null and the call throws.
		if (enemy_18 != null)
			enemy_18.GetComponent<EnemyStats>().enemySave();



		// Levers: for each assigned lever_1 to lever_3, a Lever component whose leverIsActive is
		// true stores its leverName key as 1. The GetComponent null test lets a lever object
		// without Lever skip this branch instead of throwing.
		if (lever_1 != null)
			if (lever_1.GetComponent<Lever>() != null)
				if (lever_1.GetComponent<Lever>().leverIsActive)
					PlayerPrefs.SetInt(lever_1.GetComponent<Lever>().leverName, 1);
		// A second branch per lever covers objects that carry LeverOne. LeverOne only gates the
		// check; the flag and key are read from plotsObjects, so such an object must also carry
		// plotsObjects. When isTrue holds, plotName is set to 1. An object with both Lever and
		// LeverOne can write two keys.
		if (lever_1 != null)
			if (lever_1.GetComponent<LeverOne>() != null)
				if (lever_1.GetComponent<plotsObjects>().isTrue)
					PlayerPrefs.SetInt(lever_1.GetComponent<plotsObjects>().plotName, 1);

		// lever_2 uses the same Lever test. The key is the raw leverName string with no prefix
		// added.
		if (lever_2 != null)
			if (lever_2.GetComponent<Lever>() != null)
				if (lever_2.GetComponent<Lever>().leverIsActive)
					PlayerPrefs.SetInt(lever_2.GetComponent<Lever>().leverName, 1);
		// plotName keys written here use the same key names as the gold and plot objects saved
		// near the end, since all of them store plotsObjects.plotName directly.
		if (lever_2 != null)
			if (lever_2.GetComponent<LeverOne>() != null)
				if (lever_2.GetComponent<plotsObjects>().isTrue)
					PlayerPrefs.SetInt(lever_2.GetComponent<plotsObjects>().plotName, 1);

		// lever_3 is the last lever reference and uses the same Lever test.
		if (lever_3 != null)
			if (lever_3.GetComponent<Lever>() != null)
				if (lever_3.GetComponent<Lever>().leverIsActive)
					PlayerPrefs.SetInt(lever_3.GetComponent<Lever>().leverName, 1);
		// The LeverOne branch for lever_3 reads isTrue and plotName from plotsObjects, as for the
		// first two levers.
		if (lever_3 != null)
			if (lever_3.GetComponent<LeverOne>() != null)
				if (lever_3.GetComponent<plotsObjects>().isTrue)
					PlayerPrefs.SetInt(lever_3.GetComponent<plotsObjects>().plotName, 1);



		// Map reveal is saved only when numberMaps is above zero. With 0 or a negative value the
		// whole block, including the full-map check, is skipped.
		if (numberMaps > 0)
		{
			// Full-map check: the saveMaps on maps[0] points to an allMap object, whose own
			// saveMaps holds percentOpenMap. At 99.5 or more, allMap's nameMap key is set to 1;
			// 99.5 passes and 99.4 does not. Whenever numberMaps is positive, maps[0] and its
			// allMap reference must both be set.
			if (numberMaps >= 1)
				if (maps[0].GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().percentOpenMap >= 99.5f)
					PlayerPrefs.SetInt(maps[0].GetComponent<saveMaps>().allMap.GetComponent<saveMaps>().nameMap, 1);

			// A map piece counts as revealed when its UI Image component is enabled. The
			// component's enabled flag is tested, not whether the GameObject is active. A revealed
			// piece stores its saveMaps.nameMap as 1, and hidden pieces write nothing.
			if (numberMaps >= 1)
				if (maps[0].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[0].GetComponent<saveMaps>().nameMap, 1);
			// Index 1 uses the guard numberMaps >= 1, the same as index 0; from index 2 on, each
			// index k is guarded by numberMaps >= k. With numberMaps = n, indices 0 to n are read,
			// so maps must hold at least n + 1 entries. With n = 3, maps[0] to maps[3] are
			// checked.
			if (numberMaps >= 1)
				if (maps[1].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[1].GetComponent<saveMaps>().nameMap, 1);
			// Each line tests numberMaps again instead of stopping early. Once numberMaps is below
			// k, every later test is false as well, so the remaining lines only evaluate their
			// comparison.
			if (numberMaps >= 2)
				if (maps[2].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[2].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 3)
				if (maps[3].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[3].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 4)
				if (maps[4].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[4].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 5)
				if (maps[5].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[5].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 6)
				if (maps[6].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[6].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 7)
				if (maps[7].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[7].GetComponent<saveMaps>().nameMap, 1);
			// Every map object read must carry both an Image and a saveMaps component. A missing
			// one throws and ends save before the stats, position and write to disk.
			if (numberMaps >= 8)
				if (maps[8].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[8].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 9)
				if (maps[9].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[9].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 10)
				if (maps[10].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[10].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 11)
				if (maps[11].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[11].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 12)
				if (maps[12].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[12].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 13)
				if (maps[13].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[13].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 14)
				if (maps[14].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[14].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 15)
				if (maps[15].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[15].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 16)
				if (maps[16].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[16].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 17)
				if (maps[17].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[17].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 18)
				if (maps[18].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[18].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 19)
				if (maps[19].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[19].GetComponent<saveMaps>().nameMap, 1);
			// Two pieces with the same nameMap share one key, which becomes 1 if either Image is
			// enabled.
			if (numberMaps >= 20)
				if (maps[20].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[20].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 21)
				if (maps[21].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[21].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 22)
				if (maps[22].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[22].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 23)
				if (maps[23].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[23].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 24)
				if (maps[24].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[24].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 25)
				if (maps[25].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[25].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 26)
				if (maps[26].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[26].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 27)
				if (maps[27].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[27].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 28)
				if (maps[28].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[28].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 29)
				if (maps[29].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[29].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 30)
				if (maps[30].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[30].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 31)
				if (maps[31].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[31].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 32)
				if (maps[32].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[32].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 33)
				if (maps[33].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[33].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 34)
				if (maps[34].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[34].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 35)
				if (maps[35].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[35].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 36)
				if (maps[36].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[36].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 37)
				if (maps[37].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[37].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 38)
				if (maps[38].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[38].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 39)
				if (maps[39].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[39].GetComponent<saveMaps>().nameMap, 1);
			// numberMaps sets the upper index for these checks. It is a separate value from
			// maps.Length, and the array has to be long enough for it, as described above.
			if (numberMaps >= 40)
				if (maps[40].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[40].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 41)
				if (maps[41].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[41].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 42)
				if (maps[42].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[42].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 43)
				if (maps[43].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[43].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 44)
				if (maps[44].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[44].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 45)
				if (maps[45].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[45].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 46)
				if (maps[46].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[46].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 47)
				if (maps[47].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[47].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 48)
				if (maps[48].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[48].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 49)
				if (maps[49].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[49].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 50)
				if (maps[50].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[50].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 51)
				if (maps[51].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[51].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 52)
				if (maps[52].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[52].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 53)
				if (maps[53].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[53].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 54)
				if (maps[54].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[54].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 55)
				if (maps[55].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[55].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 56)
				if (maps[56].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[56].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 57)
				if (maps[57].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[57].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 58)
				if (maps[58].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[58].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 59)
				if (maps[59].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[59].GetComponent<saveMaps>().nameMap, 1);
			// A piece whose Image is disabled now but was enabled at an earlier save keeps its key
			// at 1; nothing in this block clears a map key.
			if (numberMaps >= 60)
				if (maps[60].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[60].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 61)
				if (maps[61].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[61].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 62)
				if (maps[62].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[62].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 63)
				if (maps[63].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[63].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 64)
				if (maps[64].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[64].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 65)
				if (maps[65].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[65].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 66)
				if (maps[66].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[66].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 67)
				if (maps[67].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[67].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 68)
				if (maps[68].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[68].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 69)
				if (maps[69].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[69].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 70)
				if (maps[70].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[70].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 71)
				if (maps[71].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[71].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 72)
				if (maps[72].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[72].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 73)
				if (maps[73].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[73].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 74)
				if (maps[74].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[74].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 75)
				if (maps[75].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[75].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 76)
				if (maps[76].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[76].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 77)
				if (maps[77].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[77].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 78)
				if (maps[78].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[78].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 79)
				if (maps[79].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[79].GetComponent<saveMaps>().nameMap, 1);
			// Example: numberMaps = 72 reads maps[0] through maps[72], 73 pieces. Lines from index
			// 73 on only evaluate their guards.
			if (numberMaps >= 80)
				if (maps[80].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[80].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 81)
				if (maps[81].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[81].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 82)
				if (maps[82].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[82].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 83)
				if (maps[83].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[83].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 84)
				if (maps[84].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[84].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 85)
				if (maps[85].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[85].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 86)
				if (maps[86].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[86].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 87)
				if (maps[87].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[87].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 88)
				if (maps[88].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[88].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 89)
				if (maps[89].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[89].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 90)
				if (maps[90].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[90].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 91)
				if (maps[91].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[91].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 92)
				if (maps[92].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[92].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 93)
				if (maps[93].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[93].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 94)
				if (maps[94].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[94].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 95)
				if (maps[95].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[95].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 96)
				if (maps[96].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[96].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 97)
				if (maps[97].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[97].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 98)
				if (maps[98].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[98].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 99)
				if (maps[99].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[99].GetComponent<saveMaps>().nameMap, 1);
			// Indices 100 and above behave exactly like the lower ones; only the guard value and
			// the index change.
			if (numberMaps >= 100)
				if (maps[100].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[100].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 101)
				if (maps[101].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[101].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 102)
				if (maps[102].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[102].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 103)
				if (maps[103].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[103].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 104)
				if (maps[104].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[104].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 105)
				if (maps[105].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[105].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 106)
				if (maps[106].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[106].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 107)
				if (maps[107].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[107].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 108)
				if (maps[108].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[108].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 109)
				if (maps[109].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[109].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 110)
				if (maps[110].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[110].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 111)
				if (maps[111].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[111].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 112)
				if (maps[112].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[112].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 113)
				if (maps[113].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[113].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 114)
				if (maps[114].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[114].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 115)
				if (maps[115].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[115].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 116)
				if (maps[116].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[116].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 117)
				if (maps[117].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[117].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 118)
				if (maps[118].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[118].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 119)
				if (maps[119].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[119].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 120)
				if (maps[120].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[120].GetComponent<saveMaps>().nameMap, 1);

			// The blank lines between groups of indices, such as 121 to 160 here, do not change
			// behavior; the checks run one after another.
			if (numberMaps >= 121)
				if (maps[121].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[121].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 122)
				if (maps[122].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[122].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 123)
				if (maps[123].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[123].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 124)
				if (maps[124].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[124].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 125)
				if (maps[125].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[125].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 126)
				if (maps[126].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[126].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 127)
				if (maps[127].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[127].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 128)
				if (maps[128].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[128].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 129)
				if (maps[129].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[129].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 130)
				if (maps[130].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[130].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 131)
				if (maps[131].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[131].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 132)
				if (maps[132].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[132].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 133)
				if (maps[133].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[133].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 134)
				if (maps[134].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[134].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 135)
				if (maps[135].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[135].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 136)
				if (maps[136].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[136].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 137)
				if (maps[137].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[137].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 138)
				if (maps[138].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[138].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 139)
				if (maps[139].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[139].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 140)
				if (maps[140].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[140].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 141)
				if (maps[141].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[141].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 142)
				if (maps[142].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[142].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 143)
				if (maps[143].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[143].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 144)
				if (maps[144].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[144].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 145)
				if (maps[145].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[145].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 146)
				if (maps[146].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[146].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 147)
				if (maps[147].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[147].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 148)
				if (maps[148].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[148].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 149)
				if (maps[149].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[149].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 150)
				if (maps[150].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[150].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 151)
				if (maps[151].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[151].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 152)
				if (maps[152].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[152].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 153)
				if (maps[153].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[153].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 154)
				if (maps[154].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[154].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 155)
				if (maps[155].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[155].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 156)
				if (maps[156].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[156].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 157)
				if (maps[157].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[157].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 158)
				if (maps[158].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[158].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 159)
				if (maps[159].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[159].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 160)
				if (maps[160].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[160].GetComponent<saveMaps>().nameMap, 1);



			// A scene with few map pieces pays only the cost of these integer comparisons for the
			// rest of the block.
			if (numberMaps >= 161)
				if (maps[161].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[161].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 162)
				if (maps[162].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[162].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 163)
				if (maps[163].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[163].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 164)
				if (maps[164].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[164].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 165)
				if (maps[165].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[165].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 166)
				if (maps[166].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[166].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 167)
				if (maps[167].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[167].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 168)
				if (maps[168].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[168].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 169)
				if (maps[169].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[169].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 170)
				if (maps[170].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[170].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 171)
				if (maps[171].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[171].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 172)
				if (maps[172].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[172].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 173)
				if (maps[173].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[173].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 174)
				if (maps[174].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[174].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 175)
				if (maps[175].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[175].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 176)
				if (maps[176].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[176].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 177)
				if (maps[177].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[177].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 178)
				if (maps[178].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[178].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 179)
				if (maps[179].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[179].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 180)
				if (maps[180].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[180].GetComponent<saveMaps>().nameMap, 1);



			if (numberMaps >= 181)
				if (maps[181].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[181].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 182)
				if (maps[182].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[182].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 183)
				if (maps[183].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[183].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 184)
				if (maps[184].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[184].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 185)
				if (maps[185].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[185].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 186)
				if (maps[186].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[186].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 187)
				if (maps[187].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[187].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 188)
				if (maps[188].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[188].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 189)
				if (maps[189].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[189].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 190)
				if (maps[190].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[190].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 191)
				if (maps[191].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[191].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 192)
				if (maps[192].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[192].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 193)
				if (maps[193].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[193].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 194)
				if (maps[194].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[194].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 195)
				if (maps[195].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[195].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 196)
				if (maps[196].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[196].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 197)
				if (maps[197].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[197].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 198)
				if (maps[198].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[198].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 199)
				if (maps[199].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[199].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 200)
				if (maps[200].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[200].GetComponent<saveMaps>().nameMap, 1);



			// For numberMaps = 205 the last index read is 205; lines from 206 on evaluate only
			// their guard.
			if (numberMaps >= 201)
				if (maps[201].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[201].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 202)
				if (maps[202].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[202].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 203)
				if (maps[203].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[203].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 204)
				if (maps[204].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[204].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 205)
				if (maps[205].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[205].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 206)
				if (maps[206].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[206].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 207)
				if (maps[207].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[207].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 208)
				if (maps[208].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[208].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 209)
				if (maps[209].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[209].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 210)
				if (maps[210].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[210].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 211)
				if (maps[211].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[211].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 212)
				if (maps[212].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[212].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 213)
				if (maps[213].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[213].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 214)
				if (maps[214].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[214].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 215)
				if (maps[215].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[215].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 216)
				if (maps[216].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[216].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 217)
				if (maps[217].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[217].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 218)
				if (maps[218].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[218].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 219)
				if (maps[219].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[219].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 220)
				if (maps[220].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[220].GetComponent<saveMaps>().nameMap, 1);



			if (numberMaps >= 221)
				if (maps[221].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[221].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 222)
				if (maps[222].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[222].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 223)
				if (maps[223].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[223].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 224)
				if (maps[224].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[224].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 225)
				if (maps[225].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[225].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 226)
				if (maps[226].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[226].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 227)
				if (maps[227].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[227].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 228)
				if (maps[228].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[228].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 229)
				if (maps[229].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[229].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 230)
				if (maps[230].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[230].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 231)
				if (maps[231].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[231].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 232)
				if (maps[232].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[232].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 233)
				if (maps[233].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[233].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 234)
				if (maps[234].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[234].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 235)
				if (maps[235].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[235].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 236)
				if (maps[236].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[236].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 237)
				if (maps[237].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[237].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 238)
				if (maps[238].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[238].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 239)
				if (maps[239].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[239].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 240)
				if (maps[240].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[240].GetComponent<saveMaps>().nameMap, 1);



			// Every revealed piece is rewritten as 1 at each save, even when it was already
			// stored.
			if (numberMaps >= 241)
				if (maps[241].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[241].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 242)
				if (maps[242].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[242].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 243)
				if (maps[243].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[243].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 244)
				if (maps[244].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[244].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 245)
				if (maps[245].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[245].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 246)
				if (maps[246].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[246].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 247)
				if (maps[247].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[247].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 248)
				if (maps[248].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[248].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 249)
				if (maps[249].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[249].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 250)
				if (maps[250].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[250].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 251)
				if (maps[251].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[251].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 252)
				if (maps[252].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[252].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 253)
				if (maps[253].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[253].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 254)
				if (maps[254].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[254].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 255)
				if (maps[255].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[255].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 256)
				if (maps[256].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[256].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 257)
				if (maps[257].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[257].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 258)
				if (maps[258].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[258].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 259)
				if (maps[259].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[259].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 260)
				if (maps[260].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[260].GetComponent<saveMaps>().nameMap, 1);



			// Indices 261 to 280 are the last group of map checks.
			if (numberMaps >= 261)
				if (maps[261].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[261].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 262)
				if (maps[262].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[262].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 263)
				if (maps[263].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[263].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 264)
				if (maps[264].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[264].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 265)
				if (maps[265].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[265].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 266)
				if (maps[266].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[266].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 267)
				if (maps[267].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[267].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 268)
				if (maps[268].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[268].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 269)
				if (maps[269].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[269].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 270)
				if (maps[270].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[270].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 271)
				if (maps[271].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[271].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 272)
				if (maps[272].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[272].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 273)
				if (maps[273].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[273].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 274)
				if (maps[274].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[274].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 275)
				if (maps[275].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[275].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 276)
				if (maps[276].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[276].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 277)
				if (maps[277].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[277].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 278)
				if (maps[278].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[278].GetComponent<saveMaps>().nameMap, 1);
			if (numberMaps >= 279)
				if (maps[279].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[279].GetComponent<saveMaps>().nameMap, 1);
			// maps[280] is the highest index this method can read. It is reached only when
			// numberMaps is 280 or more, and then the array needs 281 entries; pieces past index
			// 280 are never saved.
			if (numberMaps >= 280)
				if (maps[280].GetComponent<Image>().enabled)
					PlayerPrefs.SetInt(maps[280].GetComponent<saveMaps>().nameMap, 1);

		}


		// Empty gear slots on the player: when PelrinixStats.MainWeapon is null, MainWeaponEnquip is
		// set to 0. This runs after the equip passes above, so if any entry's slotName is
		// MainWeapon, this 0 replaces the number written earlier in the same call. An occupied
		// slot writes nothing here and keeps what the equip pass stored.
		if (Pelrinix.GetComponent<PelrinixStats>().MainWeapon == null)
		{ PlayerPrefs.SetInt("MainWeaponEnquip", 0); }
		// AdditionalWeapon gets the same reset, stored under AdditionalWeaponEnquip.
		if (Pelrinix.GetComponent<PelrinixStats>().AdditionalWeapon == null)
		{ PlayerPrefs.SetInt("AdditionalWeaponEnquip", 0); }
		// Torso gets the same reset under TorsoEnquip. 0 is the value used to mark an empty slot
		// for all four of these keys.
		if (Pelrinix.GetComponent<PelrinixStats>().Torso == null)
		{ PlayerPrefs.SetInt("TorsoEnquip", 0); }
		// Head gets the same reset under HeadEnquip. Slot keys other than these four have no
		// empty-slot write, so they change only when an entry with that slotName is equipped.
		if (Pelrinix.GetComponent<PelrinixStats>().Head == null)
		{ PlayerPrefs.SetInt("HeadEnquip", 0); }
		// Gold is stored as a plain int and overwritten at every save with the current amount, so
		// spending gold lowers the saved value as well.
		PlayerPrefs.SetInt("Gold", Pelrinix.GetComponent<PelrinixStats>().gold);


		// Player level and experience are copied straight from PelrinixStats: Level as an int, MaxExp
		// and Exp as floats.
		PlayerPrefs.SetInt("Level", Pelrinix.GetComponent<PelrinixStats>().level);
		// Level, MaxExp and Exp are all the experience state this method stores for the player.
		PlayerPrefs.SetFloat("MaxExp", Pelrinix.GetComponent<PelrinixStats>().MaxExp);
		PlayerPrefs.SetFloat("Exp", Pelrinix.GetComponent<PelrinixStats>().Exp);

		// The base combat stats MainDamage, MainArmor and MainMagicResistance are written as
		// floats from PelrinixStats.
		PlayerPrefs.SetFloat("MainDamage", Pelrinix.GetComponent<PelrinixStats>().MainDamage);
		PlayerPrefs.SetFloat("MainArmor", Pelrinix.GetComponent<PelrinixStats>().MainArmor);
		// These three are written unconditionally, so the saved values always match PelrinixStats at
		// the moment of saving, unlike the flags above, which are written only when set.
		PlayerPrefs.SetFloat("MainMagicResistance", Pelrinix.GetComponent<PelrinixStats>().MainMagicResistance);

		// maxHealth and maxMana are not copied from PelrinixStats but derived from level. At level 1
		// the constants 100 and 75 are written.
		if (Pelrinix.GetComponent<PelrinixStats>().level == 1)
		{ PlayerPrefs.SetFloat("maxHealth", 100); PlayerPrefs.SetFloat("maxMana", 75); }

		// Above level 1 the values are 85 + 15 × level and 68 + 7 × level. Level 2 gives 115 and
		// 82, and level 10 gives 235 and 138. The formulas also give 100 and 75 at level 1, so
		// both branches agree there. A level of 0 or below matches neither branch and leaves the
		// previous maxHealth and maxMana keys as they were.
		if (Pelrinix.GetComponent<PelrinixStats>().level > 1)
		{
			// level is an int, so the arithmetic is done in integers, and the whole-number result
			// is converted to float for SetFloat.
			PlayerPrefs.SetFloat("maxHealth", (85 + 15 * Pelrinix.GetComponent<PelrinixStats>().level));
			// Mana example: level 5 gives 68 + 7 × 5 = 103.
			PlayerPrefs.SetFloat("maxMana", (68 + 7 * Pelrinix.GetComponent<PelrinixStats>().level));
		}

		// Health and mana are refilled from the maxHealth and maxMana fields on PelrinixStats as they
		// currently are. The PlayerPrefs keys written just above are not read back here.
		Pelrinix.GetComponent<PelrinixStats>().health = Pelrinix.GetComponent<PelrinixStats>().maxHealth;
		// The refilled health and mana values are not written to PlayerPrefs by this method; only
		// the maxima are stored.
		Pelrinix.GetComponent<PelrinixStats>().mana = Pelrinix.GetComponent<PelrinixStats>().maxMana;



		// Each active debuff flag (poison, cursed, weakness, shackling) triggers debuffOff(true)
		// followed by UpdateStats. The four tests are independent, so with two debuffs active the
		// pair of calls can run twice. Whether a later test still sees its flag set depends on
		// what debuffOff changes.
		if (Pelrinix.GetComponent<PelrinixStats>().poison)
		{ Pelrinix.GetComponent<PelrinixStats>().debuffOff(true); Pelrinix.GetComponent<PelrinixStats>().UpdateStats(); }
		// cursed is read after the poison branch may already have run debuffOff, so its value here
		// is whatever that call left.
		if (Pelrinix.GetComponent<PelrinixStats>().cursed)
		{ Pelrinix.GetComponent<PelrinixStats>().debuffOff(true); Pelrinix.GetComponent<PelrinixStats>().UpdateStats(); }
		// weakness gets the same debuffOff(true) and UpdateStats pair.
		if (Pelrinix.GetComponent<PelrinixStats>().weakness)
		{ Pelrinix.GetComponent<PelrinixStats>().debuffOff(true); Pelrinix.GetComponent<PelrinixStats>().UpdateStats(); }
		// shackling is the last debuff checked. Debuff state itself is not written to PlayerPrefs
		// here.
		if (Pelrinix.GetComponent<PelrinixStats>().shackling)
		{ Pelrinix.GetComponent<PelrinixStats>().debuffOff(true); Pelrinix.GetComponent<PelrinixStats>().UpdateStats(); }

		// Movement skills come from PelrinixController. Each true flag stores 1 under a fixed key:
		// Slide, Dive, PassTheBarrier, DoubleJump or DashDown. A false flag writes nothing, so a
		// skill saved once stays saved.
		if (Pelrinix.GetComponent<PelrinixController>().SkillSlide)
		{ PlayerPrefs.SetInt("Slide", 1); }
		if (Pelrinix.GetComponent<PelrinixController>().SkillDive)
		{ PlayerPrefs.SetInt("Dive", 1); }
		if (Pelrinix.GetComponent<PelrinixController>().SkillPassTheBarrier)
		{ PlayerPrefs.SetInt("PassTheBarrier", 1); }
		// DoubleJump is read from a field without the Skill prefix but is stored the same way as
		// the others.
		if (Pelrinix.GetComponent<PelrinixController>().DoubleJump)
		{ PlayerPrefs.SetInt("DoubleJump", 1); }
		if (Pelrinix.GetComponent<PelrinixController>().SkillDashDown)
		{ PlayerPrefs.SetInt("DashDown", 1); }

		// Respawn location: pointNumber and sceneNumber are stored as LoadPosition and LoadScene.
		// Every save point overwrites them, so the checkpoint used most recently is the one
		// recorded.
		PlayerPrefs.SetInt("LoadPosition", pointNumber);
		PlayerPrefs.SetInt("LoadScene", sceneNumber);

		// Prolog is set to 1 at every save, with no condition.
		PlayerPrefs.SetInt("Prolog", 1);


		// Gold pickups gold_1 to gold_10 are saved through plotsObjects rather than by active
		// state. Each assigned one whose isTrue is set stores its plotName as 1. An assigned gold
		// object without plotsObjects throws here.
		if (gold_1 != null)
			if (gold_1.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_1.GetComponent<plotsObjects>().plotName, 1);
		if (gold_2 != null)
			if (gold_2.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_2.GetComponent<plotsObjects>().plotName, 1);
		if (gold_3 != null)
			if (gold_3.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_3.GetComponent<plotsObjects>().plotName, 1);
		// plotsObjects is needed only on assigned references; an empty gold reference is skipped.
		if (gold_4 != null)
			if (gold_4.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_4.GetComponent<plotsObjects>().plotName, 1);
		if (gold_5 != null)
			if (gold_5.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_5.GetComponent<plotsObjects>().plotName, 1);
		if (gold_6 != null)
			if (gold_6.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_6.GetComponent<plotsObjects>().plotName, 1);
		if (gold_7 != null)
			if (gold_7.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_7.GetComponent<plotsObjects>().plotName, 1);
		if (gold_8 != null)
			if (gold_8.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_8.GetComponent<plotsObjects>().plotName, 1);
		if (gold_9 != null)
			if (gold_9.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_9.GetComponent<plotsObjects>().plotName, 1);
		// gold_10 is the last gold reference. The amount of gold is carried by the Gold key above;
		// these keys only store a 1 per plotName.
		if (gold_10 != null)
			if (gold_10.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(gold_10.GetComponent<plotsObjects>().plotName, 1);

		// Story objects plot_1 to plot_6 use the same isTrue and plotName rule as the gold objects
		// and the LeverOne branch.
		if (plot_1 != null)
			if (plot_1.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(plot_1.GetComponent<plotsObjects>().plotName, 1);
		if (plot_2 != null)
			if (plot_2.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(plot_2.GetComponent<plotsObjects>().plotName, 1);
		// isTrue is tested fresh at each save, so a plot object whose isTrue later turns false
		// keeps its earlier key at 1.
		if (plot_3 != null)
			if (plot_3.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(plot_3.GetComponent<plotsObjects>().plotName, 1);
		if (plot_4 != null)
			if (plot_4.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(plot_4.GetComponent<plotsObjects>().plotName, 1);
		if (plot_5 != null)
			if (plot_5.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(plot_5.GetComponent<plotsObjects>().plotName, 1);
		// plot_6 is the last plot reference. After it, every value of this save has been placed in
		// PlayerPrefs.
		if (plot_6 != null)
			if (plot_6.GetComponent<plotsObjects>().isTrue)
				PlayerPrefs.SetInt(plot_6.GetComponent<plotsObjects>().plotName, 1);







		// PlayerPrefs.Save writes all modified keys to persistent storage now, rather than waiting
		// for Unity to do so on a normal quit. It runs after every SetInt and SetFloat above, so
		// an exception earlier in the method skips it.
		PlayerPrefs.Save();
		// Logs a fixed message to the Unity console; it has no effect on the saved data.
		Debug.Log("СОХРАНЕНО");
		// SaveMessage is activated to show the confirmation; this method does not deactivate it.
		SaveMessage.SetActive(true);
		// Setting Time.timeScale to 0 freezes scaled time, so Time.deltaTime becomes 0 and physics
		// and scaled animation stop, while Update methods, unscaled time and UI input keep
		// running. The game stays paused until other code sets the scale back above zero.
		Time.timeScale = 0;

	}
}
