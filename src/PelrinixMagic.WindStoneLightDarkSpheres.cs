/*
 * Starts the wind, stone, light and dark skills of a character after checking its state and mana.
 * Each Use method first checks flags on the PelrinixController on the same object, then reads the
 * level from the book component on that school's skill object and compares PelrinixStats.mana with
 * the cost field for that level. A cast only sets state: a Use flag, sometimes the controller's
 * UseMagic or UseUnMoveMagic, and a reset of related timers or spawn markers. No mana is
 * subtracted in these methods. When mana is short, a textNoMana copy is spawned instead. The Off
 * methods clear what their matching start set, along with the controller and animator flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public partial class PelrinixMagic : MonoBehaviour {

	/// <summary>
	/// Starts the first wind skill for book levels 2 to 5. The outer gate is checked first. After
	/// that, at most one of the eight level branches runs, because each pair tests a different
	/// level and the two tests in a pair are exact opposites on mana.
	/// </summary>
	public void UseWindSkill_1(){
		// The cast is refused without any message when the character is attacking, in attack
		// cooldown, sliding, dashing down, already in either kind of magic, or when this skill's
		// own cooldown flag is set. Unlike the third skills, it does not require OnGround.
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && WindSkill_1_Cooldown == false){
			// Enough mana is enough to cast, and the mana is only compared here, not spent.
			// F_S_1_castSound is reset because several first-stage skills share it. Setting
			// UseMagic makes every gated Use method in this class refuse to start until that flag
			// is cleared.
			if(WindSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				F_S_1_castSound = false;
				WindSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			// This is the exact complement of the branch above for the same level. For example, at
			// level 2 with mana 10 and a level 2 cost of 12, the >= test fails and this one
			// passes, so the message appears. With mana 12 the cast starts instead. Instantiate
			// puts the message at textSpawn's world position with no rotation, as a sibling of
			// textSpawn under its parent. Each refused press adds another copy.
			if(WindSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			// Levels 3, 4 and 5 repeat the same pair, each with its own cost field. A book level
			// of 1, or any value outside 2 to 5, matches no branch, so the call does nothing and
			// shows no message.
			if(WindSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				F_S_1_castSound = false;
				WindSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if(WindSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(WindSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				F_S_1_castSound = false;
				WindSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;	
			}
			if(WindSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(WindSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				F_S_1_castSound = false;
				WindSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if(WindSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// Turns on the second wind skill for levels 3 to 5. Unlike the other Use methods, it checks no
	/// controller flags, no cooldown and no ground contact. A call while the tornado is already
	/// active runs again and resets the timer, and it does not set UseMagic or UseUnMoveMagic.
	/// </summary>
	public void UseWindSkill_2(){
		if(WindSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_2_Mana_LVL_3){
			// The tornado object and its off button are made visible right away, so this skill
			// shows its effect in this method rather than only raising a flag.
			WindSkill_2_Tornado.SetActive(true);
			WindSkill_2_Off_Button.gameObject.SetActive(true);
			// F2delayTimer starts again from zero on each cast. WindSkill_2_Off also zeroes it, so
			// the timer never carries a value from one activation to the next.
			F2delayTimer = 0f;
			WindSkill_2_Use = true;
		}
		// Same mana-short message as the other skills. Level 1 or 2 matches no branch here, so the
		// skill neither starts nor reports anything.
		if(WindSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_2_Mana_LVL_3){
			Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
		}
		if(WindSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_2_Mana_LVL_4){
			WindSkill_2_Tornado.SetActive(true);
			WindSkill_2_Off_Button.gameObject.SetActive(true);
			F2delayTimer = 0f;
			WindSkill_2_Use = true;
		}
		if(WindSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_2_Mana_LVL_4){
			Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
		}
		if(WindSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_2_Mana_LVL_5){
			WindSkill_2_Tornado.SetActive(true);
			WindSkill_2_Off_Button.gameObject.SetActive(true);
			F2delayTimer = 0f;
			WindSkill_2_Use = true;
		}
		if(WindSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_2_Mana_LVL_5){
			Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
		}
	}

	/// <summary>
	/// Undoes each step of UseWindSkill_2: it hides the button, drops the Use flag, hides the
	/// tornado and zeroes the delay timer. It has no guard, so calling it while the skill is
	/// inactive only rewrites the same off values.
	/// </summary>
	public void WindSkill_2_Off(){
		WindSkill_2_Off_Button.gameObject.SetActive(false);
		WindSkill_2_Use = false;
		WindSkill_2_Tornado.SetActive(false);
		F2delayTimer = 0f;
	}
	/// <summary>
	/// The third wind skill needs levels 4 or 5 and the character on the ground, and it has no
	/// cooldown flag of its own. It sets only WindSkill_3_Use. It leaves UseMagic and
	/// UseUnMoveMagic untouched, so this method alone does not block other gated casts.
	/// </summary>
	public void UseWindSkill_3(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && GetComponent<PelrinixController>().OnGround){
			// At level 4 or 5 the branches test opposite mana conditions, so the skill either
			// starts or shows the message. Any other level does neither.
			if(WindSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_3_Mana_LVL_4){
				WindSkill_3_Use = true;
			}
			if(WindSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_3_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(WindSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= WindSkills.GetComponent<book>().Skill_3_Mana_LVL_5){
				WindSkill_3_Use = true;
			}
			if(WindSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < WindSkills.GetComponent<book>().Skill_3_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// Ends the third wind skill and zeroes its timer. It also clears the controller's
	/// UseUnMoveMagic and the animator's UnMoveMagic bool, although UseWindSkill_3 sets neither, so
	/// both are cleared no matter what set them. This can free other gated casts to start.
	/// </summary>
	public void WindSkill_3_Off(){
		WindSkill_3_Use = false;
		WindSkill_3_Timer = 0f;
		GetComponent<PelrinixController> ().UseUnMoveMagic = false;
		GetComponent<Animator>().SetBool("UnMoveMagic",false);
	}
	/// <summary>
	/// Same gate, level range and branch pattern as UseWindSkill_1, but it uses the StoneSkills
	/// book and StoneSkill_1_Cooldown. It resets the shared F_S_1_castSound flag in the same way.
	/// </summary>
	public void UseStoneSkill_1(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && StoneSkill_1_Cooldown == false){
			// At the matching level, enough mana raises the stone Use flag and UseMagic. The cost
			// is compared here but not subtracted.
			if(StoneSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				F_S_1_castSound = false;
				StoneSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;	
			}
			// When mana falls short of the cost for the current level, only the message spawns,
			// and the skill and controller flags stay as they were.
			if(StoneSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(StoneSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				F_S_1_castSound = false;
				StoneSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if(StoneSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(StoneSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				F_S_1_castSound = false;
				StoneSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if(StoneSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(StoneSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				F_S_1_castSound = false;
				StoneSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if(StoneSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// The second stone skill also requires OnGround and sets UseUnMoveMagic instead of UseMagic.
	/// Its levels run from 3 to 5.
	/// </summary>
	public void UseStoneSkill_2(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().OnGround == true && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && StoneSkill_2_Cooldown == false){
			// StoneSkill_2_IsSpawn is cleared as soon as the gate passes, before the mana test. A
			// press refused for low mana, or at a level with no branch, still resets it.
			StoneSkill_2_IsSpawn = false;
			if(StoneSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_3){
				F_S_1_castSound = false;
				StoneSkill_2_Use = true;
				// UseUnMoveMagic is one of the flags every gated method checks, so while it stays
				// set no gated skill here can start. LightSkill_3_Off and WindSkill_3_Off clear
				// it.
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if(StoneSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_3){
				// The mana-short message uses the same prefab and placement as every other skill
				// in this class.
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(StoneSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_4){
				F_S_1_castSound = false;
				StoneSkill_2_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if(StoneSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if(StoneSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_5){
				F_S_1_castSound = false;
				StoneSkill_2_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if(StoneSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_2_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// The third stone skill works like the second but only at levels 4 and 5, and it does not
	/// touch F_S_1_castSound.
	/// </summary>
	public void UseStoneSkill_3(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().OnGround == true && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && StoneSkill_3_Cooldown == false){
			// Like the second stone skill, it clears its spawn marker before checking mana, so the
			// reset happens even when the cast is refused.
			StoneSkill_3_IsSpawn = false;
			if( StoneSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_3_Mana_LVL_4){
				StoneSkill_3_Use = true;
				// Setting UseUnMoveMagic here blocks all other gated casts until something clears
				// it.
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( StoneSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_3_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( StoneSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= StoneSkills.GetComponent<book>().Skill_3_Mana_LVL_5){
				StoneSkill_3_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( StoneSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < StoneSkills.GetComponent<book>().Skill_3_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// The first light skill uses the same gate and level range (2 to 5) as the other first skills.
	/// It also clears its spawn marker before checking mana.
	/// </summary>
	public void UseLightSkill_1(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && LightSkill_1_Cooldown == false){
			// LightSkill_1_IsSpawn is reset whenever the gate passes, whether or not the mana
			// check later succeeds.
			LightSkill_1_IsSpawn = false;
			// A successful cast resets the shared cast-sound flag and sets UseMagic, the same as
			// the wind and stone first skills.
			if( LightSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				F_S_1_castSound = false;
				LightSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( LightSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				F_S_1_castSound = false;
				LightSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( LightSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				F_S_1_castSound = false;
				LightSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( LightSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				F_S_1_castSound = false;
				LightSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// The second light skill needs levels 3 to 5, ground contact and no LightSkill_2_Cooldown. It
	/// sets UseUnMoveMagic on success.
	/// </summary>
	public void UseLightSkill_2(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && GetComponent<PelrinixController> ().OnGround == true && LightSkill_2_Cooldown == false){
			// Lightskill_2_IsSpawn, spelled as it stands, is cleared before the mana test, so a
			// press refused for low mana still resets it.
			Lightskill_2_IsSpawn = false;
			if( LightSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_2_Mana_LVL_3){
				// Only the Use flag and UseUnMoveMagic change, and F_S_1_castSound is left alone
				// for this skill.
				LightSkill_2_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_2_Mana_LVL_3){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( LightSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_2_Mana_LVL_4){
				LightSkill_2_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_2_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( LightSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_2_Mana_LVL_5){
				LightSkill_2_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( LightSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_2_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// The third light skill checks the controller and ground flags but no cooldown flag, and it
	/// works only at levels 4 and 5. It sets neither UseMagic nor UseUnMoveMagic, yet
	/// LightSkill_3_Off clears UseUnMoveMagic.
	/// </summary>
	public void UseLightSkill_3(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && GetComponent<PelrinixController> ().OnGround == true){
			if( LightSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_3_Mana_LVL_4){
				// delayTimer is zeroed so each cast starts its delay from the beginning.
				// LightSkill_3_Off zeroes it again when the skill ends.
				delayTimer = 0f;
				// FireSkill_3_SoundTimer is set to 0.4 on every successful cast at either level,
				// which overwrites whatever value it held.
				FireSkill_3_SoundTimer = 0.4f;
				LightSkill_3_Use = true;
			}
			// When mana is short at level 4, the timers and the Use flag stay unchanged and only
			// the message appears.
			if( LightSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_3_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( LightSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= LightSkills.GetComponent<book>().Skill_3_Mana_LVL_5){
				delayTimer = 0f;
				FireSkill_3_SoundTimer = 0.4f;
				LightSkill_3_Use = true;
			}
			if( LightSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < LightSkills.GetComponent<book>().Skill_3_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
	/// <summary>
	/// Ends the third light skill. It zeroes the delay timer, drops the Use flag and hides the sun
	/// object. It then clears UseUnMoveMagic and the animator's UnMoveMagic bool, so other gated
	/// skills can start again.
	/// </summary>
	public void LightSkill_3_Off(){
		delayTimer = 0f;
		LightSkill_3_Use = false;
		LightSkill_3_Sun.SetActive(false);
		GetComponent<PelrinixController> ().UseUnMoveMagic = false;
		GetComponent<Animator>().SetBool("UnMoveMagic",false);
	}

	/// <summary>
	/// The first dark skill follows the first-skill gate and levels 2 to 5. Unlike the other first
	/// skills, it sets UseUnMoveMagic rather than UseMagic and does not touch F_S_1_castSound.
	/// </summary>
	public void UseDarkSkill_1(){
		if(GetComponent<PelrinixController> ().attack == false && GetComponent<PelrinixController> ().cooldownAttackBool == false && GetComponent<PelrinixController> ().slide == false && GetComponent<PelrinixController> ().dashDown == false && GetComponent<PelrinixController> ().UseMagic == false && GetComponent<PelrinixController> ().UseUnMoveMagic == false && DarkSkill_1_Cooldown == false){
			// The spawn marker and DarkSkill_1_Timer are reset as soon as the gate passes. A press
			// refused for low mana therefore still leaves both at their starting values.
			DarkSKill_1_IsSpawn = false;
			DarkSkill_1_Timer = 0;
			if( DarkSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				// Enough mana at the current level raises the Use flag and UseUnMoveMagic, which
				// keeps every gated method here from starting until that flag is cleared.
				DarkSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			// This is the low-mana counterpart for level 2. Because the resets above have already
			// run, only the message differs from a successful press.
			if( DarkSkills.GetComponent<book>().level == 2 && GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_2){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( DarkSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				DarkSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( DarkSkills.GetComponent<book>().level == 3 && GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_3){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( DarkSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				DarkSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( DarkSkills.GetComponent<book>().level == 4 && GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_4){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
			if( DarkSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana >= DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				DarkSkill_1_Use = true;
				GetComponent<PelrinixController> ().UseUnMoveMagic = true;
			}
			if( DarkSkills.GetComponent<book>().level == 5 && GetComponent<PelrinixStats>().mana < DarkSkills.GetComponent<book>().Skill_1_Mana_LVL_5){
				Instantiate(GetComponent<PelrinixController> ().textNoMana, GetComponent<PelrinixController> ().textSpawn.transform.position, Quaternion.identity, GetComponent<PelrinixController> ().textSpawn.transform.parent);
			}
		}
	}
}
