/*
 * Spins the object about its local Y axis every frame and drives its three lights and its material
 * from a small set of flags. Update runs one of three paths. If startbeat is set, the lights fade
 * out. If exitbeat is set, they fade back to full. While all three lights sit at zero, the
 * self-illumination colour shifts between farbe1 and farbe2 and _SelfPower pulses. OnGUI sets
 * those flags and the light states, and its sliders write straight into the material on each GUI
 * pass. Both fades and the colour shift share the lerper field, and each fade resets it to 0 when
 * it finishes.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	public Texture main;
	public Texture wire;
	public Color farbe1 = Color.red;
	public Color farbe2 = Color.red;
	public float speed = 1.0f;
	/// <summary>
	/// When true, the pulse phase raises _SelfPower. It flips each time selfCounter drops below 2.
	/// </summary>
	bool leuchten = true;
	public Light left;
	public Light right;
	public Light rim;
	public Component tone;
	/// <summary>
	/// selfCounter counts down from 5 during each pulse phase. frequenz sets its base rate, and zu
	/// adds a fresh random amount every frame.
	/// </summary>
	public float selfCounter = 5f, frequenz = 2f;
	public float zu = 1f;
	bool exitbeat;
	bool startbeat;
	float lerper;
	bool farbenwechsel;
	float lerper2;
	
	
	
		// Use this for initialization
		void Start () {
		// Keeps the rotation and the pulsing running while the window has no focus.
		Application.runInBackground = true;
	}
	
	// Update is called once per frame
	void Update () {
		 transform.localEulerAngles += new Vector3(0f,(speed * Time.deltaTime),0f);
		if (startbeat == true) {
						// At 0.5 per second, lerper reaches 1 after two seconds. Mathf.Lerp clamps
						// t at that point, so the intensities land on exactly 0 and the equality
						// test below can pass.
						lerper += 0.5f*Time.deltaTime;
						this.left.intensity = Mathf.Lerp (2.42f, 0.0f, lerper);
						this.right.intensity = Mathf.Lerp (2.95f, 0.0f, lerper);
						this.rim.intensity = Mathf.Lerp (8f, 0.0f, lerper);
						if (this.left.intensity == 0.0f && this.right.intensity == 0.0f && this.rim.intensity == 0.0f) {
								selfCounter = 5f;
								lerper = 0.0f;
								startbeat = false;
						}
				} else if (exitbeat == true) {
			lerper += 0.5f * Time.deltaTime;
			this.left.intensity = Mathf.Lerp (0.0f, 2.42f, lerper);
			this.right.intensity = Mathf.Lerp (0.0f, 2.95f, lerper);
			this.rim.intensity = Mathf.Lerp (0.0f, 8f, lerper);
			// Also pulls _SelfPower toward 0 while the lights come back.
			this.renderer.material.SetFloat ("_SelfPower", Mathf.Lerp (this.renderer.material.GetFloat ("_SelfPower"), 0f, lerper));
			if (this.left.intensity == 2.42f && this.right.intensity == 2.95f && this.rim.intensity == 8.0f) {
				selfCounter = 5f;
				lerper = 0.0f;
				exitbeat = false;
			}
			} else if (this.left.intensity == 0.0f && this.right.intensity == 0.0f && this.rim.intensity == 0.0f) {
						// Shifts toward farbe2 when the colour starts at farbe1 and keeps shifting
						// until it arrives there. Otherwise it drifts back toward farbe1.
						if (this.renderer.material.GetColor ("_SelfIllu") == farbe1 || (farbenwechsel == true && this.renderer.material.GetColor ("_SelfIllu") != farbe2)) { //color change time
				lerper2 = 0.0f;
			
				// Each frame lerps from the current colour, not from a fixed start, so the
				// approach speeds up. At 0.03 per second the clamped t reaches 1, and the colour
				// equals farbe2, after about 33 seconds.
				lerper += 0.03f * Time.deltaTime;
			
				farbenwechsel = true;
								this.renderer.material.SetColor ("_SelfIllu", Color.Lerp (renderer.material.GetColor ("_SelfIllu"), farbe2, lerper));
				
						} else {	
								// Clearing lerper here lets the next shift toward farbe2 start
								// slowly again.
								lerper = 0.0f;
								lerper2 += 0.03f * Time.deltaTime;
								this.renderer.material.SetColor ("_SelfIllu", Color.Lerp (renderer.material.GetColor ("_SelfIllu"), farbe1, lerper2));
						
								farbenwechsel = false;
						} //lets create some blinking lights!
			
			
			
						float f = this.renderer.material.GetFloat ("_SelfPower");
						zu = UnityEngine.Random.Range (0.1f, 0.9f);
						if (leuchten == false && selfCounter >= 2f) {
								// Example: with frequenz 2 and zu near 0.5, the counter drops 2.5
								// per second, so it goes from 5 to below 2 in about 1.2 seconds.
								selfCounter -= (frequenz + zu) * Time.deltaTime;
								// Dimming stops once _SelfPower is at or below 0.2. A single step
								// can still overshoot slightly below that.
								if (f > 0.2f) {
										f -= (frequenz + zu) * Time.deltaTime;
								}
						} else if (leuchten == true && selfCounter >= 2f) {
								selfCounter -= (frequenz + zu) * Time.deltaTime;
								f += (frequenz + zu) * Time.deltaTime;
						} else if (leuchten == true && selfCounter < 2f) {
								// Flipping the phase and restarting at 5 gives every phase the
								// same 3 units of countdown.
								leuchten = false;
								selfCounter = 5f;
						} else if (leuchten == false && selfCounter < 2f) {
								leuchten = true;
								selfCounter = 5f;
						}
						this.renderer.material.SetFloat ("_SelfPower", f);
				}

	}
	void OnGUI() {
		//lights on/off
		if(GUI.Button(new Rect(0,0,100,50), "Left Light")){
			this.left.enabled = !this.left.enabled;
		}
		if(GUI.Button(new Rect(100,0,100,50), "Right Light")){
			this.right.enabled = !this.right.enabled;
		}
		if(GUI.Button(new Rect(200,0,100,50), "Rim Light")){
			this.rim.enabled = !this.rim.enabled;
		}
		if(GUI.Button(new Rect(300,0,150,50), "only Rim Light")){
			this.rim.enabled = true;
			this.left.enabled = false;
			this.right.enabled = false;
		}
		if(GUI.Button(new Rect(450,0,130,50), "All Lights off")){
			this.rim.enabled = false;
			this.left.enabled = false;
			this.right.enabled = false;
		}
		if(GUI.Button(new Rect(580,0,130,50), "All Lights on")){
			this.rim.enabled = true;
			this.left.enabled = true;
			this.right.enabled = true;
		}
		//Exit program
		if (GUI.Button (new Rect (Screen.width-100, 0, 100, 50), "Exit")) {
				Application.Quit();
		}	
		//Dark mode
		if(GUI.Button(new Rect(0,50,100,50), "Dark Moode")){
			// Forces all three lights on and toggles tone, which is cast to Behaviour so its
			// enabled flag can be reached.
			this.left.enabled = true;
			this.right.enabled = true;
			this.rim.enabled = true;
			((Behaviour)this.tone).enabled = !((Behaviour)this.tone).enabled;
		}
		//set wireframemoode
		if (GUI.Button(new Rect(100,50,150,50), "Wireframe Mode")){
			this.left.intensity = 0.5f;
			this.right.intensity = 0.5f;
			this.rim.enabled = false;
					this.renderer.material.SetTexture(0, wire);
		}
		//HeartBeat mode
		if (GUI.Button(new Rect(250,50,180,50), "Start HeartBeat Mode")){
			// Zeroes _SelfPower first so the fade-out starts from a dark material.
			this.renderer.material.SetFloat ("_SelfPower", 0.0f);
			startbeat = true;
				}
		if (GUI.Button(new Rect(430,50,180,50), "Exit HeartBeat Mode")){
			// The colour shift advances lerper in the dark phase, so the fade in must start from 0.
			if (startbeat == false && exitbeat == false) {
				lerper = 0.0f;
			}
			// Has no effect while startbeat is still true, because Update checks startbeat first.
			exitbeat = true;
				}
		//Reset, damit man jedes symbol auch ausprobieren kann, ohne das programm neuzustarten
		if(GUI.Button(new Rect(610,50,100,50), "Reset")){
			((Behaviour)this.tone).enabled = false;
			this.left.enabled = true;
			this.right.enabled = true;
			this.rim.enabled = true;
			this.left.intensity = 2.42f;
			this.right.intensity = 2.95f;
			this.rim.intensity = 8f;
			// Puts the main texture back in place of wire, which Wireframe Mode set.
			this.renderer.material.SetTexture(0, main);
		}
		//slider
		if (this.left.intensity == 0.0f && this.right.intensity == 0.0f && this.rim.intensity == 0.0f) {
			// Shown only in the dark phase, where frequenz drives the pulse.
			GUI.Box (new Rect(0,160,200,30), "Frequenz");
			// The left end is 5 and the right end 0.01, so dragging right lowers the value.
			frequenz = GUI.HorizontalSlider (new Rect(0,190,200,20),frequenz,5f,0.01f); //speed of the blinking of the lights
		}
		GUI.Box (new Rect(0,200,200,30), "Self Ilumination");
		// Reads the current value back on each pass, so the slider follows the pulse, and any drag
		// overwrites the value at once.
		this.renderer.material.SetFloat ("_SelfPower", GUI.HorizontalSlider (new Rect(0,230,200,20), this.renderer.material.GetFloat("_SelfPower"),3f,0.01f)); 	
		GUI.Box (new Rect(0,270,200,30), "Glossy");
		this.renderer.material.SetFloat ("_Glossy", GUI.HorizontalSlider (new Rect(0,300,200,20), this.renderer.material.GetFloat("_Glossy"),5f,0.01f)); 
		GUI.Box (new Rect(0,340,200,30), "Shininess");
		this.renderer.material.SetFloat ("_Shininess", GUI.HorizontalSlider (new Rect(0,360,200,20), this.renderer.material.GetFloat("_Shininess"), 5f, 0.5f)); 
		GUI.Box (new Rect(0,400,200,30), "Model Saturation");
		this.renderer.material.SetFloat ("_TexPower", GUI.HorizontalSlider (new Rect(0,430,200,20), this.renderer.material.GetFloat("_TexPower"),3f,0.01f));

	}
}
