// The start: does the engine's part. Builds the scene "GameScene" from the game's scripts on the
// engine stand-in, registers it for Application.LoadLevel, and plays it from typed commands, one a
// line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Drives the game's scripts from text: each command sets Input for one frame or runs a number of
/// frames, and Show turns what is live into lines that the tests match.
/// </summary>
public static class GameScene
{
	static void Main(string[] args)
	{
		var platform = RuntimePlatform.Android;
		// Only the exact pair --platform NAME picks a platform; any other arguments keep Android,
		// and an unknown NAME makes Enum.Parse throw.
		if (args.Length == 2 && args[0] == "--platform")
			platform = Enum.Parse<RuntimePlatform>(args[1]);
		Start(platform);
		Console.Write(Show());
		string line;
		// Reading stops when a script calls Application.Quit, which sets Engine.quit, or when
		// input ends and ReadLine gives null.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Do(line);
			Console.Write(Show());
		}
	}

	public static void Start(RuntimePlatform platform)
	{
		Application.platform = platform;
		// Registered before loading because Load calls the builder by name, and
		// Application.LoadLevel("GameScene") later rebuilds through this same entry.
		Engine.scenes["GameScene"] = Build;
		Engine.Load("GameScene");
		// One frame runs Start on every new script and fills the labels from OnGUI, so the first
		// Show already has the title screen.
		Engine.Frame();
	}

	/// <summary>click NAME, tap, key NAME, wait SECONDS, set FIELD VALUE.</summary>
	public static void Do(string line)
	{
		// Runs of spaces are skipped, so a blank line gives no words and reaches case null; click,
		// key, wait and set need their second word, and set also needs its third.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault())
		{
			case "click":
				Click(word[1]);
				break;
			case "tap":
				// A tap clicks the Flapp area, which spans the whole view under the buttons.
				Click("Flapp");
				break;
			case "key":
				// Frame clears keyDown at its end, so the key is down for exactly this one frame.
				Input.keyDown = word[1];
				Engine.Frame();
				break;
			case "wait":
				// Seconds become frames at 60 a second, rounded: wait 0.1 runs 6 frames, wait 1.1
				// runs 66, and zero or less runs none. Parsing is culture-free, so 0.1 reads the
				// same on any machine.
				for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "set":
				// Writes an int into a public field of the Static component by name, e.g. set
				// DeleteClear 1, then runs a frame so the scripts act on it; an unknown field name
				// leaves GetField null and throws.
				typeof(Static).GetField(word[1]).SetValue(GameObject.Find("_StaticManager").GetComponent<Static>(), int.Parse(word[2]));
				Engine.Frame();
				break;
			case null:
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static void Click(string id)
	{
		// Only buttons on screen can be clicked; a button off screen prints a note and no frame
		// runs.
		var button = Buttons().FirstOrDefault(b => b.id == id);
		if (button == null)
		{
			Console.WriteLine("no " + id + " on screen");
			return;
		}
		// The mouse goes to the button's projected point; a ray cast from there down y meets the
		// nearest collider first, so the button at y 20 is hit before the Flapp area at y 15 below
		// it.
		Input.mousePosition = Camera.mainCamera.WorldToScreenPoint(button.transform.position);
		Input.mouseDown = true;
		Engine.Frame();
	}

	public static IEnumerable<T> Live<T>() where T : Component
	{
		// activeInHierarchy leaves out prefabs, destroyed objects and anything under an inactive
		// parent; only the first T on each object is taken.
		return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);
	}

	static IEnumerable<ButtonId> Buttons()
	{
		return Live<ButtonId>().Where(b =>
		{
			var p = Camera.mainCamera.WorldToScreenPoint(b.transform.position);
			// Screen y follows world z here, so only z from -22 to 4 is on screen. MoreFlappy
			// starts at z -23 and is left out until MF slides up.
			return p.x >= 0 && p.x <= UnityEngine.Screen.width && p.y >= 0 && p.y <= UnityEngine.Screen.height;
		});
	}

	/// <summary>
	/// Labels come from the last frame's OnGUI, so Show reflects the state after the most recent
	/// frame.
	/// </summary>
	public static string Show()
	{
		var s = new StringBuilder();
		s.AppendLine("labels: " + string.Join(", ", Engine.labels.Select(l => "\"" + l.text + "\" " + Name(l.color))));
		s.AppendLine("buttons: " + string.Join(" ", Buttons().Select(b => b.id)));
		foreach (var cat in Live<Player>())
			s.AppendLine($"cat: z {F(cat.transform.position.z)} texture {cat.renderer.material.mainTexture?.name} scale {F(cat.transform.parent.localScale.x)} shield {(cat.BubbleEffect.activeInHierarchy ? "on" : "off")} {cat.gameObject.animation.playing}");
		foreach (var pipe in Live<Pipe>())
			s.AppendLine($"pipe: x {F(pipe.transform.position.x)} gap z {F((pipe.PipeA.transform.position.z + pipe.PipeB.transform.position.z) / 2)} texture {pipe.PipeA.renderer.material.mainTexture?.name}");
		foreach (var item in Engine.objects.Where(o => o.activeInHierarchy && (o.tag == "StarCoin" || o.tag == "BubbleItem")))
		{
			var m = item.renderer.material;
			// The frame shown is 1-based: offset 0.5 over scale 0.25 gives frame 3. Only items
			// with a SpriteScript print one.
			s.AppendLine($"item: {item.tag} x {F(item.transform.position.x)} z {F(item.transform.position.z)}" + (item.GetComponent<SpriteScript>() ? " frame " + F(m.mainTextureOffset.x / m.mainTextureScale.x + 1) : ""));
		}
		// Find only sees live, active objects, so this line drops out once the logo is destroyed.
		if (GameObject.Find("Logo"))
			s.AppendLine("logo");
		var background = GameObject.Find("BackGround").renderer.material;
		s.AppendLine($"background: {background.mainTexture?.name} offset {F(background.mainTextureOffset.x)}");
		return s.ToString();
	}

	/// <summary>
	/// At most two decimals: -9 prints as -9, 72.40 as 72.4.
	/// </summary>
	static string F(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

	/// <summary>
	/// Only these three colours are named; any other colour prints as white.
	/// </summary>
	static string Name(Color c) { return c == Color.black ? "black" : c == Color.grey ? "grey" : c == Color.magenta ? "magenta" : "white"; }

	/// <summary>
	/// Play runs in the x-z plane, z up, seen by a camera looking down y: the cat, pipes and items
	/// lie at y 0 or below, the tap area Flapp at y 15 above them, buttons at y 20 above that.
	/// </summary>
	static void Build()
	{
		// Start runs in the order scripts were added, so Static and SoundManager start before
		// GameManager.
		var staticManager = Make("_StaticManager");
		staticManager.AddComponent<Static>();
		staticManager.AddComponent<AudioSource>();
		// SoundManager's clips get names like StartSound, which AudioSource prints as sound:
		// StartSound.
		Placeholders(staticManager.AddComponent<SoundManager>());

		// Turned 90 degrees about x, the camera looks down y from y 30; a half-height of 13 around
		// its z of -9 covers z from -22 to 4.
		var camera = Make("Main Camera", y: 30, z: -9).AddComponent<Camera>();
		camera.orthographicSize = 13;
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		Make("Logo", y: 25, z: -9).AddComponent<AutoDestroy>().Sec = 2;

		var game = Make("GameManager").AddComponent<GameManager>();
		Placeholders(game);
		game.TitlePack = Make("TitlePack");
		Button(game.TitlePack, "Start", -3, -13);
		Button(game.TitlePack, "Change", 3, -13);
		Button(game.TitlePack, "Info", -3, -16);
		Button(game.TitlePack, "Exit", 3, -16);
		Button(game.TitlePack, "Review", 0, -2);
		game.BtnPack = Make("BtnPack");
		Button(game.BtnPack, "Resume", -3, -13);
		Button(game.BtnPack, "Menu", 3, -13);
		// Packs are built active so their buttons are made, then switched off with all their
		// children until a script shows them.
		game.BtnPack.SetActiveRecursively(false);
		game.CCPack = Make("CCPack");
		for (int i = 0; i < 12; i++)
			Button(game.CCPack, "Player" + (i + 1), i % 4 * 3.5f - 5.25f, -1 - i / 4 * 4);
		Button(game.CCPack, "ChangeOK", 0, -17);
		game.CCPack.SetActiveRecursively(false);
		game.Info = Make("Info");
		Button(game.Info, "InfoX", 5, 1);
		game.Info.SetActiveRecursively(false);
		game.MF = Make("MF", y: -6, z: -23);
		game.MF.transform.rotation = Quaternion.Euler(0, 180, 0);
		// MF lies at y -6, so the button is moved to local y 26 to reach world y 20 like the rest,
		// at z -23 just below the view.
		Button(game.MF, "MoreFlappy", 0, 0).transform.localPosition = new Vector3(0, 26, 0);
		game.MG = Make("MG", y: -6, z: -19);
		Button(game.MG, "MoreGames", 5, 0).transform.localPosition = new Vector3(5, 26, 0);

		game.PlayerParent = Make("PlayerParent", x: -2, y: -7.2f, z: -9);
		// Show prints this x scale of 3 as the cat's scale.
		game.PlayerParent.transform.localScale = new Vector3(3, 1, 3);
		game.Player = Make("Player", game.PlayerParent, size: new Vector3(1.5f, 1.5f, 1.5f));
		game.Player.AddComponent<Animation>().Play("BounceCat");
		var cat = game.Player.AddComponent<Player>();
		cat.BubbleEffect = Make("BubbleEffect", game.Player);
		cat.BubbleEffect.SetActiveRecursively(false);
		game.BackGround = Make("BackGround", y: -20, z: -9);
		game.BackGround.renderer.material.mainTexture = game.Back1;
		// At 26 deep in z the area spans the camera's whole view, so a tap lands wherever no
		// button is.
		Make("Flapp", y: 15, z: -9, size: new Vector3(15.6f, 0.2f, 26)).AddComponent<ButtonId>().id = "Flapp";

		// Prefabs. A pipe's gap is 6 high, 9 below its pack; the halves reach past the ceiling and floor.
		game.PipePack = Make("PipePack");
		var pipe = game.PipePack.AddComponent<Pipe>();
		Placeholders(pipe);
		pipe.PipeA = Make("PipeA", game.PipePack, z: 4, size: new Vector3(2, 20, 20), tag: "Pipe");
		pipe.PipeB = Make("PipeB", game.PipePack, z: -22, size: new Vector3(2, 20, 20), tag: "Pipe");
		// Check exactly fills the gap between the halves' inner edges at z -12 and -6.
		Make("Check", game.PipePack, z: -9, size: new Vector3(2, 20, 6), tag: "Check");
		// Items are columns over the whole flight, taken whenever the cat reaches them.
		game.StarCoinPack = Make("StarCoinPack");
		game.StarCoinPack.AddComponent<ItemPack>();
		var star = Make("StarCoin", game.StarCoinPack, z: -9, size: new Vector3(1.5f, 20, 26), tag: "StarCoin");
		star.renderer.material.mainTexture = new Texture2D { name = "StarCoin" };
		var sheet = star.AddComponent<SpriteScript>();
		sheet.TotalFrames = 4;
		sheet.aniType = 2;
		game.BubbleItem = Make("BubbleItem", size: new Vector3(1.5f, 20, 48), tag: "BubbleItem");
		game.BubbleItem.AddComponent<ItemPack>();
		// Prefabs never count as active in the hierarchy, so they get no Start, Update or
		// collisions; Instantiate's copies leave isPrefab false and play.
		game.PipePack.isPrefab = game.StarCoinPack.isPrefab = game.BubbleItem.isPrefab = true;
	}

	/// <summary>
	/// Every object gets a Renderer so renderer.material is always there; only objects given a size
	/// get a Collider.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, Vector3? size = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.AddComponent<Renderer>();
		if (size != null)
			o.AddComponent<Collider>().size = size.Value;
		return o;
	}

	static GameObject Button(GameObject pack, string id, float x, float z)
	{
		// Buttons sit at y 20 as thin 2.4 squares.
		var o = Make(id, pack, x, 20, z, new Vector3(2.4f, 0.2f, 2.4f));
		o.AddComponent<ButtonId>().id = id;
		return o;
	}

	/// <summary>Blank art, skins and sounds, named after the fields they fill.</summary>
	static void Placeholders(Component c)
	{
		// Only public fields are seen; a field Back1 gets a blank Texture2D named Back1, which
		// Build then puts on the background.
		foreach (var f in c.GetType().GetFields())
			if (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(GUISkin) || f.FieldType == typeof(AudioClip))
			{
				var art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(c, art);
			}
	}
}
