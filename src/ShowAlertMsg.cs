/*
 * Shows a chain of up to ten messages when an object tagged player_tag enters this 2D trigger. The
 * first message is shown at once, and each later one is scheduled on the shared globalTimeline to
 * start when the durations of all earlier slots have run out. A slot whose text still equals
 * "input txt" is skipped, and each slot's isStory/isOther flags choose story text, marked-up story
 * text or alert text. With isOnce set, isSayEnd blocks replays until a polling coroutine sees the
 * global game-over flag and clears it.
 */
using UnityEngine;
using System.Collections;

public class ShowAlertMsg : MonoBehaviour
{

	/// <summary>
	/// Per-slot display style: isStory_N shows plain story text, isOther_N shows story text wrapped
	/// in [87C3FF]…[-] markup, and with neither set the slot goes to showAlertTxt. isStory is
	/// checked first, so it wins when both are true.
	/// </summary>
	public bool isStory = false;  
	public bool isOther = false; 
	public bool isStory_2 = false;  
	public bool isOther_2 = false; 
	public bool isStory_3 = false;  
	public bool isOther_3 = false; 
	public bool isStory_4 = false;  
	public bool isOther_4 = false; 
	public bool isStory_5 = false;  
	public bool isOther_5 = false; 
	public bool isStory_6 = false;  
	public bool isOther_6 = false; 
	public bool isStory_7 = false;  
	public bool isOther_7 = false; 
	public bool isStory_8 = false;  
	public bool isOther_8 = false; 
	public bool isStory_9 = false;  
	public bool isOther_9 = false; 
	public bool isStory_10 = false;  
	public bool isOther_10 = false; 
	
	/// <summary>
	/// Set on the first playback when isOnce is true; only startCheckUpdate clears it, after game
	/// over.
	/// </summary>
	[HideInInspector]
	public bool isSayEnd = false;
	
	
	/// <summary>
	/// The value "input txt" marks a slot as unused; if this first message keeps it, the trigger
	/// does nothing at all, whatever the later slots hold.
	/// </summary>
	public string showMsg = "input txt";

	/// <summary>
	/// Seconds the message stays up; it also adds to the start delay of every later slot, whether
	/// that slot is used or not.
	/// </summary>
	public float showSeconds = 3f;

	public string showMsg_2 = "input txt";

	public float showSeconds_2 = 3f;
	
	public string showMsg_3 = "input txt";
	
	public float showSeconds_3 = 3f;

	public string showMsg_4 = "input txt";
	
	public float showSeconds_4 = 3f;
	
	public string showMsg_5 = "input txt";
	
	public float showSeconds_5 = 3f;
	
	public string showMsg_6 = "input txt";
	
	public float showSeconds_6 = 3f;
	
	public string showMsg_7 = "input txt";
	
	public float showSeconds_7 = 3f;
	
	public string showMsg_8 = "input txt";
	
	public float showSeconds_8 = 3f;
	
	public string showMsg_9 = "input txt";
	
	public float showSeconds_9 = 3f;
	
	public string showMsg_10 = "input txt";
	
	public float showSeconds_10 = 3f;

	/// <summary>
	/// When true the sequence plays once until game over resets isSayEnd; when false every entry
	/// replays and schedules all slots again, so overlapping entries can interleave their messages.
	/// </summary>
	public bool isOnce = true;
	
	
	// Use this for initialization
	void Start ()
	{
		// Each instance polls at its own random interval between 2 and 4 seconds, fixed for its
		// lifetime.
		float rndT = Random.Range(2f, 4f);
		StartCoroutine(startCheckUpdate(rndT));
	}

	/// <summary>
	/// Loops for the component's lifetime; game over is only noticed at the next poll, so isSayEnd
	/// can stay set up to waitTime seconds after it.
	/// </summary>
	IEnumerator startCheckUpdate(float waitTime)
	{
		while (true)
		{
			yield return new WaitForSeconds(waitTime);
			
			if (MyGameGolbal.isGameOver == true) 
			{
				isSayEnd = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D trig)
	{
		if (trig.gameObject.tag == "player_tag") 
		{
			if(showMsg!="input txt")
			{
				// The check and the set happen together, so any later entry before game over
				// returns without showing anything.
				if(isOnce)
				{
					if(isSayEnd)
					{
						return;
					}
					
					isSayEnd = true;
				}
				
				//Normal		
				if(isStory==true)
				{
					MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg,showSeconds);
				}
				else if(isOther==true)
				{
					MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg+"[-]",showSeconds);
				}
				else
				{
					MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg,showSeconds);
				}
				
				
				//2
				if (showMsg_2 != "input txt") 
				{
					// Plan runs the delegate after the given delay on the Chronos globalTimeline;
					// the delay is showSeconds, so message 2 appears when message 1's time runs
					// out.
					MyGameGolbal.globalTimeline.Plan(showSeconds, delegate
					                                 {
						// Becomes false once this component has been destroyed, so pending
						// messages of a removed trigger are dropped instead of shown.
						if (this != null)
						{
							
							//2
							if(isStory_2==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_2, showSeconds_2);
							}
							else if(isOther_2==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_2+"[-]",showSeconds_2);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_2, showSeconds_2);
							}
							
						}
					});
				}
                //3
				if (showMsg_3 != "input txt") 
				{
					// Delays are cumulative sums of earlier durations: with showSeconds 2 and
					// showSeconds_2 4, message 3 starts at 6 seconds. An unused slot 2 still adds
					// its default 3.
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2, delegate
					                                 {
						if (this != null)
						{
							//3
							if(isStory_3==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_3, showSeconds_3);
							}
							else if(isOther_3==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_3+"[-]",showSeconds_3);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_3, showSeconds_3);
							}
							
						}
					});
				}
                //4
				if (showMsg_4 != "input txt") 
				{
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3, delegate
					                                 {
						if (this != null)
						{
							
							//4
							if(isStory_4==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_4, showSeconds_4);
							}
							else if(isOther_4==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_4+"[-]",showSeconds_4);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_4, showSeconds_4);
							}
							
						}
					});
				}
                //5
				if (showMsg_5 != "input txt") 
				{
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3+showSeconds_4, delegate
					                                 {
						if (this != null)
						{
							//5
							if(isStory_5==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_5, showSeconds_5);
							}
							else if(isOther_5==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_5+"[-]",showSeconds_5);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_5, showSeconds_5);
							}
							
						}
					});
				}
                //6
				if (showMsg_6 != "input txt") 
				{
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3+showSeconds_4+showSeconds_5, delegate
					                                 {
						if (this != null)
						{
							//6
							if(isStory_6==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_6, showSeconds_6);
							}
							else if(isOther_6==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_6+"[-]",showSeconds_6);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_6, showSeconds_6);
							}
							
						}
					});
				}
                //7
				if (showMsg_7 != "input txt") 
				{
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3+showSeconds_4+showSeconds_5+showSeconds_6, delegate
					                                 {
						if (this != null)
						{
							//7
							if(isStory_7==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_7, showSeconds_7);
							}
							else if(isOther_7==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_7+"[-]",showSeconds_7);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_7, showSeconds_7);
							}
							
						}
					});
				}
				//8
				if (showMsg_8 != "input txt") 
				{
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3+showSeconds_4+showSeconds_5+showSeconds_6+showSeconds_7, delegate
					                                 {
						if (this != null)
						{
							//8
							if(isStory_8==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_8, showSeconds_8);
							}
							else if(isOther_8==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_8+"[-]",showSeconds_8);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_8, showSeconds_8);
							}
							
						}
					});
				}
				//9
				if (showMsg_9 != "input txt") 
				{
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3+showSeconds_4+showSeconds_5+showSeconds_6+showSeconds_7+showSeconds_8, delegate
					                                 {
						if (this != null)
						{
							//9
							if(isStory_9==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_9, showSeconds_9);
							}
							else if(isOther_9==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_9+"[-]",showSeconds_9);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_9, showSeconds_9);
							}
							
						}
					});
				}
                //10
				if (showMsg_10 != "input txt") 
				{
					// Last slot waits for the sum of all nine earlier durations. Delays are
					// computed when planning, but the text and style flags inside the delegate are
					// read only when it fires, so edits made in between take effect.
					MyGameGolbal.globalTimeline.Plan(showSeconds+showSeconds_2+showSeconds_3+showSeconds_4+showSeconds_5+showSeconds_6+showSeconds_7+showSeconds_8+showSeconds_9, delegate
					                                 {
						if (this != null)
						{
							//10
							if(isStory_10==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt(showMsg_10, showSeconds_10);
							}
							else if(isOther_10==true)
							{
								MyGameGolbal.vGameingUIRoot.showStroyTxt("[87C3FF]"+showMsg_10+"[-]",showSeconds_10);
							}
							else
							{
								MyGameGolbal.vGameingUIRoot.showAlertTxt(showMsg_10, showSeconds_10);
							}
							
						}
					});
				}
				
			} //showMsg is not "input txt"
			
		} // player_tag
	} //end function
}
