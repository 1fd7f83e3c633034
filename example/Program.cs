// Does the engine's part: builds the scene, then runs one frame per line of standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

GameObject player = new GameObject("Player");
player.tag = "Followthis";
MoveController mover = player.AddComponent<MoveController>();
mover.distance = 10;
GameObject camera = new GameObject("Camera");
camera.AddComponent<CameraWatch>();
player.SendMessage("Start");

string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++) {
	// "down X Y" or "up X Y" is this frame's mouse; "Name=value" sets that Globals field first.
	string[] words = line.Split(' ');
	Input.buttonWentDown = words[0] == "down";
	Input.buttonWentUp = words[0] == "up";
	if (Input.buttonWentDown || Input.buttonWentUp)
		Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
	string[] setting = line.Split('=');
	FieldInfo field = typeof(Globals).GetField(setting[0]);
	if (setting.Length == 2 && field != null)
		field.SetValue(null, Convert.ChangeType(setting[1], field.FieldType, CultureInfo.InvariantCulture));
	player.SendMessage("Update");
	camera.SendMessage("Update");
	mover.ResumeCoroutines();
	Console.WriteLine($"frame {frame}: player {player.transform.position} scale {player.transform.localScale} facing {player.transform.forward} camera {camera.transform.position}");
}
