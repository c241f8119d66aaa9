/*
 * Runs a car customisation screen where the player cycles through four cars and picks one of nine
 * body colours, with both choices kept in PlayerPrefs. Start shows the car stored under
 * "selectedCar", paints each of the four bodies with the colour index saved under its "car0" to
 * "car3" key, builds the highlight rectangles and applies the saved mute flags. OnGUI, which Unity
 * calls for every GUI event, draws the colour strip, the navigation buttons, the selection marker
 * and the parameter panel, and writes PlayerPrefs directly when a button is pressed. PlayerPrefs
 * is the only shared state, and it is read again each time rather than cached. Update and the back
 * button both load scene 2.
 */
using UnityEngine;

[System.Serializable]
public class CarSelectionGUI : MonoBehaviour
{
 /// <summary>
 /// Swatch images, drawn left to right; the click on each writes the matching colour index, from
 /// blueTexture at 0 through yellowTexture at 8.
 /// </summary>
 public Texture blueTexture;
 public Texture choclateTexture;
 public Texture cyanTexture;
 public Texture greenTexture;
 public Texture magendaTexture;
 public Texture OrangeTexture;
 public Texture pinkTexture;
 public Texture redTexture;
 public Texture yellowTexture;
 
 public Texture colorBarTexture;
 public Texture backTexture;
 public Texture continueTexture;
 public Texture rightTexture;
 public Texture leftTexture;
 
 public Texture selectTexture;
 /// <summary>
 /// Indexed by the selected car, so it needs an entry for each car index from 0 to 3.
 /// </summary>
 public Texture[] carParameters;
 
 public GameObject ramp;
 
 public GUIStyle emptyStyle;
 /// <summary>
 /// Indexed by a stored colour index from 0 to 8; only each material's color is read.
 /// </summary>
 public Material[] colors;
 
 /// <summary>
 /// One renderer holder per car index from 0 to 3, recoloured in place when a swatch is chosen.
 /// </summary>
 public GameObject[] body;
 
/// <summary>
/// Nine highlight slots, one per colour index, sharing the x positions of the swatch buttons; they
/// are sized from the screen once in Start.
/// </summary>
Rect[] rects;
 
 /// <summary>
 /// One object per car index; the arrows deactivate the current one and activate the next.
 /// </summary>
 public GameObject[] cars;
 
 public AudioClip buttonSound;
 
 public AudioSource musicSource;
 public AudioSource soundSource;

     public void Start ()
 {
  // Replaces any Inspector value with a blank style, so the buttons draw nothing over their
  // textures and only catch clicks.
  emptyStyle=new GUIStyle();
  rects=new Rect[9];
  cars[PlayerPrefs.GetInt("selectedCar")].active=true;
  
  // GetInt returns 0 for a missing key, so on first run every body gets colors[0] and car 0 is
  // shown.
  body[0].renderer.material.color=colors[(PlayerPrefs.GetInt("car0"))].color;
  body[1].renderer.material.color=colors[(PlayerPrefs.GetInt("car1"))].color;
  body[2].renderer.material.color=colors[(PlayerPrefs.GetInt("car2"))].color;
  body[3].renderer.material.color=colors[(PlayerPrefs.GetInt("car3"))].color;
  // Example on a 1000 px wide screen: slot 0 sits at x 186 and is 64 px square, and later slots
  // step about 70 px to the right.
  rects[0]=new Rect(Screen.width*0.186f,Screen.height*0.18f,Screen.width*0.064f,Screen.width*0.064f);
  rects[1]=new Rect(Screen.width*0.255f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[2]=new Rect(Screen.width*0.325f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[3]=new Rect(Screen.width*0.395f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[4]=new Rect(Screen.width*0.465f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[5]=new Rect(Screen.width*0.535f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[6]=new Rect(Screen.width*0.605f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[7]=new Rect(Screen.width*0.675f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);  rects[8]=new Rect(Screen.width*0.745f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f);
  
  // Only a stored 1 mutes; any other value, or a missing key, leaves the audio playing.
  if(PlayerPrefs.GetInt("musicStatus")==1)
  musicSource.mute=true;
  if(PlayerPrefs.GetInt("soundStatus")==1)
  soundSource.mute=true;
 }
 
 
 public void OnGUI ()
 {
 // Each control is drawn first and then covered by an invisible button with the same rect. Heights
 // are scaled by Screen.width so the swatches stay square.
 GUI.DrawTexture(new Rect(Screen.width*0.165f,Screen.height*0.18f, Screen.width*0.67f,Screen.width*0.076f),colorBarTexture);
 GUI.DrawTexture(new Rect(Screen.width*0.186f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),blueTexture);
  if (GUI.Button(new Rect(Screen.width*0.186f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("blue");
   // The swatch recolours the current body and saves the index under "car" plus the car number;
   // for example, with selectedCar 2 it writes "car2" = 0. The marker further down reads that key
   // in this same pass.
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[0].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),0);
   PlayerPrefs.SetInt("selectedColor",0);
   soundSource.PlayOneShot(buttonSound);
  }
  
  GUI.DrawTexture(new Rect(Screen.width*0.255f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),choclateTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.255f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("choclate");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[1].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),1);
   PlayerPrefs.SetInt("selectedColor",1);
   soundSource.PlayOneShot(buttonSound);
  }
  
  GUI.DrawTexture(new Rect(Screen.width*0.325f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),cyanTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.325f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("cyan");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[2].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),2);
   PlayerPrefs.SetInt("selectedColor",2);
   soundSource.PlayOneShot(buttonSound);
  }
  
  GUI.DrawTexture(new Rect(Screen.width*0.395f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),greenTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.395f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("green");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[3].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),3);
   PlayerPrefs.SetInt("selectedColor",3);
   soundSource.PlayOneShot(buttonSound);
  }
  
  
  
  GUI.DrawTexture(new Rect(Screen.width*0.465f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),magendaTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.465f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("magenda");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[4].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),4);
   PlayerPrefs.SetInt("selectedColor",4);
   soundSource.PlayOneShot(buttonSound);
  }
  
 GUI.DrawTexture(new Rect(Screen.width*0.535f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),OrangeTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.535f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("orange");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[5].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),5);
   PlayerPrefs.SetInt("selectedColor",5);
   soundSource.PlayOneShot(buttonSound);
  }
  
 GUI.DrawTexture(new Rect(Screen.width*0.605f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),pinkTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.605f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("pink");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[6].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),6);
   PlayerPrefs.SetInt("selectedColor",6);
   soundSource.PlayOneShot(buttonSound);
  }
  
 GUI.DrawTexture(new Rect(Screen.width*0.675f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),redTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.675f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("red");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[7].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),7);
   PlayerPrefs.SetInt("selectedColor",7);
   soundSource.PlayOneShot(buttonSound);
  }
  
 GUI.DrawTexture(new Rect(Screen.width*0.745f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f),yellowTexture);
  
 if (GUI.Button(new Rect(Screen.width*0.745f,Screen.height*0.18f, Screen.width*0.064f,Screen.width*0.064f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("yellow");
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[8].color;
   PlayerPrefs.SetInt("car"+PlayerPrefs.GetInt("selectedCar"),8);
   PlayerPrefs.SetInt("selectedColor",8);
   soundSource.PlayOneShot(buttonSound);
  }
  
GUI.DrawTexture(new Rect(0,Screen.height*0.18f, Screen.width*0.15f,Screen.width*0.056f),backTexture); 
 // The load starts asynchronously right after the click sound is queued.
 if (GUI.Button(new Rect(0,Screen.height*0.18f, Screen.width*0.15f,Screen.width*0.056f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("press");
   soundSource.PlayOneShot(buttonSound);
   Application.LoadLevelAsync(2);
  }
GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.15f,Screen.height*0.18f, Screen.width*0.15f,Screen.width*0.056f),continueTexture); 
 // Continue starts loading scene 4.
 if (GUI.Button(new Rect(Screen.width-Screen.width*0.15f,Screen.height*0.18f, Screen.width*0.15f,Screen.width*0.056f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("press");
   soundSource.PlayOneShot(buttonSound);
   Application.LoadLevelAsync(4);
  }
  
  
 GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.85f, Screen.width*0.1f,Screen.width*0.07f),leftTexture); 
 // The left arrow moves the index upward and wraps from 3 back to 0. The old car is turned off
 // before the key changes, so the right object is deactivated. No colour is reapplied here.
 if (GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.85f, Screen.width*0.1f,Screen.width*0.07f), string.Empty, emptyStyle)  )  
  { 
   soundSource.PlayOneShot(buttonSound);
   Debug.Log("press");
   
   cars[PlayerPrefs.GetInt("selectedCar")].active=false;
   if(PlayerPrefs.GetInt("selectedCar")==3)
   PlayerPrefs.SetInt("selectedCar",0);
   else
   PlayerPrefs.SetInt("selectedCar",PlayerPrefs.GetInt("selectedCar")+1);
   cars[PlayerPrefs.GetInt("selectedCar")].active=true;
   
  }
GUI.DrawTexture(new Rect(Screen.width*0.85f,Screen.height*0.85f, Screen.width*0.1f,Screen.width*0.07f),rightTexture); 
 // The right arrow moves the index downward and wraps from 0 to 3. It repaints the newly selected
 // body from its saved "car" key before showing it.
 if (GUI.Button(new Rect(Screen.width*0.85f,Screen.height*0.85f, Screen.width*0.1f,Screen.width*0.07f), string.Empty, emptyStyle)  )  
  {
   Debug.Log("press");
   soundSource.PlayOneShot(buttonSound);
   cars[PlayerPrefs.GetInt("selectedCar")].active=false;
   if(PlayerPrefs.GetInt("selectedCar")==0)
   PlayerPrefs.SetInt("selectedCar",3);
   else
   PlayerPrefs.SetInt("selectedCar",PlayerPrefs.GetInt("selectedCar")-1);
   body[PlayerPrefs.GetInt("selectedCar")].renderer.material.color=colors[(PlayerPrefs.GetInt("car"+PlayerPrefs.GetInt("selectedCar")))].color;
   cars[PlayerPrefs.GetInt("selectedCar")].active=true;
   
  }
// Marks the swatch slot of the current car's saved colour; the swatch buttons only ever write 0 to
// 8, and an unset car defaults to slot 0.
GUI.DrawTexture(rects[PlayerPrefs.GetInt("car"+PlayerPrefs.GetInt("selectedCar"))],selectTexture);

 // Shows the parameter panel for the currently selected car.
 GUI.DrawTexture(new Rect(0,Screen.height*0.29f, Screen.width*0.3f,Screen.width*0.2f),carParameters[PlayerPrefs.GetInt("selectedCar")]);
 }
 
 /// <summary>
 /// Escape leads back to the same scene as the on-screen back button.
 /// </summary>
 public void Update()
 { if(Input.GetKeyDown(KeyCode.Escape))
 Application.LoadLevelAsync(2);
 }

}
