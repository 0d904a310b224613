using UnityEngine;

public class panga_text : MonoBehaviour {
	
	// Puts the text sent by banda.panga_show into the TextMesh beside this script.
	void telterel_set_text (string str) {
		GetComponent<TextMesh>().text = str;
	}
}
