/*
 * Runs the game from the console: Main wires Scenes.Build in as the engine's scene builder, loads
 * the scene named by the first argument or Menu, then passes every input line to Do until input
 * ends. Do either handles a keyword itself or turns "Type.Method" text into a call on a live
 * script found by reflection.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: loads the first scene, then turns typed lines into clicks, trigger entries and frames.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Do(line);
		}
	}

	/// <summary>
	/// One typed line: "Type.Method [arg]", "enter Name", "wait S", "show", or a "#" comment.
	/// </summary>
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0 || words[0].StartsWith("#"))
			return;
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch(words[0])
		{
			case "show":
				Engine.Show();
				return;
			case "wait":
				// Invariant culture keeps "0.5" valid under any locale; wait 0.5 steps 30 frames.
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				return;
			case "enter":
				GameObject player = GameObject.FindWithTag("Player");
				GameObject trigger = GameObject.Find(arg ?? "");
				if(!player || !trigger)
				{
					Console.WriteLine("no player or no " + arg + " in this scene");
					return;
				}
				player.transform.position = trigger.transform.position;
				// The player is moved onto the trigger first, then the trigger's scripts get the
				// player's Collider, as the physics event would give them.
				trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
				return;
		}
		string[] call = words[0].Split('.');
		Type type = typeof(MenuHandler).Assembly.GetType(call[0]);
		MethodInfo method = call.Length == 2 && type != null ? type.GetMethod(call[1]) : null;
		Component target = method != null ? UnityEngine.Object.FindObjectOfType(type) : null;
		if(target == null)
		{
			Console.WriteLine("no " + words[0] + " in this scene");
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		try
		{
			// Only the first parameter is filled, converted from the rest of the line; with no
			// rest it gets null.
			method.Invoke(target, parameters.Length == 0 ? null : new[] { arg == null ? null : Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
		}
		catch(TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}
}
