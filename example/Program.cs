using System;
using UnityEngine;

/// <summary>
/// Does the host's part in Unity's place: builds the scene, starts the script and plays frames of
/// 1/60 s, one command a line from standard input: "click X Y" (GUI coordinates) or "wait S".
/// </summary>
public static class Program {
	public static void Main() {
		rotate script = BuildScene();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) {
				PlayFrame(script, new Vector2(x, y));
			} else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x)) {
				for (int i = 0; i < Math.Round(x * 60); i++) {
					PlayFrame(script, null);
				}
			} else {
				Console.WriteLine("cannot read: " + line);
				continue;
			}
			Material material = script.renderer.material;
			Color farbe = material.GetColor("_SelfIllu");
			Console.WriteLine($"y {script.transform.localEulerAngles.y:0.##} | left {State(script.left)} | right {State(script.right)} | rim {State(script.rim)} | tone {(((Behaviour)script.tone).enabled ? "on" : "off")} | texture {material.GetTexture(0).name} | _SelfPower {material.GetFloat("_SelfPower"):0.###} _Glossy {material.GetFloat("_Glossy"):0.###} _Shininess {material.GetFloat("_Shininess"):0.###} _TexPower {material.GetFloat("_TexPower"):0.###} | _SelfIllu {farbe.r:0.###} {farbe.g:0.###} {farbe.b:0.###} | frequenz {script.frequenz:0.###}");
		}
	}

	// The scene as the Inspector sets it up; the script is started once it is built.
	public static rotate BuildScene() {
		GameObject model = new GameObject();
		Material material = model.AddComponent<Renderer>().material;
		rotate script = model.AddComponent<rotate>();
		script.main = new Texture { name = "main" };
		script.wire = new Texture { name = "wire" };
		script.farbe2 = new Color(0f, 0f, 1f, 1f);
		script.speed = 30f;
		material.SetColor("_SelfIllu", script.farbe1);
		foreach (string name in new[] { "_SelfPower", "_Glossy", "_Shininess", "_TexPower" }) {
			material.SetFloat(name, 1f);
		}
		material.SetTexture(0, script.main);
		script.left = Lamp(2.42f);
		script.right = Lamp(2.95f);
		script.rim = Lamp(8f);
		// The camera's tone effect, off until Dark Moode.
		script.tone = new GameObject().AddComponent<Behaviour>();
		((Behaviour)script.tone).enabled = false;
		script.SendMessage("Start");
		return script;
	}

	// One frame: Update, then OnGUI with the frame's click (null: none).
	public static void PlayFrame(rotate script, Vector2? click) {
		Time.deltaTime = 1f / 60f;
		GUI.click = click;
		script.SendMessage("Update");
		script.SendMessage("OnGUI");
		GUI.click = null;
	}

	static Light Lamp(float intensity) {
		Light lamp = new GameObject().AddComponent<Light>();
		lamp.intensity = intensity;
		return lamp;
	}

	// Intensities print in full, so an exact 0 or 2.42 shows as such.
	static string State(Light lamp) {
		return (lamp.enabled ? "on " : "off ") + lamp.intensity;
	}
}
