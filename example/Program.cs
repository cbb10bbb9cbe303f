/*
 * Reads commands from standard input until it ends. "click TEXT" runs one frame with that GUI
 * button clicked, and "N KEY..." runs N frames with those keys held. After either, it prints the
 * GUI lines of the last frame and each object left in the scene. Scenes.Register has to run before
 * LoadLevel, which looks the name up among the registered builders.
 */
using UnityEngine;

// Does Unity's part: loads the menu, runs frames from typed lines and prints what they leave.
Scenes.Register();
Application.LoadLevel("menu");
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	// Substring(5) drops the leading "click" from the trimmed line, so "click  Start " gives
	// "Start".
	if (words[0] == "click") PlayerLoop.Click(line.Trim().Substring(5).Trim());
	else if (int.TryParse(words[0], out int frames) && words.Skip(1).All(k => Enum.TryParse<KeyCode>(k, out _)))
		PlayerLoop.Run(frames, words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
	else {
		Console.WriteLine("usage: N KEY... (Mouse0, Mouse1, Tab, E, R, T, Y) | click TEXT");
		continue;
	}
	Console.WriteLine("screen:");
	foreach (string shown in PlayerLoop.screen) Console.WriteLine("  " + shown);
	Console.WriteLine("objects:");
	foreach (GameObject o in PlayerLoop.scene) {
		string text = $"  {o.name} [{o.tag}] {o.transform.position}";
		Renderer renderer = o.renderer;
		Light light = o.GetComponent<Light>();
		Animation animation = o.GetComponent<Animation>();
		if (renderer) text += $" colour {renderer.material.color} {(renderer.enabled ? "shown" : "hidden")}";
		if (light) text += $" light {light.intensity}";
		if (animation) text += $" plays {animation.playing ?? "nothing"}";
		if (renderer is LineRenderer tracer) text += $" line {tracer.positions[0]} {tracer.positions[1]}";
		Console.WriteLine(text);
	}
}
