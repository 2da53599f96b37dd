/*
 * Moves a projectile straight along its facing each physics step. On trigger contact it decides
 * whether to explode, be destroyed or pass on, based on its type and on whether it carries the
 * EnemyMissile tag. Explosions are spawned copies of ExplosiveEffect that carry their own Arrow
 * and receive Pelrinix, damagePercent and textYPosition. Destr spawns the break effect, plays
 * destroySound through the hero and removes the object.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public GameObject Pelrinix;

	public float speed;
	
	public float damagePercent;

	public enum Type {normal, Piercing, Explosive, onlyEnemyes, none, block};
	public Type type;
	public enum DamageType {col, fire, ice, lightning, wind, stone, light, dark, pure};
	public DamageType damageType;

	public float textYPosition, textXPosition;

	public bool NoText, TextOnEnemy;

	public bool poison, cursed, weakness, shackling;
	public float debuffDuration, poisonDamagePercent, cursedManaBurnPercent, weaknessPercent;

	public GameObject ExplosiveEffect, DestroyEffect;

	public AudioClip destroySound, damageSound;
	
	public bool noShield;
	public bool destroyedWeapons;
	public bool explosiveArrow;
	public bool poisonArrow;
	
	public bool noDestroy;

	void FixedUpdate () {
		transform.position += transform.right * speed * Time.fixedDeltaTime;
	}

	void OnTriggerEnter2D(Collider2D col) {

		if (col.tag == "Ground") {
			
			// Only player missiles explode on ground, so an explosive enemy missile neither
			// explodes nor is destroyed here.
			if (type == Type.Explosive && tag != "EnemyMissile") {
 				GameObject MagicEffect = Instantiate(ExplosiveEffect, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
				MagicEffect.GetComponent<Arrow>().Pelrinix = Pelrinix;
				MagicEffect.GetComponent<Arrow>().damagePercent = damagePercent;
				MagicEffect.GetComponent<Arrow>().textYPosition = textYPosition;
			}
			
			// onlyEnemyes and none pass through ground, while a player explosive both explodes
			// above and is destroyed.
			if (tag != "EnemyMissile" && type != Type.onlyEnemyes && type != Type.none) {
				Destr();
			}
			if (tag == "EnemyMissile" && type != Type.onlyEnemyes && type != Type.none && type != Type.Explosive) {
				Destr();
			}
		}

		if (col.tag == "DestroyWall" && tag != "EnemyMissile") {
           // While damageTaken stays set, only one hit counts, raising stage_destr by 1. Normal
           // and Piercing arrows stop only on a wall that took this hit, while an Explosive always
           // explodes and is destroyed.
           if (col.GetComponent<DestroyWalls>().damageTaken == false) {
                col.GetComponent<DestroyWalls>().damageTaken = true;
				col.GetComponent<DestroyWalls>().stage_destr += 1;
				col.GetComponent<DestroyWalls>().destr();
			
				if (type == Type.normal || type == Type.Piercing) {
					Destr();
				}
			}
			if (type == Type.Explosive) {
				GameObject MagicEffect = Instantiate(ExplosiveEffect, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
				MagicEffect.GetComponent<Arrow>().Pelrinix = Pelrinix;
				MagicEffect.GetComponent<Arrow>().damagePercent = damagePercent;
				MagicEffect.GetComponent<Arrow>().textYPosition = textYPosition;
				
				Destr();
			}
		}
		if (col.tag == "Decor" && tag != "EnemyMissile") {

			col.GetComponent<decorDestr>().destr();
			
			// Piercing arrows break decor and keep flying.
			if (type == Type.normal) {
				Destr();
			}
			if (type == Type.Explosive) {
				GameObject MagicEffect = Instantiate(ExplosiveEffect, transform.position, Quaternion.identity, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
				MagicEffect.GetComponent<Arrow>().Pelrinix = Pelrinix;
				MagicEffect.GetComponent<Arrow>().damagePercent = damagePercent;
				MagicEffect.GetComponent<Arrow>().textYPosition = textYPosition;
				
				Destr();
			}
		}
		// Levers are triggered without destroying the arrow: Lever receives true, and LeverOne
		// takes no argument.
		if (col.tag == "Lever" && tag != "EnemyMissile") {
			if (col.GetComponent<Lever>()) {
				col.GetComponent<Lever>().leverActive(true);
			}
			if (col.GetComponent<LeverOne>()) {
				col.GetComponent<LeverOne>().leverActive();
			}
		}
		// destrMissiles zones remove the arrow with no effect or sound unless noDestroy is set.
		if (col.tag == "destrMissiles" && tag != "EnemyMissile" && noDestroy == false) {
			Destroy(gameObject);
		}
	}

	public void Destr() {
		if (DestroyEffect != null) {
			GameObject Destruction = Instantiate(DestroyEffect, transform.position, transform.rotation, Pelrinix.GetComponent<PelrinixStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			// The effect copies the arrow's rotation and scale.
			Destruction.transform.localScale = transform.localScale;
		}
		Pelrinix.GetComponent<PelrinixController>().play(destroySound);
		Destroy(gameObject);
	}
}
