// The start: it plays Unity's part. It builds each scene as the objects that the scripts in src/ look
// up or sit on, opens "play", runs the frames, and takes taps and keys as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Opens the main menu once, then feeds each console line to Run until a script sets
	/// Engine.quit or input ends, when ReadLine gives null.
	/// </summary>
	public static void Main()
	{
		Open();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	// Registers a builder for each scene, then opens the main menu.
	public static void Open()
	{
		// Each builder runs inside Engine.Load after the previous scene's objects are cleared. The
		// objects made here are therefore the whole scene, and they get Awake, OnEnable and Start
		// right after the builder returns.
		Engine.scenes["play"] = () =>
		{
			// Every scene makes its own services object, since a load clears all objects.
			Services();
			foreach (string name in new[] { "play", "achievements", "leaderboard", "rate", "noads", "store" })
				Button(name, typeof(buttonscript));
			var sound = Button("sound", typeof(settings));
			// Make fills only public fields, and Image.sprite is a property, so the image would
			// start with no sprite. Here it takes the settings script's sprite1 blank, which Show
			// prints as [sprite1].
			sound.GetComponent<Image>().sprite = sound.GetComponent<settings>().sprite1;
		};
		Engine.scenes["help"] = () =>
		{
			Services();
			Make("tutButton", typeof(tutButton));
			Make("Image", typeof(Image));
			foreach (string name in new[] { "Text", "slowtext", "gemtext" })
				Make(name, typeof(Text));
			Button("ButtonTAPPLAY", typeof(buttonscript));
		};
		Engine.scenes["level1"] = () =>
		{
			Services();
			Make("Main Camera", typeof(camerascript));
			foreach (string name in new[] { "score", "counttimer", "timerno" })
				Make(name, typeof(Text));
			// The roller carries the audio, rigidbody and collider components its scripts look up;
			// Hit hands its Collider to whatever it runs into.
			Make("road-roller", typeof(roller), typeof(AudioSource), typeof(Rigidbody), typeof(Collider)).transform.position = new Vector3(-18.67f, 1.3f, -1.55f);
			Make("tyre", typeof(tyreRotate));
			foreach (string name in new[] { "straight", "upcube", "upcubesmall" })
				Make(name, typeof(Renderer), typeof(roadDelete));
			Make("coin", typeof(coinrotate), typeof(timerotate), typeof(Collider));
			Make("paricles", typeof(particleScript));
			Make("alarmparticles", typeof(particleScript));
			var rock = Make("rock", typeof(stoneScript), typeof(Collider));
			rock.tag = "rockchild";
			rock.transform.position = new Vector3(0f, 0f, -1.55f);
			Make("spherepos", typeof(positionobj));
			Button("turn", typeof(rollerButton));
			var slow = Button("slow", typeof(ButtonTimer));
			// As with the sound button, the slow button's Image starts on its script's original
			// blank, printed as [original].
			slow.GetComponent<Image>().sprite = slow.GetComponent<ButtonTimer>().original;
		};
		Engine.scenes["gameover"] = () =>
		{
			Services();
			Make("bestScoreChecker", typeof(bestScoreChecker));
			Make("thiscore", typeof(Text));
			Make("bestscore", typeof(Text));
			foreach (string name in new[] { "restart", "submit", "share", "home" })
				Button(name, typeof(buttonscript));
		};
		Engine.scenes["store"] = () =>
		{
			Services();
			Make("storeScript", typeof(storeScript));
			Make("gembalance", typeof(Text));
			Make("timerBal", typeof(Text));
			Button("buy", typeof(gemMaths));
			Button("back", typeof(buttonscript));
		};
		// The first scene is the main menu, and Show prints its opening state.
		Engine.Load("play");
		Show();
	}

	// Runs one command, then the frames it takes, then prints what the player sees.
	public static void Run(string line)
	{
		// Split with a count of 2 keeps everything after the first space as one argument, so
		// "click a b" passes "a b". An empty line gives the word "" and falls to the usage text,
		// with no frame run.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		// Every command but wait runs exactly one frame. Its effects, such as a level change
		// queued by LoadLevel and loaded at that frame's end, therefore show before Show prints.
		int frames = 1;
		switch (words[0])
		{
			case "click":
				// Picks the first active button whose first MonoBehaviour has a public method of
				// that name. Button and Image are plain Components, so that behaviour is the
				// attached script. Inactive buttons are skipped, so a hidden button answers "no
				// button for".
				var target = Engine.objects.Where(o => o.activeSelf && o.GetComponent<Button>() != null)
					.FirstOrDefault(o => o.GetComponent<MonoBehaviour>().GetType().GetMethod(argument) != null);
				if (target == null)
					Console.WriteLine("no button for " + argument);
				else
					target.SendMessage(argument);
				break;
			case "key":
				// Keys last one frame, because Frame clears the set after the scripts have run. A
				// name outside KeyCode makes Enum.Parse throw.
				Engine.keys.Add(Enum.Parse<KeyCode>(argument));
				break;
			case "wait":
				// Seconds become frames of Engine.step: "wait 1.2" gives 1.2 / 0.02 = 60 frames. A
				// wait under half a step gives none, and Show still prints.
				frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Engine.step);
				break;
			case "hit":
				Hit(argument);
				break;
			case "fall":
				// No physics runs, so a fall is made by putting the roller at height 0 with x and
				// z kept; the scripts see it in the frame this command then runs.
				var roller = GameObject.Find("road-roller").transform;
				roller.position = new Vector3(roller.position.x, 0f, roller.position.z);
				break;
			default:
				Console.WriteLine("commands: click METHOD, key KEY, wait SECONDS, hit NAME, fall");
				return;
		}
		// Stops early when a script quits, so the remaining frames of a wait are dropped.
		for (; frames > 0 && !Engine.quit; frames--)
			Engine.Frame();
		Show();
	}

	// The physics' part: the roller and the nearest active object of that name run into each other.
	static void Hit(string name)
	{
		var roller = GameObject.Find("road-roller");
		Vector3 at = roller.transform.position;
		var other = Engine.objects.Where(o => o.activeSelf && o.name == name).OrderBy(o =>
		{
			Vector3 p = o.transform.position;
			return (p.x - at.x) * (p.x - at.x) + (p.y - at.y) * (p.y - at.y) + (p.z - at.z) * (p.z - at.z);
		}).FirstOrDefault();
		if (other == null)
		{
			Console.WriteLine("nothing named " + name);
			return;
		}
		Collider mine = roller.GetComponent<Collider>(), theirs = other.GetComponent<Collider>();
		// Both sides get both messages, each carrying the other's Collider: the trigger comes
		// first, then a collision with a fresh Collision wrapping it. An object without a Collider
		// passes null.
		roller.SendMessage("OnTriggerEnter", theirs);
		other.SendMessage("OnTriggerEnter", mine);
		roller.SendMessage("OnCollisionEnter", new Collision { collider = theirs });
		other.SendMessage("OnCollisionEnter", new Collision { collider = mine });
	}

	static void Show()
	{
		if (Engine.quit)
		{
			Console.WriteLine("quit");
			return;
		}
		// Prints the scene name, then for each active object its Text contents and its Image's
		// shown sprite, which is the override when one is set, else the sprite.
		Console.WriteLine("-- " + Application.loadedLevelName);
		foreach (var o in Engine.objects.Where(o => o.activeSelf))
		{
			if (o.GetComponent<Text>() != null)
				Console.WriteLine(o.name + ": " + o.GetComponent<Text>().text);
			if (o.GetComponent<Image>() != null)
				Console.WriteLine(o.name + " [" + o.GetComponent<Image>().overrideSprite?.name + "]");
		}
		// Only the run prints the roller position and the colour of the "straight" template, since
		// its clones are named "straight(Clone)". Colours print as 0-255 values, so a channel of
		// 134/255 prints as 134.
		if (Application.loadedLevelName == "level1")
		{
			Color track = GameObject.Find("straight").GetComponent<Renderer>().material.color;
			Console.WriteLine("road-roller " + GameObject.Find("road-roller").transform.position + " track " + string.Join(",", new[] { track.r, track.g, track.b }.Select(c => Math.Round(c * 255))));
		}
	}

	static GameObject Services() => Make("services", typeof(googleplayserviceScript));

	static GameObject Button(string name, Type script) => Make(name, typeof(Button), typeof(Image), script);

	// An object with these components; their sprites and sound clips are blank placeholders named as the fields.
	static GameObject Make(string name, params Type[] parts)
	{
		var made = new GameObject(name);
		foreach (var type in parts)
		{
			// Fields are filled right after each component is added and before Load sends Awake,
			// so the scripts see their blanks from their first message.
			var part = made.AddComponent(type);
			foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip)))
			{
				var blank = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				blank.name = field.Name;
				field.SetValue(part, blank);
			}
		}
		return made;
	}
}
