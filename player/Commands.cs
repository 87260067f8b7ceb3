/*
 * Execute splits a line into a command word, a target name and the rest, and finds the target with
 * Target. For click, Click looks up a public method by name on the target, on its object's
 * components or on the object itself, and Argument converts the one optional argument. A failing
 * command prints its reason to the output instead of ending the run. Every command except quit and
 * a blank line is followed by a frame. Show walks the active objects down from each active root
 * and prints an indented line for each one that has something to show.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns a typed command into what a player does: a button's click, typing into a field, moving a
/// slider or toggle, waiting, or looking at the screen. One frame with no game time follows each.
/// </summary>
public static class Commands
{
	// Runs one command; returns false for quit.
	public static bool Execute(string line, TextWriter output)
	{
		// At most three pieces, so the last one keeps its spaces: "click Foo ChangeMenu 3" gives
		// "click", "Foo" and "ChangeMenu 3", and Click splits that last piece again into a method
		// name and "3".
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		// A missing word throws IndexOutOfRangeException and a bad number throws FormatException.
		// Using set on a control that is neither a Slider nor a Toggle throws
		// InvalidCastException. Using type or set on an object with no Text or Selectable throws
		// NullReferenceException. An exception inside the invoked method arrives wrapped in
		// TargetInvocationException.
		try {
			switch (words[0]) {
			case "quit":
				return false;
			case "show":
				Show(output);
				break;
			case "wait":
				// Parsed with the invariant culture, so "wait 1.5" needs a decimal point, not a
				// comma.
				SceneManager.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(Target(words[1]), words[2].Split(new[] { ' ' }, 2), output);
				break;
			case "type":
				// Sets the Text itself; "type name" with nothing after it clears the text.
				Target(words[1]).gameObject.GetComponent<Text>().text = words.Length > 2 ? words[2] : string.Empty;
				break;
			case "set":
				Component control = Target(words[1]).gameObject.GetComponent<Selectable>();
				// A Slider takes a float, such as "set volume 0.5". Anything else is treated as a
				// Toggle and takes "true" or "false", in any letter case.
				if (control is Slider slider)
					slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
				else
					((Toggle)control).isOn = bool.Parse(words[2]);
				break;
			default:
				output.WriteLine("Unknown command: " + words[0]);
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException || e is NullReferenceException) {
			output.WriteLine("Cannot do: " + line);
		} catch (TargetInvocationException e) {
			output.WriteLine("[Exception] " + e.InnerException);
		} catch (ArgumentException e) {
			// Reached for unknown targets and methods, and when Invoke is given an argument whose
			// type does not match the parameter.
			output.WriteLine(e.Message);
		}
		// Also runs after a failed or unknown command, so the scene moves on by one frame for
		// every line but quit.
		SceneManager.RunFrame(0);
		return true;
	}

	// An object's name, a component's type name (its first instance) or Type.field (the object held in that field).
	static Component Target(string name)
	{
		// "MenuWindowManager.gameCanvas" has two parts and reads that field. A name with no dot,
		// or with more than one dot, is looked up whole.
		string[] parts = name.Split('.');
		// Includes inactive objects, so a hidden screen can still be targeted.
		Component[] all = Resources.FindObjectsOfTypeAll(typeof(Component)) as Component[];
		Component found;
		if (parts.Length == 2) {
			Component owner = all.FirstOrDefault(c => c.GetType().Name == parts[0]);
			object value = owner?.GetType().GetField(parts[1])?.GetValue(owner);
			// A field holding a GameObject gives its first component, or a bare one added by
			// Empty. A null value or a missing field gives null, and that ends in the
			// ArgumentException below.
			found = value as Component ?? (value as GameObject)?.Components.FirstOrDefault() ?? Empty(value as GameObject);
		} else {
			// The order of lookups is: an object by name, with active objects first because false
			// sorts before true; then a component by type name; then an object by name that has no
			// components at all.
			found = all.Where(c => c.gameObject.name == name).OrderBy(c => !c.gameObject.activeInHierarchy).FirstOrDefault()
				?? all.FirstOrDefault(c => c.GetType().Name == name)
				?? Empty(SceneManager.AllObjects().FirstOrDefault(o => o.name == name));
		}
		if (found == null)
			throw new ArgumentException("Unknown target: " + name);
		return found;
	}

	// An object with no component is handed on through a bare one, so that SetActive can reach it.
	static Component Empty(GameObject gameObject)
	{
		// Is only reached for an object whose components all missed, so in practice this adds the
		// bare component.
		return gameObject == null ? null : gameObject.GetComponent<Component>() ?? gameObject.AddComponent<Component>();
	}

	static void Click(Component target, string[] call, TextWriter output)
	{
		string methodName = call[0];
		string argument = call.Length > 1 ? call[1] : null;
		int count = argument == null ? 0 : 1;
		// The order is the target, then every component of its object, with the target appearing
		// again, and then the GameObject. This order is why "click someFrame SetActive true" works
		// on an object whose components have no SetActive.
		object[] receivers = new object[] { target }.Concat(target.gameObject.Components).Concat(new object[] { target.gameObject }).ToArray();
		foreach (object receiver in receivers) {
			MethodInfo method = receiver.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
			if (method != null) {
				object[] arguments = count == 0 ? new object[0] : new[] { Argument(argument, method.GetParameters()[0].ParameterType) };
				method.Invoke(receiver, arguments);
				return;
			}
		}
		throw new ArgumentException("Unknown method: " + methodName);
	}

	static object Argument(string text, Type type)
	{
		if (text.StartsWith("@")) {
			Component component = Target(text.Substring(1));
			// "@name" stands for another target. A GameObject parameter gets that target's object;
			// any other type gets the component of that type on it, which is null if the object
			// has none.
			return type == typeof(GameObject) ? component.gameObject : component.gameObject.GetComponent(type);
		}
		if (type == typeof(int))
			return int.Parse(text, CultureInfo.InvariantCulture);
		if (type == typeof(float))
			return float.Parse(text, CultureInfo.InvariantCulture);
		if (type == typeof(bool))
			return bool.Parse(text);
		// Any other parameter type is handed a string, and Invoke then throws unless the parameter
		// accepts one.
		return text;
	}

	// The active screens and frames, with the text of every active Text, the sprite of every active Image and the state of their buttons.
	public static void Show(TextWriter output)
	{
		foreach (GameObject root in SceneManager.GetRootGameObjects().Where(o => o.activeSelf))
			Show(root, 0, output);
	}

	static void Show(GameObject gameObject, int depth, TextWriter output)
	{
		StringBuilder line = new StringBuilder();
		Text text = gameObject.GetComponent<Text>();
		Button button = gameObject.GetComponent<Button>();
		Animator animator = gameObject.GetComponent<Animator>();
		Image image = gameObject.GetComponent<Image>();
		// && binds before ||, so a root, or a frame-named object with no Graphic, is printed in
		// brackets. A Text has its newlines shown as " / ". An Animator is reported as lost or
		// alive from its "dead" bool.
		if (depth == 0 || GameScene.IsFrame(gameObject.name) && gameObject.GetComponent<Graphic>() == null)
			line.Append("[" + gameObject.name + "]");
		else if (text != null && !string.IsNullOrEmpty(text.text))
			line.Append(gameObject.name + ": " + text.text.Replace("\n", " / "));
		else if (image != null && image.sprite != null)
			line.Append(gameObject.name + ": " + image.sprite.name);
		else if (animator != null)
			line.Append(gameObject.name + (animator.GetBool("dead") ? " (lost)" : " (alive)"));
		if (button != null)
			line.Append((line.Length > 0 ? " " : gameObject.name + " ") + (button.interactable ? "(button)" : "(button, disabled)"));
		// An object with nothing to show prints no line, but its children are still printed,
		// indented by two spaces for each level of depth.
		if (line.Length > 0)
			output.WriteLine(new string(' ', depth * 2) + line);
		foreach (GameObject child in gameObject.children.Where(c => c.activeSelf))
			Show(child, depth + 1, output);
	}
}
