/*
 * Plays a timed two-speaker dialogue for the chapter set on this component, then moves on to the
 * next scene. Each frame Update counts the timer down. Once it drops below zero, the current
 * segment of the chosen chapter runs. A segment usually writes one line of text to PlayerPrefs
 * under "LastMsg", spawns a left or right chat prefab, advances segment and restarts the timer.
 * The final segment of chapters 1 to 5 loads a scene instead. The text is always stored just
 * before its bubble is spawned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScripterScript : MonoBehaviour {

	/// <summary>
	/// Public, so it is set in the Inspector. Only values 1 to 6 have scripts; any other value lets
	/// the timer run down with nothing ever happening.
	/// </summary>
	public int chapter;
	/// <summary>
	/// Starts at 0 as an int field and only ever goes up. It selects the step within the current
	/// chapter's script.
	/// </summary>
	int segment;
	public Transform lchat;
	public Transform rchat;
	/// <summary>
	/// Prefab spawned 500 times at once in chapter 2, segment 4.
	/// </summary>
	public Transform gobbet;
	/// <summary>
	/// Delay before the first line of every chapter. Start shortens it for two chapters, and each
	/// segment then sets a new delay for the step after it.
	/// </summary>
	float timer = 5.0f;
	/// <summary>
	/// Both bubble positions are fixed, mirrored on x, and share the same y and z.
	/// </summary>
	Vector3 lchatpos = new Vector3(-4.39f, -2.53f, -2);	
	Vector3 rchatpos = new Vector3(4.39f, -2.53f, -2);

	// Use this for initialization
	void Start () {
		// Chapters 2 and 4 open after 1 second instead of 5.
		if (chapter == 2 || chapter == 4) {
			timer = 1.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each segment resets the timer to a positive value, so at most one segment fires per
		// expiry. For example, a reset to 4 at 60 frames per second lasts about 240 frames.
		timer -= Time.deltaTime;
		if (timer < 0) {
			switch (chapter) {
			case 1:
				// Segments 0 to 3 alternate left and right speakers, each waiting 4 seconds before
				// the next.
				switch(segment) {
				case 0:
					PlayerPrefs.SetString("LastMsg", "OK, Jerry, what am\nI looking at?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;
				case 1:
					PlayerPrefs.SetString("LastMsg", "Our new fighting \ngame. We think\nthis is going to be\nbig. And bloody.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 2:
					PlayerPrefs.SetString("LastMsg", "Because that's what\nthe kids want.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 3:
					PlayerPrefs.SetString("LastMsg", "Only losers worry\nabout game violence.\nGive it a try. You\nwill see the appeal.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;																		
				case 4:
					// Neither segment nor timer changes here, so if the scene has not switched
					// yet, the same load is requested again on the next frame.
					SceneManager.LoadScene("PreHack Game");
					break;									
				}
				break;
				
			case 2:
				switch(segment) {
				case 0:
					PlayerPrefs.SetString("LastMsg", "Looks good, Jerry.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 3;
					break;
				case 1:
					PlayerPrefs.SetString("LastMsg", "Thanks. You are\nthe red guy. The\nblue guy will show\nhis attacks.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				// Two right-hand lines in a row, because the same speaker continues.
				case 2:
					PlayerPrefs.SetString("LastMsg", "You have to block \none of his attacks \nbefore you can \nattack back.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 3:
					PlayerPrefs.SetString("LastMsg", "The controls don't\nwork, Jerry. What\nis going on?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 4:
					// Scatters 500 gobbets with x in -4..4, y in -3..3 and a fixed z of -0.2.
					for (int n = 0; n<500; n++) {
						Vector3 gobbetpos = new Vector3(Random.Range(-4f, 4f), Random.Range(-3f, 3f), -0.2f);
						Instantiate(gobbet, gobbetpos, Quaternion.identity);
					}
					segment++;
					// A 0.1 second delay so the reply follows the burst almost at once.
					timer = 0.1f;
					break;
				case 5:
					PlayerPrefs.SetString("LastMsg", "What the...\nI don't know.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;																							
				case 6:
					SceneManager.LoadScene("InterimHack");
					break;													
				}
				break;

			case 3:
				switch(segment) {
				case 0:
					PlayerPrefs.SetString("LastMsg", "Jerry?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 1:
					PlayerPrefs.SetString("LastMsg", "Uh, I think we've\nbeen hacked. Yes, by\na guy called\nBambi Peace Lorax.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 2:
					PlayerPrefs.SetString("LastMsg", "Jerry...");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 3:
					PlayerPrefs.SetString("LastMsg", "He's replaced our\ncontrols code with\nwhat looks like bits\nof our typing tutor.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;
				case 4:
					PlayerPrefs.SetString("LastMsg", "Typing tutor?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 5:
					PlayerPrefs.SetString("LastMsg", "Yes. He says he'll\nwipe our code unless\nwe play through the \nhacked game now.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 6:
					PlayerPrefs.SetString("LastMsg", "Remember, block the \nenemy attack and \nstun him before \nyou strike back.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;																											
				case 7:
					// The load request does not end this method. The currlevel write on the next
					// line still runs, storing 1 here, 2 in chapter 4 and 3 in chapter 5.
					SceneManager.LoadScene("MainGame");
					PlayerPrefs.SetInt("currlevel", 1);
					break;
				}
				break;
				
			case 4:
				switch(segment) {
				case 0:
					PlayerPrefs.SetString("LastMsg", "Well, that was \nhard. But maybe\nI'm better at\ntyping now.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 1:
					PlayerPrefs.SetString("LastMsg", "Uh, bad news, boss.\nMore hacks added.\nNow he's got our\nKong code in there.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 2:
					PlayerPrefs.SetString("LastMsg", "What? Kong?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 3:
					// The string ends in a newline, which adds an empty last line to the bubble
					// text.
					PlayerPrefs.SetString("LastMsg", "You'll have to jump\nthe barrels too.\nWith space bar.\n");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;
				case 4:
					PlayerPrefs.SetString("LastMsg", "Jerry...");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 5:				
					SceneManager.LoadScene("KongGame");
					PlayerPrefs.SetInt("currlevel", 2);					
					break;																											

				}
				break;
				
			case 5:
				switch(segment) {
				case 0:
					PlayerPrefs.SetString("LastMsg", "Bambi Peace Lorax\nis a cruel puppeteer,\nAnd we're his\nMario-nettes.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				// Consecutive left-hand lines: the same speaker continues before the reply.
				case 1:
					PlayerPrefs.SetString("LastMsg", "Mario-nettes. Like\nMario. Get it?\nBecause of Kong.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 2:
					PlayerPrefs.SetString("LastMsg", "I got it, boss.\nI wish I didn't.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 3:
					PlayerPrefs.SetString("LastMsg", "Good news.\nI've deleted the\nKong code. But now\nhe's added more.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;
				case 4:
					PlayerPrefs.SetString("LastMsg", "More?\nWhat is it now?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 5:
					PlayerPrefs.SetString("LastMsg", "Invaders.\nYou'll have to fight\nthe invaders with\narrows and space.\n");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;																																		
				case 6:
					PlayerPrefs.SetString("LastMsg", "While I do karate,\nby typing peace\nvocabulary.\nSigh.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;
				// As in the other chapters, this last case repeats each frame until the new scene
				// replaces this one.
				case 7:				
					SceneManager.LoadScene("InvaderGame");
					PlayerPrefs.SetInt("currlevel", 3);					
					break;	
								}
				break;
			// Chapter 6 has no scene load. After segment 3 no case matches, so every later frame
			// runs the switch without effect while the timer keeps falling.
			case 6:
				switch(segment) {
				case 0:
					PlayerPrefs.SetString("LastMsg", "Jerry, what did\nwe learn here?");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;	
				case 1:
					PlayerPrefs.SetString("LastMsg", "Not much, boss.");
					Instantiate(rchat, rchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;		
				case 2:
					// Last line of the chapter. It still sets a 4 second delay, but no step
					// follows.
					PlayerPrefs.SetString("LastMsg", "Fix it and ship it.\nNext week, we\ncan do Ludum Dare\nnumber -20.");
					Instantiate(lchat, lchatpos, Quaternion.identity);
					segment++;
					timer = 4;
					break;																																																		
				}
				break;
				
			}
		}
	
	}
}
