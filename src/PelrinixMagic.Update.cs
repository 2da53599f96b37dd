/*
 * Each frame, turns the hero's spell keys into the skills of the equipped book, then advances
 * every skill that is running. While PelrinixController.ControlOn is true and a Staff and a book
 * are equipped, the book's enquipName (book_1 to book_7) decides which Use and Off methods keypad
 * 7, 8 and 9, joystick buttons 4 and 5 and the R2 axis call. The blocks below run while their
 * *_Use flags are set: they drive the Animator and the controller's attackAnim, spawn Arrow
 * projectiles into the room, take mana by the book's level and run cooldown images. Several timers
 * and flags are shared between skills, as noted where they are used.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class PelrinixMagic : MonoBehaviour
{    
    
    /// <summary>
    /// Input is read only while control is on, but the skill blocks after it always run, so a spell
    /// already going keeps running and winds down after control is taken away. Most blocks also
    /// skip any frame in which the controller's DamageTaken is set, which pauses them without
    /// resetting their timers.
    /// </summary>
    void Update()
    {
        if(GetComponent<PelrinixController>().ControlOn == true)
        {
            // Input.GetAxis needs an axis named R2 in the project's input settings. Every book
            // reads r2 <= -0.5 as the trigger held and anything above as released.
            r2 = Input.GetAxis("R2");


            // Both slots are checked for null before their Enquipment is read; with either slot
            // empty, no spell input is taken this frame.
            if (GetComponent<PelrinixStats>().AdditionalWeapon != null && GetComponent<PelrinixStats>().MainWeapon != null)
            {
                // Spell input needs a book in the additional slot and a Staff in the main one; any
                // other weapon pair leaves the keys unread here.
                if(GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.book && 
                   GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().weaponType == Enquipment.WeaponType.Staff)
                {

                    // Each book name has its own if, and enquipName holds one value, so at most
                    // one of the seven branches runs in a frame; a book with any other name gives
                    // no spells.
                    if (GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_1")
                    {                                            





                        // Skill 1 is a plain press on every book: keypad 7 or joystick button 4.
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseFireSkill_1();
                        }
                        // Skill 2 of this book is a toggle on F2delayTimer, which only the shield
                        // block below advances. A press starts it while the timer is at or below 0
                        // and stops it once the timer is at 0.1 s or more; a press in between does
                        // nothing. Input runs before the shield block, so the frame that starts
                        // the shield still sees a timer below 0.1 and does not stop it again.
                        if (F2delayTimer <= 0)
                        {
                            if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                            {
                                UseFireSkill_2();
                            }
                        }
                        if (F2delayTimer >= 0.1)
                        {
                            if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                            {
                                FireSkill_2_Off();
                            }
                        }
                        // The trigger is a hold. While r2 is at or below -0.5, UseFireSkill_3 is
                        // called every frame and fs3 records that the trigger started it. The
                        // first frame r2 is back above -0.5 with fs3 set calls FireSkill_3_Off
                        // once and clears fs3. fs3 is a single flag shared by the fire, lightning,
                        // wind and light books.
                        if (r2 <= -0.5)
                        {
                            fs3 = true;
                            UseFireSkill_3();

                        }

                        if (r2 > -0.5 && fs3)
                        {
                            FireSkill_3_Off();
                            fs3 = false;
                        }



                        // Keypad 9 is the keyboard hold: its press calls UseFireSkill_3 once and
                        // its release calls FireSkill_3_Off once, without using fs3. With both
                        // trigger and key held, letting go of either one ends the spell.
                        if (Input.GetKeyDown(KeyCode.Keypad9))
                        {
                            UseFireSkill_3();
                        }


                        if (Input.GetKeyUp(KeyCode.Keypad9))
                        {
                            FireSkill_3_Off();
                        }

                        
                        

                    }


                    // The ice book holds skill 2 on keypad 8 or button 5 and ends it when that key
                    // is released. Skill 3 is called on the keypad 9 press and on every frame the
                    // trigger is held, with no release handling, since its block ends by itself
                    // after 0.3 s.
                    if (GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_2")
                    {
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseIceSkill_1();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                        {
                            UseIceSkill_2();
                        }
                        if (Input.GetKeyUp(KeyCode.Keypad8) || Input.GetKeyUp(KeyCode.JoystickButton5))
                        {
                            IceSkill_2_Off();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad9) || r2 <= -0.5)
                        {
                            UseIceSkill_3();
                        }
                    }
                    // The lightning book maps like book_1, except that skill 2 is a plain press
                    // without the F2delayTimer toggle.
                    if (GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_3")
                    {
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseLightningSkill_1();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                        {
                            UseLightningSkill_2();
                        }

                        if (r2 <= -0.5)
                        {
                            fs3 = true;
                            UseLightningSkill_3();

                        }

                        if (r2 > -0.5 && fs3)
                        {
                            LightningSkill_3_Off();
                            fs3 = false;
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad9))
                        {
                            UseLightningSkill_3();
                        }
                            

                        if (Input.GetKeyUp(KeyCode.Keypad9))
                        {
                            LightningSkill_3_Off();
                        }
                    }
                    // The wind book maps exactly like book_1; here the F2delayTimer toggle
                    // switches the wind blades, whose block advances the timer.
                    if (GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_4")
                    {
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseWindSkill_1();
                        }
                        if (F2delayTimer <= 0)
                        {
                            if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                            {
                                UseWindSkill_2();
                            }
                        }
                        if (F2delayTimer >= 0.1)
                        {
                            if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                            {
                                WindSkill_2_Off();
                            }
                        }

                        if (r2 <= -0.5)
                        {
                            fs3 = true;
                            UseWindSkill_3();

                        }

                        if (r2 > -0.5 && fs3)
                        {
                            WindSkill_3_Off();
                            fs3 = false;
                        }
                        
                        
                        if (Input.GetKeyDown(KeyCode.Keypad9))
                        {
                            UseWindSkill_3();
                        }



                        if (Input.GetKeyUp(KeyCode.Keypad9))
                        {
                            WindSkill_3_Off();
                        }

                        

                    }
                    // The stone book has only presses. Skill 3 is also called on every frame the
                    // trigger is held, and each of its blocks ends by its own timer.
                    if (GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_5")
                    {                                            
                        
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseStoneSkill_1();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                        {
                            UseStoneSkill_2();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad9) || r2 <= -0.5)
                        {
                            UseStoneSkill_3();
                        }
                    }
                    // The light book maps like the lightning book: presses for skills 1 and 2, and
                    // a hold for skill 3 that LightSkill_3_Off ends.
                    if(GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_6")
                    {
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseLightSkill_1();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                        {
                            UseLightSkill_2();
                        }


                        if (r2 <= -0.5)
                        {
                            fs3 = true;
                            UseLightSkill_3();

                        }

                        if (r2 > -0.5 && fs3)
                        {
                            LightSkill_3_Off();
                            fs3 = false;
                        }


                        if (Input.GetKeyDown(KeyCode.Keypad9))
                        {
                            UseLightSkill_3();
                        }


                        if (Input.GetKeyUp(KeyCode.Keypad9))
                        {
                            LightSkill_3_Off();
                        }
                    }
                    // The dark book has only presses, like the stone book.
                    if(GetComponent<PelrinixStats>().AdditionalWeapon.GetComponent<Enquipment>().enquipName == "book_7")
                    {
                        if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.JoystickButton4))
                        {
                            UseDarkSkill_1();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.JoystickButton5))
                        {
                            UseDarkSkill_2();
                        }
                        if (Input.GetKeyDown(KeyCode.Keypad9) || r2 <= -0.5)
                        {
                            UseDarkSkill_3();
                        }                        
                    }
                }
            }
        }
        
        
        // Огненный Шар, заклинание 1 скилл 1
        if(FireSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // The click-style skills share a two-phase swing on the controller's attackAnim. With
            // attackFor false it rises by deltaTime × attackSpeed under AttackType 7; with
            // attackFor true it falls at the same rate under AttackType 8. With attackSpeed 4,
            // each half takes 0.25 s. The spell leaves at the top. At the bottom, attackAnim and
            // AttackType are zeroed and the skill's Use flag and the controller's UseMagic are
            // cleared.
            if(attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if(GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    // F_S_1_castSound plays the punch sound once per cast. The same flag serves
                    // lightning 1 and 2, wind 1, stone 1 and 2, light 1 and dark 2, and Update
                    // only ever sets it to true.
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                // With attackSpeed 4, the punch sound comes 0.175 s into the raise and the
                // fireball at 0.25 s.
                if (GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;
                    // The fireball spawns at MagicBalls.ballSpawn with the hero's rotation, so it
                    // flies the way he faces. It is parented under the parent of nextRoomObjects'
                    // destrEffect, which is the room holder as Scene.Room builds it, so it goes
                    // with the room. attackFor turns true on this same frame, so the release
                    // happens once.
                    GameObject fireBall = Instantiate(FireSkill_1_Fireball, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                    fireBall.GetComponent<Arrow>().damageType = Arrow.DamageType.fire;
                    // Damage and mana follow the fire book's level. Skill_1_Damage_LVL_n is a
                    // fraction made into a percent, so 1.2 gives damagePercent 120.
                    // Skill_1_Mana_LVL_n is taken once, at release rather than at the press. At a
                    // level outside 2 to 5, the fireball keeps its prefab's damagePercent and
                    // costs no mana.
                    if (FireSkills.GetComponent<book>().level == 2)
                    {                        
                        fireBall.GetComponent<Arrow>().damagePercent = FireSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_2;
                    }
                    if (FireSkills.GetComponent<book>().level == 3)
                    {
                        fireBall.GetComponent<Arrow>().damagePercent = FireSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_3;
                    }
                    if (FireSkills.GetComponent<book>().level == 4)
                    {
                        fireBall.GetComponent<Arrow>().damagePercent = FireSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                    }
                    if (FireSkills.GetComponent<book>().level == 5)
                    {
                        fireBall.GetComponent<Arrow>().damagePercent = FireSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_1_Mana_LVL_5;
                    }
                    GetComponent<PelrinixController>().play(FireSkill_1_CastSound);                    
                    // The cooldown starts at release, at any level.
                    FireSkill_1_Cooldown = true;
                }
            }
            // On each lowering frame, AttackType 8 is set again. The end test is <= 0 because a
            // frame's step can overshoot below 0, and attackAnim is then pinned to exactly 0.
            if(attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if(GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    FireSkill_1_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }

        // Cooldown blocks sit outside the DamageTaken test, so cooldowns keep running while the
        // hero is hit.
        if(FireSkill_1_Cooldown == true)
        {
            // The cooldown image counts down from 1. Image.fillAmount is clamped to 0..1, so it
            // lands on exactly 0 and the equality test ends the cooldown. The length is always
            // Skill_1_Cooldown_LVL_2 seconds, whatever the level: with 2 s, the fill drops by 0.5
            // per second. At the end, the image is reset to 1 and hidden.
            FireSkill_1_CooldownImage.fillAmount -= Time.deltaTime / FireSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2;

            FireSkill_1_CooldownImage.gameObject.SetActive(true);
            if(FireSkill_1_CooldownImage.fillAmount == 0)
            {
                FireSkill_1_Cooldown = false;
                FireSkill_1_CooldownImage.fillAmount = 1;

                FireSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }  
             


        // Огненный Щит, заклинание 1 скилл 2
        if (FireSkill_2_Use == true)
        {
            // All three shield objects are moved onto the hero every frame, active or not, so
            // whichever one is switched on already sits in place. The shield block has no
            // DamageTaken test, so it keeps going while the hero is hit.
            FireShield_lvl_3.transform.position = transform.position;
            FireShield_lvl_4.transform.position = transform.position;
            FireShield_lvl_5.transform.position = transform.position;

            F2delayTimer += Time.deltaTime;
            // The shield appears once F2delayTimer reaches 0.2 s, while the toggle in the input
            // code can already stop it from 0.1 s, before anything has shown.
            if(F2delayTimer >= 0.2)
            {
                // f_s_2_sound limits the switch-on to once per cast: only the shield of the book's
                // level (3, 4 or 5) is activated, with the cast sound. At levels 1 and 2 no shield
                // shows, and below no mana is taken either.
                if(f_s_2_sound == false)
                {
                    if(FireSkills.GetComponent<book>().level == 3)
                    {
                        FireShield_lvl_3.SetActive(true);
                        GetComponent<PelrinixController>().play(FireSkill_2_CastSound);
                    }
                    if(FireSkills.GetComponent<book>().level == 4)
                    {
                        FireShield_lvl_4.SetActive(true);
                        GetComponent<PelrinixController>().play(FireSkill_2_CastSound);
                    }
                    if(FireSkills.GetComponent<book>().level == 5)
                    {
                        FireShield_lvl_5.SetActive(true);
                        GetComponent<PelrinixController>().play(FireSkill_2_CastSound);
                    }
                    f_s_2_sound = true;
                }
                
                // Upkeep runs on ticks of 0.1 s, each taking a tenth of Skill_2_Mana_LVL_n, so the
                // book's value is the cost per second; a value of 15 takes 1.5 per tick. A tick
                // comes at most once per frame, and the timer restarts at 0, dropping any time
                // beyond 0.1 s.
                FireSkill_2_ManaTimer += Time.deltaTime;
                if(FireSkill_2_ManaTimer >= 0.1f)
                {
                    if (FireSkills.GetComponent<book>().level == 3)
                    {
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_2_Mana_LVL_3 /10;
                    }
                    if (FireSkills.GetComponent<book>().level == 4)
                    {
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_2_Mana_LVL_4 / 10;

                        // On a tick at level 4 or 5, the shield of that level is switched on if it
                        // is not active, and the one below is turned off. A book that rises a
                        // level mid-cast therefore shows the new shield within 0.1 s. Level 5
                        // turns off only the level-4 shield.
                        if(!FireShield_lvl_4.activeSelf)
                        {
                            FireShield_lvl_3.SetActive(false);
                            FireShield_lvl_4.SetActive(true);
                        }
                    }
                    if (FireSkills.GetComponent<book>().level == 5)
                    {
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_2_Mana_LVL_5 / 10;

                        if (!FireShield_lvl_5.activeSelf)
                        {
                            FireShield_lvl_4.SetActive(false);
                            FireShield_lvl_5.SetActive(true);
                        }
                    }
                    FireSkill_2_ManaTimer = 0;
                }
            }             

            // Below 1 mana the shield is switched off, and the no-mana text is spawned at the
            // controller's textSpawn, under textSpawn's parent.
            if(GetComponent<PelrinixStats>().mana < 1)
            {
                FireSkill_2_Off();

                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }



            // The shield also ends when the main slot is empty or holds no Staff, or when the
            // additional slot no longer holds FireSkills. Several of these can hold in one frame,
            // and then FireSkill_2_Off is called once for each.
            if(GetComponent<PelrinixStats>().MainWeapon == null)
            {
                FireSkill_2_Off();
            }
            else if(GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().weaponType != Enquipment.WeaponType.Staff)
            {
                FireSkill_2_Off();
            }

            if(GetComponent<PelrinixStats>().AdditionalWeapon != FireSkills)
            {
                FireSkill_2_Off();
            }



        } 





        // Огненный смерч, заклинание 1 скилл 3



        if(FireSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {


            // Fire skill 3 is a standing channel: the UnMoveMagic animator bool, MagicType 0 and
            // the controller's UseUnMoveMagic are set on every frame it runs. delayTimer,
            // ManaTimer and FireSkill_3_SoundTimer are shared with lightning skill 3 and light
            // skill 3, and ManaTimer also with ice skill 2 and wind skill 3.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);
            GetComponent<PelrinixController>().UseUnMoveMagic = true;

            delayTimer += Time.deltaTime;
            // Nothing but the animator happens for the first 0.15 s; after that, mana, fireballs
            // and sound each run on their own timer. Update only ever adds to delayTimer.
            if(delayTimer >= 0.15f)
            {
                ManaTimer += Time.deltaTime;
                if(ManaTimer >= 0.1f)
                {
                    // Mana drains as for the shield, a tenth of Skill_3_Mana_LVL_n each 0.1 s, but
                    // only at levels 4 and 5.
                    if (FireSkills.GetComponent<book>().level == 4)
                    {
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_3_Mana_LVL_4 / 10;
                    }
                    if (FireSkills.GetComponent<book>().level == 5)
                    {
                        GetComponent<PelrinixStats>().mana -= FireSkills.GetComponent<book>().Skill_3_Mana_LVL_5 / 10;
                    }
                    ManaTimer = 0;
                }
                
                // A fireball comes every 0.07 s, about 14 a second, at levels 4 and 5 only.
                // Random.Range(-16, 29) takes integers and excludes the top, so x is -16 to 28
                // units from the camera, and y is 19 above it, with a fixed -102° z rotation. The
                // spots are taken from the camera, not the hero.
                FStimer += Time.deltaTime;
                if(FStimer >= 0.07f)
                {
                    if(FireSkills.GetComponent<book>().level == 4)
                    {
                        float x = UnityEngine.Random.Range(-16, 29);
                        GameObject fireBall = Instantiate(FireSkill_3_Fireball, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + x, GetComponent<PelrinixController>().cam.transform.position.y +19 ), Quaternion.Euler(0, 0, -102),   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        fireBall.GetComponent<Arrow>().damagePercent = FireSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    }
                    if(FireSkills.GetComponent<book>().level == 5)
                    {
                        float x = UnityEngine.Random.Range(-16, 29);
                        GameObject fireBall = Instantiate(FireSkill_3_Fireball, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + x, GetComponent<PelrinixController>().cam.transform.position.y + 19), Quaternion.Euler(0, 0, -102),   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        fireBall.GetComponent<Arrow>().damagePercent = FireSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    }

                    FStimer = 0;
                }

                // The cast sound repeats every 0.14 s while the channel runs, whatever the level.
                FireSkill_3_SoundTimer += Time.deltaTime;
                if (FireSkill_3_SoundTimer >= 0.14f)
                {
                    GetComponent<PelrinixController>().play(FireSkill_3_CastSound);
                    FireSkill_3_SoundTimer = 0;
                }




            }

            // The mana check runs from the first frame, even during the 0.15 s delay, so starting
            // with under 1 mana ends the channel at once with the no-mana text. Unlike the shield,
            // this block has no weapon check.
            if (GetComponent<PelrinixStats>().mana < 1)
            {
                FireSkill_3_Off();

                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
        }
        

        
        
        
        
        // молот ледника, заклинание 2 скилл 1
        if (IceSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Ice skill 1 swings at fixed rates instead of attackSpeed: up at 3.6 per second
            // (about 0.28 s to reach 1) under AttackType 1, and down at 4 per second (0.25 s)
            // under AttackType 2. The swipe-axe sound plays once from 0.55 on, through
            // ICE_S_1_castSound.
            if(attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * 3.6f;
                GetComponent<Animator>().SetFloat("AttackType", 1);
                if (GetComponent<PelrinixController>().attackAnim >= 0.55f)
                {
                    if (ICE_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().swipeAxeSound);
                        ICE_S_1_castSound = true;
                    }
                }
                if(GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    // At the top, the level's mana (levels 2 to 5) is taken once; attackFor turns
                    // true on this frame, so the release does not repeat. Ice skill 1 sets no
                    // damagePercent.
                    attackFor = true;
                    if (IceSkills.GetComponent<book>().level == 2)
                    {
                        GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_2;
                    }
                    if (IceSkills.GetComponent<book>().level == 3)
                    {
                        GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_3;
                    }
                    if (IceSkills.GetComponent<book>().level == 4)
                    {
                        GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                    }
                    if (IceSkills.GetComponent<book>().level == 5)
                    {
                        GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_1_Mana_LVL_5;
                    }
                    // IceHammer is switched off and the main weapon's Object_1 switched on.
                    // MainWeapon is read without a null check, so a main weapon must still be
                    // equipped at this moment. IceHammerDestroy is spawned at the hammer's
                    // position and rotation with no parent, so, unlike the projectiles, it is not
                    // placed in the room holder.
                    IceHammer.SetActive(false);
                    GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(true);

                    GetComponent<PelrinixController>().play(IceSkill_1_CastSound);

                    Instantiate(IceHammerDestroy, IceHammer.transform.position, IceHammer.transform.rotation);
                    IceSkill_1_Cooldown = true;
                }
            }
            // The lowering runs at 4 per second, and its end clears UseMagic like the other
            // swings.
            if(attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 2);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * 4;
                if(GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    IceSkill_1_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }

        if (IceSkill_1_Cooldown == true)
        {
            // This is the same countdown as the other skill 1 cooldowns, on the ice book's
            // Skill_1_Cooldown_LVL_2. Each skill has its own flag and image, so the cooldowns of
            // different skills run side by side.
            IceSkill_1_CooldownImage.fillAmount -= Time.deltaTime / IceSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2;

            IceSkill_1_CooldownImage.gameObject.SetActive(true);
            if (IceSkill_1_CooldownImage.fillAmount == 0)
            {
                IceSkill_1_Cooldown = false;
                IceSkill_1_CooldownImage.fillAmount = 1;

                IceSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }





        // Ледяные шипы, заклинание 2 скилл 2



        if (IceSkill_2_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Ice skill 2 is held: attackAnim climbs at 4.5 per second (about 0.22 s) and then
            // stays at 1 while AttackType -1 holds the pose.
            if(attackFor == false)
            {
                // A frame's step can take attackAnim slightly past 1; that still counts as
                // reached, and only then do mana, shards and the mana check run.
                if(GetComponent<PelrinixController>().attackAnim < 1)
                {
                    GetComponent<PelrinixController>().attackAnim += Time.deltaTime * 4.5f;
                }
                GetComponent<Animator>().SetFloat("AttackType", -1);
                if(GetComponent<PelrinixController>().attackAnim >= 1f)
                {
                    // ManaTimer, shared with the channels, ticks each 0.1 s and takes a tenth of
                    // Skill_2_Mana_LVL_n at levels 3 to 5.
                    ManaTimer += Time.deltaTime;
                    if(ManaTimer >= 0.1f)
                    {
                        if (IceSkills.GetComponent<book>().level == 3)
                        {
                            GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_2_Mana_LVL_3 / 10;
                        }
                        if (IceSkills.GetComponent<book>().level == 4)
                        {
                            GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_2_Mana_LVL_4 / 10;
                        }
                        if (IceSkills.GetComponent<book>().level == 5)
                        {
                            GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_2_Mana_LVL_5 / 10;
                        }
                        ManaTimer = 0;
                    }

                    // The shard interval reuses the level's Skill_2_Cooldown_LVL_n: with a value
                    // of 0.15, a shard leaves every 0.15 s. IceSkill_2_Timer keeps counting at
                    // other levels, but only levels 3 to 5 have a spawn test, so lower levels
                    // spawn nothing.
                    IceSkill_2_Timer += Time.deltaTime;
                    if(IceSkills.GetComponent<book>().level == 3 && IceSkill_2_Timer >= IceSkills.GetComponent<book>().Skill_2_Cooldown_LVL_3)
                    {

                        // Each shard is a MagicBalls.IceBall spawned at IceSkill_2_Spawn. It is
                        // then turned to the hero's side (y 0 when rotateRight, 180 otherwise)
                        // with an integer z tilt from Random.Range(-10, 10), that is -10 to 9
                        // degrees. The punch sound plays for each shard.
                        GameObject fireBall = Instantiate(GetComponent<MagicBalls>().IceBall, IceSkill_2_Spawn.position, transform.rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        fireBall.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;

                        if (GetComponent<PelrinixController>().rotateRight == true)
                        {
                            fireBall.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 10));
                        }
                        if (GetComponent<PelrinixController>().rotateRight == false)
                        {
                            fireBall.transform.rotation = Quaternion.Euler(0, 180, UnityEngine.Random.Range(-10, 10));
                        }
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);

                        IceSkill_2_Timer = 0;
                    }

                    if (IceSkills.GetComponent<book>().level == 4 && IceSkill_2_Timer >= IceSkills.GetComponent<book>().Skill_2_Cooldown_LVL_4)
                    {
                        GameObject fireBall = Instantiate(GetComponent<MagicBalls>().IceBall, IceSkill_2_Spawn.position, transform.rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        fireBall.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;

                        if (GetComponent<PelrinixController>().rotateRight == true)
                        {
                            fireBall.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 10));
                        }
                        if (GetComponent<PelrinixController>().rotateRight == false)
                        {
                            fireBall.transform.rotation = Quaternion.Euler(0, 180, UnityEngine.Random.Range(-10, 10));
                        }
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);

                        IceSkill_2_Timer = 0;
                    }

                    if (IceSkills.GetComponent<book>().level == 5 && IceSkill_2_Timer >= IceSkills.GetComponent<book>().Skill_2_Cooldown_LVL_5)
                    {
                        GameObject fireBall = Instantiate(GetComponent<MagicBalls>().IceBall, IceSkill_2_Spawn.position, transform.rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        fireBall.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;

                        if (GetComponent<PelrinixController>().rotateRight == true)
                        {
                            fireBall.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 10));
                        }
                        if (GetComponent<PelrinixController>().rotateRight == false)
                        {
                            fireBall.transform.rotation = Quaternion.Euler(0, 180, UnityEngine.Random.Range(-10, 10));
                        }
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);

                        IceSkill_2_Timer = 0;
                    }

                    // Below 1 mana the spell goes off through IceSkill_2_Off, with the no-mana
                    // text. This test sits inside the reached-1 branch, so it is skipped while the
                    // arm is still rising.
                    if(GetComponent<PelrinixStats>().mana < 1)
                    {
                        IceSkill_2_Off();

                        Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
                    }

                }
            }

            // Ice skill 2 never sets attackFor itself. Once attackFor is true, the arm winds back
            // at 6 per second (about 0.17 s from 1), and the end clears UseUnMoveMagic rather than
            // UseMagic.
            if(attackFor == true)
            {
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * 6;
                if(GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    IceSkill_2_Use = false;
                    GetComponent<PelrinixController>().UseUnMoveMagic = false;
                }
            }
        }
        



        

        
        // Обледенение, заклинание 2 скилл 3
        if(IceSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Ice skill 3 fires once. After 0.3 s on IceSkill_3_Timer, the thorn wall comes and
            // mana is taken in one go. The same frame clears the animator bool, the timer, the Use
            // flag and UseUnMoveMagic, and starts the cooldown; the block never sets
            // UseUnMoveMagic itself. IceSkill_3_Timer is also the clock of stone skills 2 and 3
            // and light skill 2, and each resets it when it finishes.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);

            IceSkill_3_Timer += Time.deltaTime;
            

            if(IceSkill_3_Timer >= 0.3f)
            {
                
                if(IceSkills.GetComponent<book>().level == 4)
                {                    
                    // At levels 4 and 5, one thorn is spawned at each of IceSkill_3_Spawns[0] to
                    // [11] with that spawn's position and rotation, so the array must hold at
                    // least 12 transforms. Every thorn gets the hero and the level's damage. The
                    // thorn from spawn 3 also gets speed 65, and textYPosition differs per thorn,
                    // from -1.8 to 1.2.
                    GameObject thornWall4 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[0].position, IceSkill_3_Spawns[0].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall4.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall4.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall4.GetComponent<Arrow>().textYPosition = 0;

                    GameObject thornWall3 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[1].position, IceSkill_3_Spawns[1].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall3.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall3.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall3.GetComponent<Arrow>().textYPosition = 0.6f;


                    GameObject thornWall2 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[2].position, IceSkill_3_Spawns[2].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall2.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall2.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall2.GetComponent<Arrow>().textYPosition = 1.2f;


                    GameObject thornWall5 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[3].position, IceSkill_3_Spawns[3].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall5.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall5.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall5.GetComponent<Arrow>().speed = 65;
                    thornWall5.GetComponent<Arrow>().textYPosition = 0;

                    GameObject thornWall8 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[4].position, IceSkill_3_Spawns[4].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall8.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall8.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall8.GetComponent<Arrow>().textYPosition = 1.2f;


                    GameObject thornWall9 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[5].position, IceSkill_3_Spawns[5].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall9.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall9.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall9.GetComponent<Arrow>().textYPosition = 0.6f;


                    GameObject thornWall7 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[6].position, IceSkill_3_Spawns[6].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall7.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall7.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall7.GetComponent<Arrow>().textYPosition = 0;


                    GameObject thornWall6 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[7].position, IceSkill_3_Spawns[7].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall6.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall6.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall6.GetComponent<Arrow>().textYPosition = -0.6f;


                    GameObject thornWall10 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[8].position, IceSkill_3_Spawns[8].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall10.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall10.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall10.GetComponent<Arrow>().textYPosition = -1.2f;


                    GameObject thornWall11 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[9].position, IceSkill_3_Spawns[9].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall11.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall11.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall11.GetComponent<Arrow>().textYPosition = 0;


                    GameObject thornWall12 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[10].position, IceSkill_3_Spawns[10].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall12.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall12.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall12.GetComponent<Arrow>().textYPosition = -1.8f;


                    GameObject thornWall13 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[11].position, IceSkill_3_Spawns[11].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall13.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall13.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    thornWall13.GetComponent<Arrow>().textYPosition = -0.6f;

                    GetComponent<PelrinixController>().play(IceSkill_3_CastSound);
                    // The mana for the whole wall is taken once, after all twelve thorns.
                    GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_3_Mana_LVL_4 ;
                }
                if (IceSkills.GetComponent<book>().level == 5)
                {
                    GameObject thornWall4 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[0].position, IceSkill_3_Spawns[0].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall4.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall4.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall4.GetComponent<Arrow>().textYPosition = 0;

                    GameObject thornWall3 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[1].position, IceSkill_3_Spawns[1].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall3.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall3.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall3.GetComponent<Arrow>().textYPosition = 0.6f;


                    GameObject thornWall2 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[2].position, IceSkill_3_Spawns[2].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall2.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall2.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall2.GetComponent<Arrow>().textYPosition = 1.2f;


                    GameObject thornWall5 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[3].position, IceSkill_3_Spawns[3].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall5.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall5.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall5.GetComponent<Arrow>().speed = 65;
                    thornWall5.GetComponent<Arrow>().textYPosition = 0;

                    GameObject thornWall8 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[4].position, IceSkill_3_Spawns[4].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall8.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall8.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall8.GetComponent<Arrow>().textYPosition = 1.2f;


                    GameObject thornWall9 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[5].position, IceSkill_3_Spawns[5].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall9.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall9.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall9.GetComponent<Arrow>().textYPosition = 0.6f;


                    GameObject thornWall7 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[6].position, IceSkill_3_Spawns[6].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall7.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall7.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall7.GetComponent<Arrow>().textYPosition = 0;


                    GameObject thornWall6 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[7].position, IceSkill_3_Spawns[7].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall6.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall6.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall6.GetComponent<Arrow>().textYPosition = -0.6f;


                    GameObject thornWall10 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[8].position, IceSkill_3_Spawns[8].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall10.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall10.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall10.GetComponent<Arrow>().textYPosition = -1.2f;


                    GameObject thornWall11 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[9].position, IceSkill_3_Spawns[9].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall11.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall11.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall11.GetComponent<Arrow>().textYPosition = 0;


                    GameObject thornWall12 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[10].position, IceSkill_3_Spawns[10].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall12.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall12.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall12.GetComponent<Arrow>().textYPosition = -1.8f;


                    GameObject thornWall13 = Instantiate(IceSkill_3_Thorn, IceSkill_3_Spawns[11].position, IceSkill_3_Spawns[11].rotation,   GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    thornWall13.GetComponent<Arrow>().Pelrinix = gameObject;
                    thornWall13.GetComponent<Arrow>().damagePercent = IceSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    thornWall13.GetComponent<Arrow>().textYPosition = -0.6f;

                    GetComponent<PelrinixController>().play(IceSkill_3_CastSound);
                    GetComponent<PelrinixStats>().mana -= IceSkills.GetComponent<book>().Skill_3_Mana_LVL_5;
                }
                // The cast ends and the cooldown starts at any level; at levels other than 4 and
                // 5, nothing spawns and no mana is taken.
                GetComponent<Animator>().SetBool("UnMoveMagic", false);
                IceSkill_3_Timer = 0;
                IceSkill_3_Use = false;
                GetComponent<PelrinixController>().UseUnMoveMagic = false;
                IceSkill_3_Cooldown = true;
            }
        }

        if(IceSkill_3_Cooldown == true)
        {
            // Ice skill 3's cooldown is always Skill_3_Cooldown_LVL_4. Each cooldown here uses the
            // lowest level its skill handles: skill 1 uses LVL_2, skill 2 LVL_3 and skill 3 LVL_4.
            IceSkill_3_CooldownImage.fillAmount -= Time.deltaTime / IceSkills.GetComponent<book>().Skill_3_Cooldown_LVL_4;

            IceSkill_3_CooldownImage.gameObject.SetActive(true);
            if (IceSkill_3_CooldownImage.fillAmount == 0)
            {
                IceSkill_3_Cooldown = false;
                IceSkill_3_CooldownImage.fillAmount = 1;

                IceSkill_3_CooldownImage.gameObject.SetActive(false);
            }



        }


        // attackFor is one flag for all the swing skills and ice skill 2. Once the controller
        // reports neither UseMagic nor UseUnMoveMagic, it is forced back to false, so the next
        // cast starts with its raise. It sits between the ice and lightning blocks, so on that
        // frame the fire and ice blocks above have already read the old value.
        if (GetComponent<PelrinixController>().UseUnMoveMagic == false && GetComponent<PelrinixController>().UseMagic == false)
        {
            attackFor = false;
        }

        

        
        // Удар молнии, заклинание 3 скилл 1
        if(LightningSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            if(attackFor == false)
            {
                // Lightning skill 1 swings like fire skill 1, with the punch sound from 0.7 on the
                // shared F_S_1_castSound flag.
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if (GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                if (GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    // The bolt is released under LightningSkill_1_IsSpawn, which Update only ever
                    // sets, so the bolt, its mana and its sound come once. attackFor is then set
                    // by the separate test just after, on the same frame.
                    if(LightningSkill_1_IsSpawn == false)
                    {
                        GameObject lightning = Instantiate(LightningSkill_1_Lightning, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning.GetComponent<Arrow>().Pelrinix = gameObject;
                        // Only damagePercent is set, not damageType, so the bolt keeps its
                        // prefab's type. A level 2 value of 0.8 gives damagePercent 80; outside
                        // levels 2 to 5, the prefab value stays and no mana is taken.
                        if (LightningSkills.GetComponent<book>().level == 2)
                        {
                            lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                            GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_2;
                        }
                        if (LightningSkills.GetComponent<book>().level == 3)
                        {
                            lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                            GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_3;
                        }
                        if (LightningSkills.GetComponent<book>().level == 4)
                        {
                            lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                            GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                        }
                        if (LightningSkills.GetComponent<book>().level == 5)
                        {
                            lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                            GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_1_Mana_LVL_5;
                        }
                        GetComponent<PelrinixController>().play(Lightning_Cast);
                        LightningSkill_1_Cooldown = true;
                        LightningSkill_1_IsSpawn = true;
                    }                    
                }
                if (GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;

                    
                }
            }
            if(attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if(GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    LightningSkill_1_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }

        // With a Skill_1_Cooldown_LVL_2 of 3 s, the lightning image loses a third of its fill each
        // second.
        if (LightningSkill_1_Cooldown == true)
        {
            LightningSkill_1_CooldownImage.fillAmount -= Time.deltaTime / LightningSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2; 
            

            LightningSkill_1_CooldownImage.gameObject.SetActive(true);
            if (LightningSkill_1_CooldownImage.fillAmount == 0)
            {
                LightningSkill_1_Cooldown = false;
                LightningSkill_1_CooldownImage.fillAmount = 1;

                LightningSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }


        // Цепная молния, заклинание 3 скилл 2
        if(LightningSkill_2_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Lightning skill 2 uses the shared swing. At the top, the magic-ball sound plays, the
            // level's fan of bolts leaves and attackFor turns true, so this happens once.
            if (attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if (GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                if(GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;
                    GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().magicBallSound);
                    // The fan widens with level; every bolt starts at ballSpawn, and only the
                    // rotations of the spawn transforms are used. Level 3 sends three bolts: one
                    // along the hero's rotation and two at LightningSkill_2_SpawnUp_8 and
                    // SpawnDown_8. Level 4 sends four, at SpawnUp_4, Up_10, Down_4 and Down_10,
                    // with none straight ahead. Level 5 sends five: straight, up and down 8, and
                    // up and down 16.
                    if(LightningSkills.GetComponent<book>().level == 3)
                    {
                        GameObject lightning = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;

                        GameObject lightning2 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnUp_8.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning2.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning2.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;
                        lightning2.GetComponent<Arrow>().textYPosition = 1.25f;

                        GameObject lightning3 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnDown_8.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning3.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning3.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;
                        lightning3.GetComponent<Arrow>().textYPosition = -1.25f;
                        GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_3;
                    }
                    if(LightningSkills.GetComponent<book>().level == 4)
                    {
                        GameObject lightning = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnUp_4.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                        lightning.GetComponent<Arrow>().textYPosition = 0.6f;


                        GameObject lightning2 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnUp_10.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning2.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning2.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                        lightning2.GetComponent<Arrow>().textYPosition = 1.8f;
                        

                        GameObject lightning3 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnDown_4.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning3.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning3.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                        lightning3.GetComponent<Arrow>().textYPosition = -0.6f;
                        
                        GameObject lightning4 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnDown_10.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning4.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning4.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                        lightning4.GetComponent<Arrow>().textYPosition = -1.8f;
                        GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_4;
                    }
                    // Mana is taken once per fan, after the bolts. At level 5, textYPosition
                    // follows the angle: 1.25 and -1.25 for the 8 pair, 2.5 and -2.5 for the 16
                    // pair.
                    if(LightningSkills.GetComponent<book>().level == 5)
                    {
                        GameObject lightning = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;

                        GameObject lightning2 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnUp_8.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning2.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning2.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                        lightning2.GetComponent<Arrow>().textYPosition = 1.25f;

                        GameObject lightning3 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnDown_8.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning3.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning3.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                        lightning3.GetComponent<Arrow>().textYPosition = -1.25f;





                        GameObject lightning4 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnUp_16.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning4.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning4.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                        lightning4.GetComponent<Arrow>().textYPosition = 2.5f;

                        GameObject lightning5 = Instantiate(LightningSkill_2_Lightning, GetComponent<MagicBalls>().ballSpawn.position, LightningSkill_2_SpawnDown_16.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightning5.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightning5.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                        lightning5.GetComponent<Arrow>().textYPosition = -2.5f;
                        GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_2_Mana_LVL_5;
                    }
                    // The cooldown starts at release at any level, so levels 1 and 2 send nothing
                    // but still start it.
                    LightningSkill_2_Cooldown = true;
                }
            }
            if (attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if (GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    LightningSkill_2_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }


        if (LightningSkill_2_Cooldown == true)
        {
            // Lightning skill 2's cooldown always lasts Skill_2_Cooldown_LVL_3 seconds.
            LightningSkill_2_CooldownImage.fillAmount -= Time.deltaTime / LightningSkills.GetComponent<book>().Skill_2_Cooldown_LVL_3;


            LightningSkill_2_CooldownImage.gameObject.SetActive(true);
            if (LightningSkill_2_CooldownImage.fillAmount == 0)
            {
                LightningSkill_2_Cooldown = false;
                LightningSkill_2_CooldownImage.fillAmount = 1;

                LightningSkill_2_CooldownImage.gameObject.SetActive(false);
            }



        }





        // Призыв разридов шаровой молнии, заклинание 3 скилл 3
        if(LightningSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Lightning skill 3 is a channel on the shared delayTimer. After 0.2 s, the
            // LightningSkill_3 object is switched on and moved to LightningSkill_3_Position every
            // frame. This block only ever switches it on.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);
            GetComponent<PelrinixController>().UseUnMoveMagic = true;

            delayTimer += Time.deltaTime;
            if (delayTimer >= 0.2)
            {
                LightningSkill_3.SetActive(true);
                LightningSkill_3.transform.position = LightningSkill_3_Position.position;

                // Instead of spawning projectiles, each 0.1 s tick takes a tenth of the level's
                // Skill_3_Mana and rewrites the object's damagePercent, at levels 4 and 5 only, so
                // a level change shows on the next tick.
                ManaTimer += Time.deltaTime;
                if (ManaTimer >= 0.1f)
                {
                    if (LightningSkills.GetComponent<book>().level == 4)
                    {
                        GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_3_Mana_LVL_4 / 10;

                        LightningSkill_3.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    }
                    if (LightningSkills.GetComponent<book>().level == 5)
                    {
                        GetComponent<PelrinixStats>().mana -= LightningSkills.GetComponent<book>().Skill_3_Mana_LVL_5 / 10;

                        LightningSkill_3.GetComponent<Arrow>().damagePercent = LightningSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;

                    }
                    ManaTimer = 0;
                }

                // The loop sound repeats every 0.2 s on FireSkill_3_SoundTimer, the same timer
                // that fire skill 3 uses at 0.14 s and light skill 3 at 0.4 s.
                FireSkill_3_SoundTimer += Time.deltaTime;
                if(FireSkill_3_SoundTimer >= 0.2)
                {
                    GetComponent<PelrinixController>().play(LightningSkill_3_Cycle);
                    FireSkill_3_SoundTimer = 0;
                }
            }

            // The mana check runs every frame, the 0.2 s delay included, and ends the channel
            // through LightningSkill_3_Off.
            if (GetComponent<PelrinixStats>().mana < 1)
            {
                LightningSkill_3_Off();

                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }

        }





        // Поток Ветра, заклинание 4 скилл 1
        if(WindSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Wind skill 1 throws WindSkill_Boomerang on the shared swing.
            if(attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if (GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                if(GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;
                    GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().magicBallSound);
                    GameObject fireBall = Instantiate(WindSkill_Boomerang, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                    // Besides Arrow's Pelrinix, the boomerang's SoundCycle gets the hero as well,
                    // so the prefab needs both components. damageType is left as the prefab has
                    // it.
                    fireBall.GetComponent<SoundCycle>().Pelrinix = gameObject;
                    // Damage and mana follow levels 2 to 5; a level 3 value of 1.5 gives
                    // damagePercent 150.
                    if (WindSkills.GetComponent<book>().level == 2)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_2;
                    }
                    if (WindSkills.GetComponent<book>().level == 3)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_3;
                    }
                    if (WindSkills.GetComponent<book>().level  == 4)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                    }
                    if (WindSkills.GetComponent<book>().level == 5)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_5;
                    }
                                        
                    WindSkill_1_Cooldown = true;
                }
            }
            if (attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);                
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if (GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    WindSkill_1_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }

        if (WindSkill_1_Cooldown == true)
        {
            // With a Skill_1_Cooldown_LVL_2 of 4 s, the wind image loses 0.25 of its fill each
            // second.
            WindSkill_1_CooldownImage.fillAmount -= Time.deltaTime / WindSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2;

            WindSkill_1_CooldownImage.gameObject.SetActive(true);
            if (WindSkill_1_CooldownImage.fillAmount == 0)
            {
                WindSkill_1_Cooldown = false;
                WindSkill_1_CooldownImage.fillAmount = 1;

                WindSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }


        //Лезвия ветра, заклинание 4 скилл 2
        if(WindSkill_2_Use == true)
        {
            // Wind skill 2 is the book's toggle. Like the fire shield, it is not paused by
            // DamageTaken, and it keeps WindSkill_2_Tornado on the hero every frame. It advances
            // F2delayTimer from its first frame, with no start delay, so the input code can stop
            // it 0.1 s after it starts.
            WindSkill_2_Tornado.transform.position = transform.position;
            WindSkill_2_ManaTimer += Time.deltaTime;
            F2delayTimer += Time.deltaTime;
            // Each 0.1 s tick takes a tenth of Skill_2_Mana_LVL_n at levels 3 to 5, and plays
            // WindSkill_2_Cycle at any level.
            if (WindSkill_2_ManaTimer >= 0.1f)
            {
                if(WindSkills.GetComponent<book>().level == 3)
                {
                    GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_2_Mana_LVL_3 / 10;
                }
                if (WindSkills.GetComponent<book>().level == 4)
                {
                    GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_2_Mana_LVL_4 / 10;
                }
                if (WindSkills.GetComponent<book>().level == 5)
                {
                    GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_2_Mana_LVL_5 / 10;
                }

                GetComponent<PelrinixController>().play(WindSkill_2_Cycle);
                WindSkill_2_ManaTimer = 0;
            }
            // Every 0.2 s, two blades leave the hero: one with rotation (0, 0, z) and one mirrored
            // at (0, 180, z). Each has its own integer z from Random.Range(-30, 30), that is -30
            // to 29 degrees, so the pair is mirrored whichever way he faces. At levels 3 to 5 both
            // get the level's damage; otherwise they keep the prefab's damagePercent.
            WindSkill_2_Timer += Time.deltaTime;
            if(WindSkill_2_Timer >= 0.2f)
            {
                GameObject windBlade = Instantiate(Windkill_WindBlade, transform.position, Quaternion.Euler(0,0, UnityEngine.Random.Range(-30,30)), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                windBlade.GetComponent<Arrow>().Pelrinix = gameObject;

                GameObject windBlade2 = Instantiate(Windkill_WindBlade, transform.position, Quaternion.Euler(0,180, UnityEngine.Random.Range(-30,30)), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                windBlade2.GetComponent<Arrow>().Pelrinix = gameObject;

                if (WindSkills.GetComponent<book>().level == 3)
                {
                    windBlade.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;
                    windBlade2.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;
                }
                if (WindSkills.GetComponent<book>().level == 4)
                {
                    windBlade.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                    windBlade2.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                }
                if (WindSkills.GetComponent<book>().level == 5)
                {
                    windBlade.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                    windBlade2.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                }

                WindSkill_2_Timer = 0;
            }


            // The blades stop as the fire shield does: under 1 mana (with the no-mana text), no
            // Staff in the main slot, or the additional slot no longer holding WindSkills. Each
            // true test calls WindSkill_2_Off.
            if (GetComponent<PelrinixStats>().mana < 1)
            {
                WindSkill_2_Off();

                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
            if(GetComponent<PelrinixStats>().MainWeapon == null)
            {
                WindSkill_2_Off();
            }
            else if (GetComponent<PelrinixStats>().MainWeapon.GetComponent<Enquipment>().weaponType != Enquipment.WeaponType.Staff)
            {
                WindSkill_2_Off();
            }
            if (GetComponent<PelrinixStats>().AdditionalWeapon != WindSkills)
            {
                WindSkill_2_Off();
            }
            
        }



        // Дыхание шквала, заклинание 4 скилл 3
        if(WindSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Wind skill 3 has no start delay: its mana ticks count from the first frame, a tenth
            // of Skill_3_Mana_LVL_n each 0.1 s at levels 4 and 5.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);
            GetComponent<PelrinixController>().UseUnMoveMagic = true;

            ManaTimer += Time.deltaTime;

            if (ManaTimer >= 0.1f)
            {
                if (WindSkills.GetComponent<book>().level == 4)
                {
                    GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_3_Mana_LVL_4 / 10;
                }
                if (WindSkills.GetComponent<book>().level == 5)
                {
                    GetComponent<PelrinixStats>().mana -= WindSkills.GetComponent<book>().Skill_3_Mana_LVL_5 / 10;
                }
                ManaTimer = 0;
            }
            WindSkill_3_Timer += Time.deltaTime;
            // Every 0.5 s, two WindSkill_3_Tornado copies appear 27 units left and right of the
            // camera, at its height and z 0; the right one is turned 180° about y, mirroring the
            // left. The first pair comes only after 0.5 s, and WindSkill_3_Cycle plays with each
            // pair.
            if(WindSkill_3_Timer >= 0.5f)
            {
                GameObject Tornado = WindSkill_3_Tornado;
                // The local Tornado holds the same prefab, WindSkill_3_Tornado, so both copies
                // come from one asset.
                GameObject Tornado_left = Instantiate(Tornado, new Vector3(GetComponent<PelrinixController>().cam.transform.position.x -27, GetComponent<PelrinixController>().cam.transform.position.y, 0), Quaternion.Euler(0,0,0), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                Tornado_left.GetComponent<Arrow>().Pelrinix = gameObject;

                GameObject Tornado_right = Instantiate(WindSkill_3_Tornado, new Vector3(GetComponent<PelrinixController>().cam.transform.position.x + 27, GetComponent<PelrinixController>().cam.transform.position.y, 0), Quaternion.Euler(0, 180, 0), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                Tornado_right.GetComponent<Arrow>().Pelrinix = gameObject;

                // Only levels 4 and 5 give the tornadoes damage; at lower levels they keep the
                // prefab's value and no mana is taken.
                if (WindSkills.GetComponent<book>().level == 4)
                {
                    Tornado_left.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    Tornado_right.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                }
                if (WindSkills.GetComponent<book>().level == 5)
                {
                    Tornado_left.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    Tornado_right.GetComponent<Arrow>().damagePercent = WindSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                }



                



                GetComponent<PelrinixController>().play(WindSkill_3_Cycle);
                WindSkill_3_Timer = 0;
            }


            // Below 1 mana the channel ends through WindSkill_3_Off; there is no weapon test here.
            if (GetComponent<PelrinixStats>().mana < 1)
            {
                WindSkill_3_Off();

                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
        }





        // Каменные кулаки, заклинание 5 скилл 1
        if(StoneSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Stone skill 1 uses the shared swing. At the top, four Boulder copies leave
            // ballSpawn, each with the hero and damageType stone, and with textYPosition 0, 0.7,
            // -0.7 and -1.4.
            if(attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if (GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                if (GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;
                    GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().magicBallSound);
                    GameObject stoneBall = Instantiate(Boulder, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    stoneBall.GetComponent<Arrow>().Pelrinix = gameObject;
                    stoneBall.GetComponent<Arrow>().damageType = Arrow.DamageType.stone;

                    GameObject stoneBall2 = Instantiate(Boulder, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    stoneBall2.GetComponent<Arrow>().Pelrinix = gameObject;
                    stoneBall2.GetComponent<Arrow>().damageType = Arrow.DamageType.stone;
                    stoneBall2.GetComponent<Arrow>().textYPosition = 0.7f;

                    GameObject stoneBall3 = Instantiate(Boulder, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    stoneBall3.GetComponent<Arrow>().Pelrinix = gameObject;
                    stoneBall3.GetComponent<Arrow>().damageType = Arrow.DamageType.stone;
                    stoneBall3.GetComponent<Arrow>().textYPosition = -0.7f;

                    GameObject stoneBall4 = Instantiate(Boulder, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    stoneBall4.GetComponent<Arrow>().Pelrinix = gameObject;
                    stoneBall4.GetComponent<Arrow>().damageType = Arrow.DamageType.stone;
                    stoneBall4.GetComponent<Arrow>().textYPosition = -1.4f;

                    // The boulders get set launch velocities. Facing right they are (60, 10), (55,
                    // 30), (50, 50) and (45, 70), each slower across and steeper than the last;
                    // facing left, the x parts are negated. The Boulder prefab therefore needs a
                    // Rigidbody2D, and the arc comes from its gravity setting.
                    if(GetComponent<PelrinixController>().rotateRight == true)
                    {
                        stoneBall.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 10);
                        stoneBall2.GetComponent<Rigidbody2D>().velocity = new Vector2(55, 30);
                        stoneBall3.GetComponent<Rigidbody2D>().velocity = new Vector2(50, 50);
                        stoneBall4.GetComponent<Rigidbody2D>().velocity = new Vector2(45, 70);
                    }
                    if(GetComponent<PelrinixController>().rotateRight == false)
                    {
                        stoneBall.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 10);
                        stoneBall2.GetComponent<Rigidbody2D>().velocity = new Vector2(-55, 30);
                        stoneBall3.GetComponent<Rigidbody2D>().velocity = new Vector2(-50, 50);
                        stoneBall4.GetComponent<Rigidbody2D>().velocity = new Vector2(-45, 70);
                    }
                    // One mana cost covers all four boulders, which share the level's damage: a
                    // level 2 value of 0.5 gives each boulder damagePercent 50.
                    if(StoneSkills.GetComponent<book>().level == 2)
                    {
                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_2 ;
                        stoneBall.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        stoneBall2.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        stoneBall3.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        stoneBall4.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                    }
                    if(StoneSkills.GetComponent<book>().level == 3)
                    {
                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_3;
                        stoneBall.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        stoneBall2.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        stoneBall3.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        stoneBall4.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                    }
                    if(StoneSkills.GetComponent<book>().level == 4)
                    {
                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                        stoneBall.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        stoneBall2.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        stoneBall3.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        stoneBall4.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                    }
                    if(StoneSkills.GetComponent<book>().level == 5)
                    {
                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_5;
                        stoneBall.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        stoneBall2.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        stoneBall3.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        stoneBall4.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                    }
                    StoneSkill_1_Cooldown = true;
                }
            }

            if (attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if (GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    StoneSkill_1_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }

        // With a Skill_1_Cooldown_LVL_2 of 1.5 s, the stone image drops about 0.67 per second.
        if(StoneSkill_1_Cooldown == true)
        {
            StoneSkill_1_CooldownImage.fillAmount -= Time.deltaTime / StoneSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2;

            StoneSkill_1_CooldownImage.gameObject.SetActive(true);
            if (StoneSkill_1_CooldownImage.fillAmount == 0)
            {
                StoneSkill_1_Cooldown = false;
                StoneSkill_1_CooldownImage.fillAmount = 1;

                StoneSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }


        // Вибрация земли, заклинание 5 скилл 2

        if(StoneSkill_2_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Stone skill 2 is a short timed cast on IceSkill_3_Timer under MagicType 1: the punch
            // sound at 0.17 s, the spikes at 0.25 s and the end at 0.45 s. StoneSkill_2_IsSpawn
            // keeps it to one spawn per cast.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 1);
            IceSkill_3_Timer += Time.deltaTime;

            if (IceSkill_3_Timer >= 0.17)
            {
                if (F_S_1_castSound == false)
                {
                    GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                    F_S_1_castSound = true;
                }
            }
            if (IceSkill_3_Timer >= 0.25)
            {
                
                // StoneSpikes appears at StoneSpikes_Spawn with no rotation, so it does not turn
                // with the hero. The spikes and their mana exist only at levels 3 to 5. The cast
                // sound, cooldown and spawn flag are set at any level, so a lower level plays the
                // cast and starts the cooldown with nothing spawned.
                if(StoneSkill_2_IsSpawn == false)
                {
                    if (StoneSkills.GetComponent<book>().level == 3)
                    {
                        GameObject spike = Instantiate(StoneSpikes, StoneSpikes_Spawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        spike.GetComponent<Arrow>().Pelrinix = gameObject;
                        spike.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;

                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_3;
                    }
                    if(StoneSkills.GetComponent<book>().level == 4)
                    {
                        GameObject spike = Instantiate(StoneSpikes, StoneSpikes_Spawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        spike.GetComponent<Arrow>().Pelrinix = gameObject;
                        spike.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;

                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_4;
                    }
                    if(StoneSkills.GetComponent<book>().level == 5)
                    {
                        GameObject spike = Instantiate(StoneSpikes, StoneSpikes_Spawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        spike.GetComponent<Arrow>().Pelrinix = gameObject;
                        spike.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;

                        GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_5;
                    }
                    GetComponent<PelrinixController>().play(StoneSkill_2_Cast);                    
                    StoneSkill_2_Cooldown = true;
                    StoneSkill_2_IsSpawn = true;
                }                
            }

            // At 0.45 s, the animator bool and MagicType go back to their rest values, the shared
            // timer is reset and UseUnMoveMagic is cleared; this block never sets UseUnMoveMagic
            // itself.
            if (IceSkill_3_Timer >= 0.45f)
            {                
                GetComponent<Animator>().SetBool("UnMoveMagic", false);
                GetComponent<Animator>().SetFloat("MagicType", 0);
                IceSkill_3_Timer = 0;
                StoneSkill_2_Use = false;
                GetComponent<PelrinixController>().UseUnMoveMagic = false;
            }
        }

        // Stone skill 2's cooldown starts at the spawn mark and always lasts
        // Skill_2_Cooldown_LVL_3 seconds.
        if (StoneSkill_2_Cooldown == true)
        {
            StoneSkill_2_CooldownImage.fillAmount -= Time.deltaTime / StoneSkills.GetComponent<book>().Skill_2_Cooldown_LVL_3;

            StoneSkill_2_CooldownImage.gameObject.SetActive(true);
            if (StoneSkill_2_CooldownImage.fillAmount == 0)
            {
                StoneSkill_2_Cooldown = false;
                StoneSkill_2_CooldownImage.fillAmount = 1;

                StoneSkill_2_CooldownImage.gameObject.SetActive(false);
            }



        }



        // Каменная дуэль, заклинание 5 скилл 3


        if(StoneSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Stone skill 3 spawns on its first frame, with no delay; the cast then ends at 0.3 s
            // on IceSkill_3_Timer.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);

            IceSkill_3_Timer += Time.deltaTime;

            if(StoneSkill_3_IsSpawn == false)
            {
                if (StoneSkills.GetComponent<book>().level == 4)
                {
                    GameObject heavyFist = StoneFists;
                    // Two StoneFists copies appear 4 units above the hero, and both SoundCycles
                    // get the hero. The second is turned 180° about y, gets textXPosition 1 and
                    // has its SoundCycle sound emptied. Mana is taken once at levels 4 and 5. The
                    // cooldown and spawn flag are set at any level, with no fists below level 4.
                    GameObject heavyFist_1 = Instantiate(heavyFist, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    heavyFist_1.GetComponent<Arrow>().Pelrinix = gameObject;
                    heavyFist_1.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    heavyFist_1.GetComponent<SoundCycle>().Pelrinix = gameObject;

                    GameObject heavyFist_2 = Instantiate(StoneFists, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    heavyFist_2.GetComponent<Arrow>().Pelrinix = gameObject;
                    heavyFist_2.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    heavyFist_2.GetComponent<Arrow>().textXPosition = 1f;
                    heavyFist_2.transform.rotation = Quaternion.Euler(0, 180, 0);
                    heavyFist_2.GetComponent<SoundCycle>().Pelrinix = gameObject;
                    heavyFist_2.GetComponent<SoundCycle>().sound = null;
                   

                    
                    GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_3_Mana_LVL_4;
                }
                if (StoneSkills.GetComponent<book>().level == 5)
                {
                    GameObject heavyFist = StoneFists;
                    GameObject heavyFist_1 = Instantiate(heavyFist, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    heavyFist_1.GetComponent<Arrow>().Pelrinix = gameObject;
                    heavyFist_1.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    heavyFist_1.GetComponent<SoundCycle>().Pelrinix = gameObject;

                    GameObject heavyFist_2 = Instantiate(StoneFists, new Vector2(transform.position.x, transform.position.y + 4), Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    heavyFist_2.GetComponent<Arrow>().Pelrinix = gameObject;
                    heavyFist_2.GetComponent<Arrow>().damagePercent = StoneSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                    heavyFist_2.GetComponent<Arrow>().textXPosition = 1f;
                    heavyFist_2.transform.rotation = Quaternion.Euler(0, 180, 0);
                    heavyFist_2.GetComponent<SoundCycle>().Pelrinix = gameObject;
                    heavyFist_2.GetComponent<SoundCycle>().sound = null;
                    
                    GetComponent<PelrinixStats>().mana -= StoneSkills.GetComponent<book>().Skill_3_Mana_LVL_5;
                }
                StoneSkill_3_Cooldown = true;
                StoneSkill_3_IsSpawn = true;
            }

            if (IceSkill_3_Timer >= 0.3f)
            {
                GetComponent<Animator>().SetBool("UnMoveMagic", false);
                GetComponent<Animator>().SetFloat("MagicType", 0);
                IceSkill_3_Timer = 0;
                StoneSkill_3_Use = false;
                GetComponent<PelrinixController>().UseUnMoveMagic = false;
            }
        }

        if (StoneSkill_3_Cooldown == true)
        {
            // Stone skill 3's cooldown, Skill_3_Cooldown_LVL_4, starts on the first frame of the
            // cast.
            StoneSkill_3_CooldownImage.fillAmount -= Time.deltaTime / StoneSkills.GetComponent<book>().Skill_3_Cooldown_LVL_4;

            StoneSkill_3_CooldownImage.gameObject.SetActive(true);
            if (StoneSkill_3_CooldownImage.fillAmount == 0)
            {
                StoneSkill_3_Cooldown = false;
                StoneSkill_3_CooldownImage.fillAmount = 1;

                StoneSkill_3_CooldownImage.gameObject.SetActive(false);
            }



        }





        // Луч смерти, заклинание 6 скилл 1
        if(LightSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Light skill 1 uses earlier marks than the other swings: the punch sound from 0.5,
            // the ray and LightSkill_1_Cast at 0.7, and the turn to lowering only at 1.0. With
            // attackSpeed 4, the ray leaves 0.175 s into the raise.
            if(attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if (GetComponent<PelrinixController>().attackAnim >= 0.5f)
                {
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                if (GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    // LightSkill_1_IsSpawn holds the release to one frame, since attackAnim stays
                    // above 0.7 for several frames before the lowering starts.
                    if(LightSkill_1_IsSpawn == false)
                    {
                        GetComponent<PelrinixController>().play(LightSkill_1_Cast);
                        GameObject ray = Instantiate(LightSkill_1_Ray, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        ray.GetComponent<Arrow>().Pelrinix = gameObject;

                        // The ray keeps its prefab's damageType; damage and cost follow levels 2
                        // to 5.
                        if (LightSkills.GetComponent<book>().level == 2)
                        {
                            ray.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;

                            GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_2;
                        }
                        if (LightSkills.GetComponent<book>().level == 3)
                        {
                            ray.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;

                            GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_3;
                        }
                        if (LightSkills.GetComponent<book>().level == 4)
                        {
                            ray.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;

                            GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                        }
                        if (LightSkills.GetComponent<book>().level == 5)
                        {
                            ray.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;

                            GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_5;
                        }


                        LightSkill_1_Cooldown = true;
                        LightSkill_1_IsSpawn = true;
                    }
                       

                }
                if (GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;
                }
            }
            if (attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if (GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    LightSkill_1_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }
        }


        // With a Skill_1_Cooldown_LVL_2 of 5 s, the light image loses 0.2 of its fill each second.
        if (LightSkill_1_Cooldown == true)
        {
            LightSkill_1_CooldownImage.fillAmount -= Time.deltaTime / LightSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2;


            LightSkill_1_CooldownImage.gameObject.SetActive(true);
            if (LightSkill_1_CooldownImage.fillAmount == 0)
            {
                LightSkill_1_Cooldown = false;
                LightSkill_1_CooldownImage.fillAmount = 1;

                LightSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }





        // Свет Исцеления, заклинание 6 скилл 2


        if(LightSkill_2_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Light skill 2 spawns LightSkill_2_HealingLight at the hero's own position,
            // unrotated, on the first frame the block runs. The cast ends at 0.3 s on
            // IceSkill_3_Timer. Unlike the other unmoving casts, it sets no MagicType.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);

            IceSkill_3_Timer += Time.deltaTime;

            if(Lightskill_2_IsSpawn == false)
            {
                if (LightSkills.GetComponent<book>().level == 3)
                {                    
                    // The light's ExplosiveDamage and its Arrow both get the hero and the same
                    // damagePercent, so the prefab must carry both components. The cast sound,
                    // cooldown and Lightskill_2_IsSpawn are set at any level, while the light and
                    // its mana need level 3 to 5.
                    GameObject healLight = Instantiate(LightSkill_2_HealingLight, transform.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    healLight.GetComponent<ExplosiveDamage>().Pelrinix = gameObject;
                    healLight.GetComponent<ExplosiveDamage>().damagePercent = LightSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;
                    healLight.GetComponent<Arrow>().Pelrinix = gameObject;
                    healLight.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;

                    GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_2_Mana_LVL_3;
                }
                if (LightSkills.GetComponent<book>().level == 4)
                {
                    GameObject healLight = Instantiate(LightSkill_2_HealingLight, transform.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    healLight.GetComponent<ExplosiveDamage>().Pelrinix = gameObject;
                    healLight.GetComponent<ExplosiveDamage>().damagePercent = LightSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                    healLight.GetComponent<Arrow>().Pelrinix = gameObject;
                    healLight.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;


                    GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_2_Mana_LVL_4;
                }
                if (LightSkills.GetComponent<book>().level == 5)
                {
                    GameObject healLight = Instantiate(LightSkill_2_HealingLight, transform.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    healLight.GetComponent<ExplosiveDamage>().Pelrinix = gameObject;
                    healLight.GetComponent<ExplosiveDamage>().damagePercent = LightSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                    healLight.GetComponent<Arrow>().Pelrinix = gameObject;
                    healLight.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;



                    GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_2_Mana_LVL_5;
                }

                GetComponent<PelrinixController>().play(LightSkill_2_Cast);

                LightSkill_2_Cooldown = true;
                Lightskill_2_IsSpawn = true;

            }

            // At 0.3 s, the UnMoveMagic bool is cleared, the shared timer reset and UseUnMoveMagic
            // cleared; MagicType is left as it was.
            if (IceSkill_3_Timer >= 0.3f)
            {
                GetComponent<Animator>().SetBool("UnMoveMagic", false);
                IceSkill_3_Timer = 0;
                LightSkill_2_Use = false;
                GetComponent<PelrinixController>().UseUnMoveMagic = false;
            }


        }



        // Light skill 2's cooldown always lasts Skill_2_Cooldown_LVL_3 seconds, counted from the
        // spawn.
        if (LightSkill_2_Cooldown == true)
        {
            LightSkill_2_CooldownImage.fillAmount -= Time.deltaTime / LightSkills.GetComponent<book>().Skill_2_Cooldown_LVL_3;


            LightSkill_2_CooldownImage.gameObject.SetActive(true);
            if (LightSkill_2_CooldownImage.fillAmount == 0)
            {
                LightSkill_2_Cooldown = false;
                LightSkill_2_CooldownImage.fillAmount = 1;

                LightSkill_2_CooldownImage.gameObject.SetActive(false);
            }



        }



        // Призыв Разрядов Солнечной Молнии, заклинание 6 скилл 3
        if(LightSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Light skill 3 follows lightning skill 3's channel, but shows LightSkill_3_Sun,
            // placed at the same LightningSkill_3_Position after 0.2 s on delayTimer.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);
            GetComponent<PelrinixController>().UseUnMoveMagic = true;

            delayTimer += Time.deltaTime;
            if (delayTimer >= 0.2)
            {
                LightSkill_3_Sun.SetActive(true);
                LightSkill_3_Sun.transform.position = LightningSkill_3_Position.position;

                ManaTimer += Time.deltaTime;
                if (ManaTimer >= 0.1f)
                {
                    // Each 0.1 s tick at levels 4 and 5 takes a tenth of the level's mana and
                    // sends two lightballs from that position, at integer angles from
                    // Random.Range(0, 361), that is 0 to 360 degrees; this makes about 20 balls a
                    // second. FireSkill_3_CastSound plays on every tick, at any level.
                    if (LightSkills.GetComponent<book>().level == 4)
                    {
                        GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_3_Mana_LVL_4 / 10;

                        GameObject lightBall = Instantiate(LightSkill_3_Lightball, LightningSkill_3_Position.position, Quaternion.Euler(0,0, UnityEngine.Random.Range(0,361)), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightBall.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;

                        GameObject lightBall_2 = Instantiate(LightSkill_3_Lightball, LightningSkill_3_Position.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 361)), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightBall_2.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightBall_2.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                    }
                    if (LightSkills.GetComponent<book>().level == 5)
                    {
                        GetComponent<PelrinixStats>().mana -= LightSkills.GetComponent<book>().Skill_3_Mana_LVL_5 / 10;
                        GameObject lightBall = Instantiate(LightSkill_3_Lightball, LightningSkill_3_Position.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 361)), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightBall.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightBall.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;

                        GameObject lightBall_2 = Instantiate(LightSkill_3_Lightball, LightningSkill_3_Position.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 361)), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        lightBall_2.GetComponent<Arrow>().Pelrinix = gameObject;
                        lightBall_2.GetComponent<Arrow>().damagePercent = LightSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;

                    }

                    GetComponent<PelrinixController>().play(FireSkill_3_CastSound);

                    ManaTimer = 0;

                }             

                FireSkill_3_SoundTimer += Time.deltaTime;
                // LightSkill_3_Cycle loops every 0.4 s on FireSkill_3_SoundTimer.
                if (FireSkill_3_SoundTimer >= 0.4)
                {
                    GetComponent<PelrinixController>().play(LightSkill_3_Cycle);
                    FireSkill_3_SoundTimer = 0;
                }
            }


            // As with the other channels, falling under 1 mana ends it through LightSkill_3_Off,
            // even during the delay.
            if (GetComponent<PelrinixStats>().mana < 1)
            {
                LightSkill_3_Off();

                Instantiate(GetComponent<PelrinixController>().textNoMana, GetComponent<PelrinixController>().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController>().textSpawn.transform.parent);
            }
        }






        // Дуэль душ, заклинание 7 скилл 1
        if(DarkSkill_1_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Dark skill 1 is an unmoving cast on DarkSkill_1_Timer: at 0.35 s, DarkSkill_1_Balls
            // spawns once at ballSpawn, unrotated.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);

            DarkSkill_1_Timer += Time.deltaTime;
            if(DarkSkill_1_Timer >= 0.35f)
            {
                if(DarkSKill_1_IsSpawn == false)
                {
                    if (DarkSkills.GetComponent<book>().level == 2)
                    {
                        // The spawned holder's linkToSpheres points at three spheres; each
                        // sphere's Arrow gets the hero and the level's damage, and the holder's
                        // SoundCycle gets the hero. The holder appears only at levels 2 to 5,
                        // while the cast sound, cooldown and DarkSKill_1_IsSpawn are set at any
                        // level.
                        GameObject darkBalls = Instantiate(DarkSkill_1_Balls, GetComponent<MagicBalls>().ballSpawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().Pelrinix = gameObject;
                        
                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_2 * 100;

                        darkBalls.GetComponent<SoundCycle>().Pelrinix = gameObject;
                        
                        

                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_2;
                    }
                    if (DarkSkills.GetComponent<book>().level == 3)
                    {
                        GameObject darkBalls = Instantiate(DarkSkill_1_Balls, GetComponent<MagicBalls>().ballSpawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().Pelrinix = gameObject;

                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_3 * 100;

                        darkBalls.GetComponent<SoundCycle>().Pelrinix = gameObject;

                        

                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_3; 
                    }
                    if (DarkSkills.GetComponent<book>().level == 4)
                    {
                        GameObject darkBalls = Instantiate(DarkSkill_1_Balls, GetComponent<MagicBalls>().ballSpawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().Pelrinix = gameObject;

                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_4 * 100;

                        darkBalls.GetComponent<SoundCycle>().Pelrinix = gameObject;

                        

                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_4;
                    }
                    if (DarkSkills.GetComponent<book>().level == 5)
                    {
                        GameObject darkBalls = Instantiate(DarkSkill_1_Balls, GetComponent<MagicBalls>().ballSpawn.position, Quaternion.identity, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().Pelrinix = gameObject;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().Pelrinix = gameObject;

                        darkBalls.GetComponent<linkToSpheres>().sphere_1.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_2.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;
                        darkBalls.GetComponent<linkToSpheres>().sphere_3.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_1_Damage_LVL_5 * 100;

                        darkBalls.GetComponent<SoundCycle>().Pelrinix = gameObject;

                       

                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_5; 
                    }
                    GetComponent<PelrinixController>().play(DarkSkill_1_Cast);

                    DarkSkill_1_Cooldown = true;
                    DarkSKill_1_IsSpawn = true;
                }
                
            }
            // At 0.65 s, the animator bool and MagicType are reset, DarkSkill_1_Timer goes back to
            // 0 and UseUnMoveMagic is cleared.
            if(DarkSkill_1_Timer >= 0.65f)
            {
                GetComponent<Animator>().SetBool("UnMoveMagic", false);
                GetComponent<Animator>().SetFloat("MagicType", 0);

                DarkSkill_1_Timer = 0;
                DarkSkill_1_Use = false;
                GetComponent<PelrinixController>().UseUnMoveMagic = false;
            }
        }

        // Dark skill 1's cooldown runs Skill_1_Cooldown_LVL_2 seconds from the spawn, not from the
        // end of the cast.
        if (DarkSkill_1_Cooldown == true)
        {
            DarkSkill_1_CooldownImage.fillAmount -= Time.deltaTime / DarkSkills.GetComponent<book>().Skill_1_Cooldown_LVL_2;


            DarkSkill_1_CooldownImage.gameObject.SetActive(true);
            if (DarkSkill_1_CooldownImage.fillAmount == 0)
            {
                DarkSkill_1_Cooldown = false;
                DarkSkill_1_CooldownImage.fillAmount = 1;

                DarkSkill_1_CooldownImage.gameObject.SetActive(false);
            }



        }





        // Ментальная печать, заклинание 7 скилл 2


        if(DarkSkill_2_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            

            // Dark skill 2 is the shared swing with DarkSkill_2_Sphere, which needs both Arrow and
            // SoundCycle. Damage and cost follow levels 3 to 5; at other levels the sphere keeps
            // its prefab's damage and costs nothing.
            if(attackFor == false)
            {
                GetComponent<PelrinixController>().attackAnim += Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                GetComponent<Animator>().SetFloat("AttackType", 7);
                if (GetComponent<PelrinixController>().attackAnim >= 0.7f)
                {
                    if (F_S_1_castSound == false)
                    {
                        GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().punchSound);
                        F_S_1_castSound = true;
                    }
                }
                if (GetComponent<PelrinixController>().attackAnim >= 1.0f)
                {
                    attackFor = true;
                    GetComponent<PelrinixController>().play(GetComponent<PelrinixController>().magicBallSound);
                    GameObject fireBall = Instantiate(DarkSkill_2_Sphere, GetComponent<MagicBalls>().ballSpawn.position, transform.rotation, GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    fireBall.GetComponent<Arrow>().Pelrinix = gameObject;
                    fireBall.GetComponent<SoundCycle>().Pelrinix = gameObject;
                    if (DarkSkills.GetComponent<book>().level == 3)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_2_Damage_LVL_3 * 100;
                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_3;
                    }
                    if (DarkSkills.GetComponent<book>().level == 4)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_2_Damage_LVL_4 * 100;
                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_4;
                    }
                    if (DarkSkills.GetComponent<book>().level == 5)
                    {

                        fireBall.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_2_Damage_LVL_5 * 100;
                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_2_Mana_LVL_5;
                    }

                   

                    // The cooldown starts at release, at any level.
                    DarkSkill_2_Cooldown = true;
                }
            }
            if (attackFor == true)
            {
                GetComponent<Animator>().SetFloat("AttackType", 8);
                GetComponent<PelrinixController>().attackAnim -= Time.deltaTime * GetComponent<PelrinixController>().attackSpeed;
                if (GetComponent<PelrinixController>().attackAnim <= 0)
                {
                    GetComponent<PelrinixController>().attackAnim = 0;
                    GetComponent<Animator>().SetFloat("AttackType", 0);
                    attackFor = false;
                    DarkSkill_2_Use = false;
                    GetComponent<PelrinixController>().UseMagic = false;
                }
            }


            
        }

        // With a Skill_2_Cooldown_LVL_3 of 6 s, the dark image loses about 0.17 of its fill each
        // second.
        if (DarkSkill_2_Cooldown == true)
        {
            DarkSkill_2_CooldownImage.fillAmount -= Time.deltaTime / DarkSkills.GetComponent<book>().Skill_2_Cooldown_LVL_3;


            DarkSkill_2_CooldownImage.gameObject.SetActive(true);
            if (DarkSkill_2_CooldownImage.fillAmount == 0)
            {
                DarkSkill_2_Cooldown = false;
                DarkSkill_2_CooldownImage.fillAmount = 1;

                DarkSkill_2_CooldownImage.gameObject.SetActive(false);
            }



        }





        // Гнев мироздания, заклинание 7 скилл 3
        if(DarkSkill_3_Use == true && !GetComponent<PelrinixController>().DamageTaken)
        {
            // Dark skill 3 follows dark skill 1's timing on DarkSkill_3_Timer: the volley comes
            // once at 0.35 s and the cast ends at 0.65 s. The cast sound, the volley, the cooldown
            // and DarkSKill_3_IsSpawn come at any level.
            GetComponent<Animator>().SetBool("UnMoveMagic", true);
            GetComponent<Animator>().SetFloat("MagicType", 0);

            DarkSkill_3_Timer += Time.deltaTime;

            if (DarkSkill_3_Timer >= 0.35f)
            {
                if(DarkSKill_3_IsSpawn == false)
                {
                    GetComponent<PelrinixController>().play(DarkSkill_3_Cast);

                    // Thirteen balls are laid in a row 20 units above the camera, at x offsets 0,
                    // +4 to +24 and -4 to -24 in steps of 4, all turned -90° about z.
                    GameObject darkSkillBalls = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x, GetComponent<PelrinixController>().cam.transform.position.y +20), Quaternion.Euler(0,0,-90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_2 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + 4, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_3 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + 8, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_4 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + 12, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_5 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + 16, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_6 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + 20, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_7 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x + 24, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_8 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x - 4, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_9 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x - 8, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_10 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x - 12, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_11 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x - 16, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_12 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x - 20, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    GameObject darkSkillBalls_13 = Instantiate(DarkSkill_3_Balls, new Vector2(GetComponent<PelrinixController>().cam.transform.position.x - 24, GetComponent<PelrinixController>().cam.transform.position.y + 20), Quaternion.Euler(0, 0, -90), GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                    darkSkillBalls.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_2.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_3.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_4.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_5.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_6.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_7.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_8.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_9.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_10.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_11.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_12.GetComponent<Arrow>().Pelrinix = gameObject;
                    darkSkillBalls_13.GetComponent<Arrow>().Pelrinix = gameObject;

                    // Each ball's textXPosition is its offset divided by 10: the ball at +12 gets
                    // 1.2, the one at -20 gets -2.0, and the middle one keeps its prefab value.
                    darkSkillBalls_2.GetComponent<Arrow>().textXPosition = 0.4f;
                    darkSkillBalls_3.GetComponent<Arrow>().textXPosition = 0.8f;
                    darkSkillBalls_4.GetComponent<Arrow>().textXPosition = 1.2f;
                    darkSkillBalls_5.GetComponent<Arrow>().textXPosition = 1.6f;
                    darkSkillBalls_6.GetComponent<Arrow>().textXPosition = 2.0f;
                    darkSkillBalls_7.GetComponent<Arrow>().textXPosition = 2.4f;
                    darkSkillBalls_8.GetComponent<Arrow>().textXPosition = -0.4f;
                    darkSkillBalls_9.GetComponent<Arrow>().textXPosition = -0.8f;
                    darkSkillBalls_10.GetComponent<Arrow>().textXPosition = -1.2f;
                    darkSkillBalls_11.GetComponent<Arrow>().textXPosition = -1.6f;
                    darkSkillBalls_12.GetComponent<Arrow>().textXPosition = -2.0f;
                    darkSkillBalls_13.GetComponent<Arrow>().textXPosition = -2.4f;

                    // Only levels 4 and 5 give the balls damage and take mana, once for the whole
                    // volley.
                    if (DarkSkills.GetComponent<book>().level == 4)
                    {
                        darkSkillBalls.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_2.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_3.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_4.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_5.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_6.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_7.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_8.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_9.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_10.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_11.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_12.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;
                        darkSkillBalls_13.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_4 * 100;



                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_3_Mana_LVL_4;
                    }
                    if (DarkSkills.GetComponent<book>().level == 5)
                    {
                        darkSkillBalls.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_2.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_3.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_4.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_5.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_6.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_7.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_8.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_9.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_10.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_11.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_12.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;
                        darkSkillBalls_13.GetComponent<Arrow>().damagePercent = DarkSkills.GetComponent<book>().Skill_3_Damage_LVL_5 * 100;



                        GetComponent<PelrinixStats>().mana -= DarkSkills.GetComponent<book>().Skill_3_Mana_LVL_5;
                    }
                    DarkSkill_3_Cooldown = true;
                    DarkSKill_3_IsSpawn = true;
                }
                

                
            }
            if(DarkSkill_3_Timer >= 0.65f)
            {
                GetComponent<Animator>().SetBool("UnMoveMagic", false);
                GetComponent<Animator>().SetFloat("MagicType", 0);

                DarkSkill_3_Timer = 0;
                DarkSkill_3_Use = false;
                GetComponent<PelrinixController>().UseUnMoveMagic = false;
            }
        }

        // Dark skill 3's cooldown, Skill_3_Cooldown_LVL_4, starts with the volley, not when the
        // cast ends.
        if (DarkSkill_3_Cooldown == true)
        {
            DarkSkill_3_CooldownImage.fillAmount -= Time.deltaTime / DarkSkills.GetComponent<book>().Skill_3_Cooldown_LVL_4;


            DarkSkill_3_CooldownImage.gameObject.SetActive(true);
            if (DarkSkill_3_CooldownImage.fillAmount == 0)
            {
                DarkSkill_3_Cooldown = false;
                DarkSkill_3_CooldownImage.fillAmount = 1;

                DarkSkill_3_CooldownImage.gameObject.SetActive(false);
            }



        }


    }
    
}
