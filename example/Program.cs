// The host, a stand-in for the Unity player: registers the scenes, runs the frame loop, turns typed
// lines into taps and keys, and prints what the screen shows.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// What each button calls, as a scene's button events would.
	public static Dictionary<GameObject, GameObject> targets = new Dictionary<GameObject, GameObject>();

	public static void Main(string[] args)
	{
		// Passing --mobile anywhere in the arguments makes Boot set Application.isMobilePlatform,
		// so MyApplication.isDesktop reads false for the whole run.
		Start(System.Array.IndexOf(args, "--mobile") >= 0);
		string line;
		// The loop ends at the end of input or as soon as a script or command sets Engine.quit.
		while (!Engine.quit && (line = System.Console.ReadLine()) != null)
			Do(line);
		// When input simply runs out, quitting here still saves the stored values, as
		// Application.Quit does.
		if (!Engine.quit)
			Application.Quit();
	}

	public static void Start(bool mobile)
	{
		Engine.scenes["Menu"] = Scenes.MenuScene;
		Engine.scenes["Load"] = Scenes.LoadScene;
		Engine.scenes["SelecMoto"] = Scenes.SelecMotoScene;
		Engine.scenes["Game"] = Scenes.GameScene;
		Engine.Boot("Menu", mobile);
	}

	/// <summary>One typed line: click, key, tilt, wait or show.</summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// Every command except wait and show advances exactly one frame. A key pressed now is
			// swapped in by Input.NextFrame at the start of that frame, so GetKeyDown sees it
			// there.
			int frames = 1;
			if (w.Length == 0)
				return;
			else if (w[0] == "click")
				Click(w[1], w[2], w.Length > 3 ? w[3] : null);
			else if (w[0] == "key")
				Input.Press(System.Enum.Parse<KeyCode>(w[1]), w[2] == "down");
			else if (w[0] == "tilt")
				Input.acceleration = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), 0, 0);
			else if (w[0] == "wait")
				frames = (int)System.Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 50);
			else if (w[0] == "show")
			{
				Show();
				frames = 0;
			}
			else
				throw new System.ArgumentException("unknown command " + w[0]);
			for (; frames > 0 && !Engine.quit; frames--)
				Engine.Frame();
		}
		catch (System.Exception e)
		{
			// A missing word, a bad number, an unknown key name or an error from the invoked
			// method all land here, and the next line is still read.
			System.Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>A tap: the public method on the named active object, its components or the button's target.</summary>
	static void Click(string name, string method, string arg)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new System.ArgumentException("no active object " + name);
		// The click sound plays before the method is looked up, so it also plays for a tap that
		// ends in "no method".
		SoundController sounds = Object.FindObjectOfType<SoundController>();
		if (sounds)
			sounds.SNDClickDown();
		// The search order is the object itself, then its own components, then the components of
		// the button's target, and the first match wins.
		List<object> owners = new List<object> { go };
		owners.AddRange(go.GetComponents<Component>());
		if (targets.TryGetValue(go, out GameObject target))
			owners.AddRange(target.GetComponents<Component>());
		foreach (object owner in owners)
		{
			// GetMethods lists only public methods, inherited ones included. With an argument,
			// only one-parameter overloads qualify; without one, only parameterless ones do.
			MethodInfo m = System.Array.Find(owner.GetType().GetMethods(), i => i.Name == method && i.GetParameters().Length == (arg == null ? 0 : 1));
			if (m != null)
			{
				// The text argument is converted to the parameter's type, so "click X M 2" passes
				// the int 2 to M(int).
				m.Invoke(owner, arg == null ? null : new[] { System.Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
				return;
			}
		}
		throw new System.ArgumentException("no method " + method + " on " + name);
	}

	static void Show()
	{
		System.Console.WriteLine("scene: " + Engine.scene);
		foreach (Component c in Object.FindObjectsOfType<Component>())
		{
			string line = null;
			// A disabled Text is skipped, a button's own Image is folded into its button line, and
			// a Transform is printed only on objects tagged Player.
			if (c is Text text && text.enabled)
				line = "text " + c.name + ": " + text.text;
			else if (c is Button button)
				line = "button " + c.name + ": " + (button.image.sprite == null ? "none" : button.image.sprite.name) + " alpha " + Number(button.image.color.a);
			else if (c is Slider slider)
				line = "slider " + c.name + ": " + Number(slider.value);
			else if (c is Image image && image.enabled && c.GetComponent<Button>() == null)
				line = "image " + c.name + ": alpha " + Number(image.color.a);
			else if (c is Transform t && c.tag == "Player")
				line = "bike " + c.name + ": position " + t.position + " roll " + Number(t.rotation.eulerAngles.z);
			if (line != null)
				System.Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Two decimals at most, with no trailing zeros: 0.5 prints "0.5", 1 prints "1" and 0.333
	/// prints "0.33".
	/// </summary>
	static string Number(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
