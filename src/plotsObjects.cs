using UnityEngine;
using UnityEngine.UI;

public class plotsObjects : MonoBehaviour {

	//Сценарные объекты
	public bool isTrue;
	// У каждого комп. объект свое название
	public string plotName;

	public bool EnabledFalseIfTrue = true;
	// проверка на наличие сценарного объекта
	void Start () {
		if (PlayerPrefs.HasKey ("" + plotName)) {
			isTrue = true;
		}
		if (PlayerPrefs.HasKey ("" + plotName) && EnabledFalseIfTrue == true) {
			gameObject.SetActive (false);
		}
	}
}
