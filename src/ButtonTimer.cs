/*
 * Spends one of the shared timers held on roller to start a slowdown, tints the camera color, and
 * then animates this button through eight sprites every two seconds until roller.slowdown turns
 * false, when the original sprite returns. Start must run first because it fetches the Button and
 * fills the sprite list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ButtonTimer : MonoBehaviour
{
	public Sprite sprite1;
	public Sprite original;
	public Sprite sprite11;
	public Sprite sprite2;
	public Sprite sprite3;
	public Sprite sprite4;
	public Sprite sprite5;
	public Sprite sprite6;
	public Sprite sprite7;
	public Sprite sprite8;

	Button button;
	int index;
	/// <summary>
	/// Holds sprite11 and then sprite2 to sprite8, read by index 0 to 7.
	/// </summary>
	List<Sprite> timeCycles = new List<Sprite>();

	// Use this for initialization
	void Start()
	{
		index = 0;
		button = GetComponent<Button>();
		timeCycles.Add(sprite11);
		timeCycles.Add(sprite2);
		timeCycles.Add(sprite3);
		timeCycles.Add(sprite4);
		timeCycles.Add(sprite5);
		timeCycles.Add(sprite6);
		timeCycles.Add(sprite7);
		timeCycles.Add(sprite8);
	}

	public void slowRoller()
	{
		// Nothing happens while a slowdown is running, even if timers remain.
		if (roller.totalTimers > 0 && roller.slowdown == false)
		{
			if (roller.timers > 0)
			{
				roller.timers--;
				print("DECREASED ONE TIMER AND SAVED");
			}
			InvokeRepeating("cycleTime", 1.0f, 2.0f);
			// Keeps the current camera color before the green tint replaces it.
			camerascript.thisColor = camerascript.color;
			camerascript.color = new Color32(146, 232, 149, 1);
			roller.slowdown = true;
			roller.totalTimers--;
		}
		else if (roller.totalTimers < 1)
		{
			button.image.overrideSprite = sprite1;
		}

	}

	public void cycleTime()
	{
		// Wraps after the eighth frame, so the frames repeat while the slowdown lasts.
		if (index >= 8) { index = 0; }
		if (index < 8 && roller.slowdown == true)
		{
			button.image.overrideSprite = timeCycles[index];
			index++;
		}
		else if (roller.slowdown == false)
		{
			button.image.overrideSprite = original;
			index = 0;
			// Stops the repeating call started in slowRoller.
			CancelInvoke("cycleTime");
		}
	}
}
