/*
 * On each enable, resets a hand and hides the text, then a coroutine shows a pressed hand with two
 * texts in turn before Update raises the hand back to normal.
 */
using UnityEngine;
using System.Collections;

public class help_anim_controller : MonoBehaviour {
	
	public Sprite hand_normal, hand_pressed, text1, text2;
	public GameObject text_;
	
	private bool can_move;
	
	// Update is called once per frame
	void Update () {
		if(can_move)
		{
			// The hand rises 0.2 per frame, so from -2.5 it takes 25 frames to reach 2.5, faster
			// at higher frame rates.
			transform.localPosition=new Vector3(transform.localPosition.x,transform.localPosition.y+0.2f,transform.localPosition.z);
			if(transform.localPosition.y>=2.5f)
			{
				can_move=false;
				gameObject.GetComponent<SpriteRenderer>().sprite=hand_normal;	
			}
		}
	}
	
	IEnumerator change_hand()
	{
		yield return new WaitForSeconds(2);
		text_.SetActive(true);
		text_.GetComponent<SpriteRenderer>().sprite=text1;
		gameObject.GetComponent<SpriteRenderer>().sprite=hand_pressed;
		yield return new WaitForSeconds(3);
		text_.GetComponent<SpriteRenderer>().sprite=text2;
		can_move=true;
	}
	
	void OnEnable()
	{
		can_move=false;
		transform.localPosition=new Vector3(0,-2.5f,-5);
		text_.SetActive(false);
		StartCoroutine(change_hand());
	}

}
