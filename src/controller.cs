/*
 * Plays a looping clip unless the stored music setting is nonzero, choosing rain or background by
 * two stored keys, then shows mail or vin by the static banda_set.
 */
using UnityEngine;

public class controller : MonoBehaviour {

	public static int banda_set;
	public static int mosam_set;
	public static string naam;
	
	public AudioClip bg_fx, rain_fx;
	public GameObject vin, mail;
	
	// Use this for initialization
	void Start () {
		// Missing keys read as 0, so rain plays only when both keys hold these exact values.
		if(PlayerPrefs.GetInt("c",0)==5 && PlayerPrefs.GetInt("w",0)==2)
		{
			if(PlayerPrefs.GetInt("music")==0)
			{
				audio.loop=true;
				audio.clip=rain_fx;
				audio.Play();
			}
		}	
		else
		{
			if(PlayerPrefs.GetInt("music")==0)
			{
				audio.loop=true;
				audio.clip=bg_fx;
				audio.Play();	
			}
		}
		if(banda_set==0)
		{
			mail.SetActive(true);
			vin.SetActive(false);
		}
		else
		{
			vin.SetActive(true);
			mail.SetActive(false);	
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
