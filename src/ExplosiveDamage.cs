using UnityEngine;

// Урон взрыва исцеляющего света (второй навык книги света), выставляется при его создании
public class ExplosiveDamage : MonoBehaviour {
	public GameObject Pelrinix;
	public float damagePercent;
}
