/*
 * Runs a timed dust-wind hazard once the player enters this trigger. Start picks one of eight
 * index patterns from attackType and calls reset. While the event runs, Update opens one group of
 * dustWindArr objects every openSkip seconds. Each opened object is scheduled to close again after
 * stopTime. The step index either wraps to 0 or, with isForBack, bounces between the ends. reset
 * closes everything, stops the ambience and rewinds, so the cycle can start again on the next
 * player entry.
 */
using UnityEngine;

public class Dust_Wind_Group : MonoBehaviour {
	public float openSkip;
	public float stopTime;
	public GameObject[] dustWindArr;
	//1. 1,4 2,5 3,6
	//2. 1,6 2,7 3,8 4,9 5,10
	//3. 1,7 2,8 3,9 4,10 5,11 6,12
	//4. 1,7,13 2,8,14 3,9,15 4,10,16 5,11,17 6,12,18
	[Range(1,8)]
	public int attackType=1;
	/// <summary>
	/// Each entry is one step, listing comma-separated 1-based indices into dustWindArr that open
	/// together; "1,4" opens elements 0 and 3.
	/// </summary>
	private string[] groupType1=new string[]{"1,4","2,5","3,6"};
	private string[] groupType2=new string[]{"1,6","2,7","3,8","4,9","5,10"};
	private string[] groupType3=new string[]{"1,7","2,8","3,9","4,10","5,11","6,12"};
	private string[] groupType4=new string[]{"1,7,13","2,8,14","3,9,15","4,10,16","5,11,17","6,12,18"};
	private string[] groupType5=new string[]{"1,5","2,6","3,7","4,8"};
	private string[] groupType6=new string[]{"1,8","2,9","3,10","4,11","5,12","6,13","7,14"};
	/// <summary>
	/// Types 7 and 8 hold one index per step, so Update parses them without Split.
	/// </summary>
	private string[] groupType7=new string[]{"1","2","3","4","5","6","7"};
	private string[] groupType8=new string[]{"1","2","3","4","5"};
	private string[] curGroupType;
	
	public bool isForBack;
	private bool isForBacking;

	private float checkTimeTip;

	private bool isEventStart;

	private int curActionIdx;
	
	public void Start () {
		// Any attackType outside 2–8 falls back to groupType1.
		if(this.attackType==2){
			this.curGroupType=groupType2;
		}else if(this.attackType==3){
			this.curGroupType=groupType3;
		}else if(this.attackType==4){
			this.curGroupType=groupType4;
		}else if(this.attackType==5){
			this.curGroupType=groupType5;
		}else if(this.attackType==6){
			this.curGroupType=groupType6;
		}else if(this.attackType==7){
			this.curGroupType=groupType7;
		}else if(this.attackType==8){
			this.curGroupType=groupType8;
		}else{
			this.curGroupType=groupType1;
		}
		
		reset();
	}
	
	void Update () {
		if(MyGameGolbal.isGameOver){
			return;
		}
		
		if(!isEventStart){
			return;
		}
		
		checkTimeTip-=Time.deltaTime;
		// checkTimeTip is 0 after reset, so the first group opens on the first frame after the
		// event starts.
		if(checkTimeTip<=0){
			if(this.attackType<7){
				string[] curGroup=curGroupType[curActionIdx].Split(',');
				for(int i=0;i<curGroup.Length;i++){
					openOne(int.Parse(curGroup[i])-1);
				}
			}else{
				openOne(int.Parse(curGroupType[curActionIdx])-1);
			}
			
			
			checkTimeTip=openSkip;
			// With isForBack and groupType1 the steps run 0,1,2,1,0,1…; without it they run
			// 0,1,2,0,1…
			if(curActionIdx==0){
				if(isForBack){
					isForBacking=false;
				}
				curActionIdx=1;
			}else if(curActionIdx==curGroupType.Length-1){
				if(isForBack){
					isForBacking=true;
					curActionIdx--;
				}else{
					curActionIdx=0;
				}
			}else{
				if(isForBacking){
					curActionIdx--;
				}else{
					curActionIdx++;
				}	
			}
		}
	}
	
	private void openOne(int idx){
		GameObject curDustWind=dustWindArr[idx];
		curDustWind.SetActive(true);
		
		MyGameGolbal.playerViewJs.rig.WakeUp();
		
		// The scheduled close runs later, so it checks that neither this component nor the object
		// has been destroyed first.
		MyGameGolbal.globalTimeline.Plan(this.stopTime,()=>{if(this!=null && curDustWind!=null){
			curDustWind.SetActive(false);
		}});
	}
	
	private void startEvent(){
		isEventStart=true;
		AudioController.PlayAmbienceSound("dust_wind");
	}
	
	public void reset(){
		//closeAll
		this.isEventStart=false;
		if(dustWindArr!=null && dustWindArr.Length>0){
			for(int i=0;i<dustWindArr.Length;i++){
				dustWindArr[i].SetActive(false);
			}
		}
		
		AudioController.StopAmbienceSound(2);
		
		isEventStart=false;
		this.curActionIdx=0;
		this.checkTimeTip=0;
	}
	
	void OnTriggerEnter2D(Collider2D trig){
		if(trig.gameObject.tag=="player_tag"){
			startEvent();
		}
	}
}
