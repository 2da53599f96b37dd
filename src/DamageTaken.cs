/*
 * Applies damage, knockback, sounds and status effects to the Pelrinix object when it overlaps
 * hostile triggers. OnTriggerStay2D handles enemy projectiles, explosive projectiles, floor spikes
 * and ceiling spikes, while OnTriggerEnter2D handles barriers once per entry. Every branch reads
 * and writes state on the referenced object's PelrinixController, PelrinixStats and Rigidbody2D.
 * Most branches are gated on the controller's DamageTaken, Dead, DamageTakenCooldown and UnDamage
 * flags. Each branch that deals damage sets DamageTaken to true, so further overlapping hits in
 * the stay handler are ignored until that flag is false again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageTaken : MonoBehaviour
{
    /// <summary>
    /// Object whose components this script reads and changes; the branches fetch
    /// PelrinixController, PelrinixStats and Rigidbody2D from it with GetComponent and use the
    /// result directly, so those components must be on it.
    /// </summary>
    public GameObject Pelrinix;





    /// <summary>
    /// Runs on every physics step while the overlap lasts; the DamageTaken check in each branch
    /// turns this into a single hit until DamageTaken is false again.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
// The tag is tested first, so short-circuit evaluation means GetComponent<Arrow> is only reached
// for enemy missiles; explosive missiles go to the separate branch further down.
if (col.tag == "EnemyMissile" && col.GetComponent<Arrow>().type != Arrow.Type.Explosive && Pelrinix.GetComponent<PelrinixController>().DamageTaken == false && Pelrinix.GetComponent<PelrinixController>().Dead == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false && Pelrinix.GetComponent<PelrinixController>().UnDamage == false)
            {



// The damage text is spawned before the damage type is checked, so for a damage type other than
// col or fire no health is lost and the text keeps the prefab's content.
Text dam = Instantiate(Pelrinix.GetComponent<PelrinixController>().text, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);    //Уменьшение здоровья в зависимости от типа урона
// Health drops by damagePercent percent of damageResist: with float values, a damagePercent of 30
// and a damageResist of 40 remove 12 health. The shown number is rounded but the subtraction is
// not, so 12.6 would remove 12.6 and display -13.
if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.col) 
{Pelrinix.GetComponent<PelrinixStats>().health -= col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist;
dam.text = "-" + Mathf.RoundToInt(col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist);}
// Fire damage uses the same formula but scales with magicResist instead of damageResist.
if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire) 
{Pelrinix.GetComponent<PelrinixStats>().health -= col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().magicResist;
dam.text = "-" + Mathf.RoundToInt(col.GetComponent<Arrow>().damagePercent / 100 * Pelrinix.GetComponent<PelrinixStats>().magicResist);}


                                    //Смещение в зависимости от положения снаряда
if (Pelrinix.transform.position.x - col.transform.position.x >= 0) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);}
// Together with the line above, exactly one push applies: with Pelrinix at or to the right of the
// projectile, velocity takes textXPosition as is, otherwise its x is negated. The horizontal
// direction therefore depends on which side the projectile is on, while textYPosition stays the
// same.
if (Pelrinix.transform.position.x - col.transform.position.x < 0) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2((-col.GetComponent<Arrow>().textXPosition), col.GetComponent<Arrow>().textYPosition);}

// Set before the effects below, so the later branches of this method and further stay calls skip
// this hit.
Pelrinix.GetComponent<PelrinixController>().DamageTaken = true;



// Random.Range with integers excludes the upper bound, so this yields 1, 2 or 3 and exactly one of
// the three hurt sounds plays.
int randSound = Random.Range(1, 4);
if (randSound == 1) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_1);}
if (randSound == 2) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2);}
if (randSound == 3) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3);}





    // The status effects are independent checks, so an arrow with several flags applies each in
    // turn. Each one calls debuffOff(false) first, and a later block's debuffTime and status texts
    // overwrite those set by an earlier one. While Immun is true, none of them apply.
    if (col.gameObject.GetComponent<Arrow>().poison == true && Pelrinix.GetComponent<PelrinixStats>().Immun == false)                                       //Наложение яда
{
    Pelrinix.GetComponent<PelrinixStats>().debuffOff(false);
    Pelrinix.GetComponent<PelrinixStats>().poisonDamagePercent = col.GetComponent<Arrow>().poisonDamagePercent;
    Pelrinix.GetComponent<PelrinixStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
    Pelrinix.GetComponent<PelrinixStats>().poison = true;
   // The effect label spawns 1.75 units above the point where the damage number appears.
   Instantiate(Pelrinix.GetComponent<PelrinixStats>().poisonText, new Vector2(Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.x, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.y + 1.75f), Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);  

// Any system language other than Russian gets the English labels; the two conditions are exact
// opposites, so exactly one pair of texts is written.
if (Application.systemLanguage != SystemLanguage.Russian) {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Poisoned";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Poison";}

if (Application.systemLanguage == SystemLanguage.Russian)  {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Отравлен";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Яд";}

Pelrinix.GetComponent<PelrinixStats>().debuffStatus.SetActive(true);

}
// Curse copies cursedManaBurnPercent from the arrow and follows the same sequence as poison.
if (col.gameObject.GetComponent<Arrow>().cursed == true && Pelrinix.GetComponent<PelrinixStats>().Immun == false)                                       //Наложение проклятия
{
    Pelrinix.GetComponent<PelrinixStats>().debuffOff(false);
    Pelrinix.GetComponent<PelrinixStats>().cursedManaBurnPercent = col.GetComponent<Arrow>().cursedManaBurnPercent;
    Pelrinix.GetComponent<PelrinixStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
    Pelrinix.GetComponent<PelrinixStats>().cursed = true;
   Instantiate(Pelrinix.GetComponent<PelrinixStats>().cursedText, new Vector2(Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.x, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.y + 1.75f), Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);  

if (Application.systemLanguage != SystemLanguage.Russian) {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Cursed";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Cursed";}

if (Application.systemLanguage == SystemLanguage.Russian)  {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Проклят";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Проклят";}

Pelrinix.GetComponent<PelrinixStats>().debuffStatus.SetActive(true);

}
if (col.gameObject.GetComponent<Arrow>().weakness == true && Pelrinix.GetComponent<PelrinixStats>().Immun == false)                                       //Наложение слабости
{
    Pelrinix.GetComponent<PelrinixStats>().debuffOff(false);
    Pelrinix.GetComponent<PelrinixStats>().weaknessPercent = col.GetComponent<Arrow>().weaknessPercent;
    Pelrinix.GetComponent<PelrinixStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
    Pelrinix.GetComponent<PelrinixStats>().weakness = true;
   Instantiate(Pelrinix.GetComponent<PelrinixStats>().weaknessText, new Vector2(Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.x, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.y + 1.75f), Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);  

if (Application.systemLanguage != SystemLanguage.Russian) {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Weakness";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Weak";}

if (Application.systemLanguage == SystemLanguage.Russian)  {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Ослаблен";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Слаб";}

Pelrinix.GetComponent<PelrinixStats>().debuffStatus.SetActive(true);
// Only the weakness effect also calls damageUpd, armorUpd and magResUpd, each with all-zero
// arguments, after weakness has been set to true.
Pelrinix.GetComponent<PelrinixStats>().damageUpd(0, 0, 0);
Pelrinix.GetComponent<PelrinixStats>().armorUpd(0, 0, 0);
Pelrinix.GetComponent<PelrinixStats>().magResUpd(0, 0, 0);

}
if (col.gameObject.GetComponent<Arrow>().shackling == true && Pelrinix.GetComponent<PelrinixStats>().Immun == false)                                       //Наложение оков
{
    Pelrinix.GetComponent<PelrinixStats>().debuffOff(false);
    // Speed is halved from whatever value it has when the hit lands, not from a stored value, so
    // the result depends on the speed at that moment.
    Pelrinix.GetComponent<PelrinixController>().speed = Pelrinix.GetComponent<PelrinixController>().speed / 2;
    Pelrinix.GetComponent<PelrinixStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
    Pelrinix.GetComponent<PelrinixStats>().shackling = true;
   Instantiate(Pelrinix.GetComponent<PelrinixStats>().shacklingText, new Vector2(Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.x, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position.y + 1.75f), Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);  

if (Application.systemLanguage != SystemLanguage.Russian) {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Shackling";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Shackling";}

if (Application.systemLanguage == SystemLanguage.Russian)  {
    Pelrinix.GetComponent<PelrinixStats>().debuffTextStatus.text = "Скован";
Pelrinix.GetComponent<PelrinixStats>().debuffStatusText.text = "Скован";}

Pelrinix.GetComponent<PelrinixStats>().debuffStatus.SetActive(true);

}



// The projectile's own impact sound plays alongside the random hurt sound chosen above.
Pelrinix.GetComponent<PelrinixController>().play(col.GetComponent<Arrow>().damageSound);                          //Звук урона


// Projectiles of other types are not destroyed by this method.
if (col.GetComponent<Arrow>().type == Arrow.Type.block || col.GetComponent<Arrow>().type == Arrow.Type.onlyEnemyes) {col.GetComponent<Arrow>().Destr();}               //Снаряд исчезает при столкновении с охранником




}















// Explosive missiles deal no damage here and do not set DamageTaken. They spawn ExplosiveEffect at
// the projectile's position, under the parent of the destrEffect held by nextRoomObjects, and then
// remove the projectile.
if (col.tag == "EnemyMissile" && col.GetComponent<Arrow>().type == Arrow.Type.Explosive && Pelrinix.GetComponent<PelrinixController>().DamageTaken == false && Pelrinix.GetComponent<PelrinixController>().Dead == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false && Pelrinix.GetComponent<PelrinixController>().UnDamage == false)
{GameObject boom = Instantiate(col.GetComponent<Arrow>().ExplosiveEffect, col.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
// The spawned effect must carry an Arrow component, because it receives the Pelrinix reference
// through it.
boom.GetComponent<Arrow>().Pelrinix = Pelrinix;
col.GetComponent<Arrow>().Destr();}







// Floor spikes take their damage value from the LifeTime field of their ObjectDestroyed component,
// through the same percent-of-damageResist formula that projectiles use.
if (col.tag == "Spikes" && Pelrinix.GetComponent<PelrinixController>().DamageTaken == false && Pelrinix.GetComponent<PelrinixController>().Dead == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false && Pelrinix.GetComponent<PelrinixController>().UnDamage == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false)
 {
 Pelrinix.GetComponent<PelrinixStats>().health -= col.GetComponent<ObjectDestroyed>().LifeTime / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist;
 Text dam = Instantiate(Pelrinix.GetComponent<PelrinixController>().text, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);
dam.text = "-" + Mathf.RoundToInt(col.GetComponent<ObjectDestroyed>().LifeTime / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist);
// The push direction depends on facing, not on where the spikes are: facing right sends Pelrinix
// to (-60, 40), and facing left sends it to (60, 40).
if (Pelrinix.GetComponent<PelrinixController>().rotateRight == true) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 40);}
 if (Pelrinix.GetComponent<PelrinixController>().rotateRight == false) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 40);}

// Spikes play their own sound in addition to one random hurt sound.
Pelrinix.GetComponent<PelrinixController>().play(col.GetComponent<ObjectDestroyed>().spikesSound);               //Звук шипов

int randSound = Random.Range(1, 4);
if (randSound == 1) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_1);}
if (randSound == 2) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2);}
if (randSound == 3) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3);}

Pelrinix.GetComponent<PelrinixController>().DamageTaken = true;
// Only the floor-spikes branch sets DTC, here to -0.25.
Pelrinix.GetComponent<PelrinixController>().DTC = -0.25f;                                                             //Кулдаун урона



}



// Ceiling spikes use the damage field of their CeilingSpikes component in the same formula.
if (col.tag == "CeilingSpikes" && Pelrinix.GetComponent<PelrinixController>().DamageTaken == false && Pelrinix.GetComponent<PelrinixController>().Dead == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false && Pelrinix.GetComponent<PelrinixController>().UnDamage == false && Pelrinix.GetComponent<PelrinixController>().DamageTakenCooldown == false)
 {
 Pelrinix.GetComponent<PelrinixStats>().health -= col.GetComponent<CeilingSpikes>().damage / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist;
 Text dam = Instantiate(Pelrinix.GetComponent<PelrinixController>().text, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);
dam.text = "-" + Mathf.RoundToInt(col.GetComponent<CeilingSpikes>().damage / 100 * Pelrinix.GetComponent<PelrinixStats>().damageResist);

                                    //Смещение в зависимости от положения шипов
if (Pelrinix.transform.position.x - col.transform.position.x < 0) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 20);}
// Unlike floor spikes, the direction comes from relative position: left of the spikes gives (-60,
// 20), otherwise (60, 20), which is a lower lift than the floor spikes' 40. This branch plays no
// spike sound and does not set DTC.
if (Pelrinix.transform.position.x - col.transform.position.x >= 0) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 20);}



int randSound = Random.Range(1, 4);
if (randSound == 1) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_1);}
if (randSound == 2) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2);}
if (randSound == 3) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3);}

Pelrinix.GetComponent<PelrinixController>().DamageTaken = true;



}



}








/// <summary>
/// Runs once each time a trigger is entered, so a barrier hurts on each crossing rather than on
/// every physics step.
/// </summary>
void OnTriggerEnter2D(Collider2D col)
 {
     
 


// Barriers ignore DamageTaken and DamageTakenCooldown; only Dead, SkillPassTheBarrier or UnDamage
// prevents this hit.
if (col.tag == "Barrier" && Pelrinix.GetComponent<PelrinixController>().Dead == false && Pelrinix.GetComponent<PelrinixController>().SkillPassTheBarrier == false && Pelrinix.GetComponent<PelrinixController>().UnDamage == false) 
 {
 // The barrier removes a flat 50 health, not scaled by any resistance.
 Pelrinix.GetComponent<PelrinixStats>().health -= 50;
 Text dam = Instantiate(Pelrinix.GetComponent<PelrinixController>().text, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixController>().textSpawn.transform.parent);
dam.text = "-50";
// The barrier's ObjectDestroyed.TimerOn picks the push direction: false gives (-60, 40) and true
// gives (60, 40).
if (col.GetComponent<ObjectDestroyed>().TimerOn == false) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 40);}
 if (col.GetComponent<ObjectDestroyed>().TimerOn == true) {Pelrinix.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 40);}


int randSound = Random.Range(1, 4);
if (randSound == 1) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_1);}
if (randSound == 2) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_2);}
if (randSound == 3) {Pelrinix.GetComponent<PelrinixController>().play(Pelrinix.GetComponent<PelrinixController>().damageTakenSound_3);}

// Sets DamageTaken like the other hits, which also blocks all damage from the stay handler until
// the flag is false again.
Pelrinix.GetComponent<PelrinixController>().DamageTaken = true;}





 }




}
