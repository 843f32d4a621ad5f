/*
 * Toggles the static sound flag that roller checks before each sound, and swaps the button sprite
 * to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class settings : MonoBehaviour
{
	public Sprite sprite1;
	public Sprite sprite2;
	public static bool soundenabled = true;
	private Button button;
	void Start()
	{
		button = GetComponent<Button>();
		// The static flag outlives scene loads, so the sprite is restored here.
		if (!soundenabled)
			button.image.overrideSprite = sprite2;
		
	}
	
	public void ChangeTheDarnSprite()
	{
		if (soundenabled) {
			button.image.overrideSprite = sprite2;
			soundenabled = false;
		} else {
			button.image.overrideSprite = sprite1;
			soundenabled = true;
		}
	}
}
