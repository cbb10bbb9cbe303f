using UnityEngine;

// Does Unity's part: loads the menu, runs frames from typed lines and prints what they leave.
Scenes.Register();
Application.LoadLevel("menu");
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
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
		if (o.renderer) text += $" colour {o.renderer.material.color} {(o.renderer.enabled ? "shown" : "hidden")}";
		if (o.GetComponent<Light>()) text += $" light {o.GetComponent<Light>().intensity}";
		if (o.GetComponent<Animation>()) text += $" plays {o.GetComponent<Animation>().playing ?? "nothing"}";
		if (o.GetComponent<LineRenderer>()) text += $" line {o.GetComponent<LineRenderer>().positions[0]} {o.GetComponent<LineRenderer>().positions[1]}";
		Console.WriteLine(text);
	}
}
