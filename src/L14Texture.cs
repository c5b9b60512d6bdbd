/*
 * Shows the first sprite when the configured language is exactly "English", and the second sprite
 * for any other language.
 */
using UnityEngine;

public class L14Texture : MonoBehaviour {

	public SpriteRenderer text;
	
	public Sprite[] sprites;
	
	// Use this for initialization
	void Start () {
		
		if(IWGameConfig.Singleton.GameCurrentLanguage == "English"){
			text.sprite = sprites[0];
		}else{
			text.sprite = sprites[1];
		}
	}
	

}
