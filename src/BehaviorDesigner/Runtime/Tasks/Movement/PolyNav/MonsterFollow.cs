/*
 * Keeps a pet or follower moving after its target and drives its move and idle animations. With
 * neither component, it re-paths only when the target drifts moveDistance. A pet with a followTar
 * follows that target with distance 1 and speed 1.1; every other case follows the player view. A
 * pet without a followTar first heads to the first dropped item and tells the pet to pick it up.
 * hasMoved records whether the move animation is playing, so animations switch only when a path
 * starts or ends. The task never finishes by itself.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    using BehaviorDesigner.Runtime;
    using BehaviorDesigner.Runtime.Tasks;

    [TaskDescription("Follow the target specified using PolyNav.")]
    [TaskCategory("Movement/PolyNav")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}FollowIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=23")]
    public class MonsterFollow : PolyNavMovement
    {
        [Tooltip("Start moving towards the target if the target is further than the specified distance")]
        public SharedFloat moveDistance = 2;
        private SharedGameObject target;
        private Vector3 lastTargetPosition;
        private bool hasMoved;
        
    
        
        V_Pet vPet;
		V_Follower vFollower;
		
		
		V_Collect tarItem;
		
	

        public override void OnStart()
        {
	        
	        vPet = base.GetComponent<V_Pet>();
	        vFollower =  base.GetComponent<V_Follower>();
	        
	        if(vPet!=null && vPet.followTar != null)
	        {
                target = vPet.followTar;
                // These overrides are written into the task's own shared fields, so they stay set
                // after this run until changed.
                moveDistance = (SharedFloat)1;
                speed.Value = 1.1f;
                
	        }else
	        {
 	        	target = MyGameGolbal.playerView;
	        }
	        
            
            
	       
            // Calling the base OnStart method will set the initial destination at the target's position.
            base.OnStart();
            angularSpeed = 0;
            // Offsets the seed by moveDistance+1 on each axis, so the plain-follow branch sees a
            // move of at least moveDistance and sets a destination on its first update; e.g.
            // moveDistance 2 gives (3,3,3), about 5.2 long.
            lastTargetPosition = target.Value.transform.position + Vector3.one * (moveDistance.Value + 1);
            
         
        }

        // Follow the target.
        public override TaskStatus OnUpdate()
        {
        	
        	
        	Vector3 targetPos = target.Value.transform.position;
        	
        	
        	if(vPet != null)
        	{
        			
        		if(vPet.followTar == null)
        		{
        			
        			// Only the first entry is checked; a null first entry sends the pet after the
        			// player even if later entries hold items.
        			if(MyGameGolbal.dropItemInFloorArr.Count> 0 && MyGameGolbal.dropItemInFloorArr[0]!=null )
					{
						targetPos = MyGameGolbal.dropItemInFloorArr[0].transform.position;
	        			vPet.goPickItem(MyGameGolbal.dropItemInFloorArr[0]);
	        			
	        			
	        			SetDestination(targetPos);

	        		}else
	        		{
	        			// The pet re-paths only when Util.fromToPlayer for its position is above
	        			// 2.3, so nearby it keeps its current path.
	        			if(Util.fromToPlayer(vPet.transform.position) > 2.3f)
						{
		        			SetDestination(targetPos);
		        		}
	        		}
        			
        			
        				
        		}else
        		{
	        		
	        		SetDestination(targetPos);
        			
        		}
        		
        		
        		
        		//是否上弹或是出汤游戏
				
				if(MyGameGolbal.isGameOver == true || MyGameGolbal.isGuide >0)
				{
					
						Stop();
						vPet.anim.Play("idle");
						hasMoved = false;
					
				}else
				{
						// A path with hasMoved false means movement just began, so the move
						// animation starts once instead of restarting every frame.
						if (HasPath() && !hasMoved)
						{
							if(vPet.prefab_Name == Pet_All_Pb.pet_9 || vPet.prefab_Name == Pet_All_Pb.pet_10)
							{
								// Integer Random.Range excludes 100, so pet_9 and pet_10 play
								// move_action1 on 30 of 100 rolls.
								if(Random.Range(0,100)<30)
								{
									vPet.anim.Play("move_action1");
								}else
								{
									vPet.anim.Play("move");
								}
							}else
							{
								vPet.anim.Play("move");
							}
							
							
							hasMoved = true;
						} else if (!HasPath() && hasMoved)
						{
							Stop();
							hasMoved = false;
							
							
							
							
							// Entries are name,weight pairs split by '|', with idle always first
							// at weight 40; every entry needs a numeric weight or int.Parse
							// throws.
							string actionStr = "idle,40|"+vPet.action_set_str;
							
							
							
							string[] actionArr = actionStr.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
							int[] timeArr = new int[actionArr.Length];
							
						  
						  	
						  	int countTime =0;
						  	for (int i = 0; i < actionArr.Length; i++){
								string action_info = actionArr[i];
								int action_time = int.Parse(action_info.Split(',')[1]);
						  		 countTime+= action_time;
								
								// timeArr holds running totals; e.g. idle,40|jump,20|sit,40 gives
								// 40, 60, 100.
								timeArr[i] = countTime;
						  	}
						  	
						  	
						  	int action_all_time = timeArr[actionArr.Length-1];
						  	
						  	
						  	
						    string curPlayAction = string.Empty;
						  	
							
							// The roll covers 0 to the total inclusive; with those totals, 0–40
							// plays idle, 41–60 jump and 61–100 sit, since a boundary value
							// matches the earlier entry first.
							int preTime= Random.Range(0,action_all_time+1);
							
							for (int i = 0; i < timeArr.Length; i++)
							{
								
								if(i == 0 && preTime<=timeArr[0])
								{
									
									curPlayAction = actionArr[0].Split(',')[0];
									break;
								}else if(i != 0 && preTime>=timeArr[i-1] && preTime <=timeArr[i])
								{
									curPlayAction = actionArr[i].Split(',')[0];
									break;
								}
							}
							
						  	vPet.anim.Play(curPlayAction);
						  	
						}
	        			
						
				}
			
				lastTargetPosition = targetPos;
        		
				
			}else
			{
				
				
        		if(vFollower != null )
        		{
        			// Followers re-path only past 1.5 and, unlike pets, go straight back to idle
        			// when the path ends.
        			if(Util.fromToPlayer(vFollower.transform.position) > 1.5f)
					{
	        			SetDestination(targetPos);
	        		}
        			

					//是否上弹或是出汤游戏
					if(MyGameGolbal.isGameOver == true || MyGameGolbal.isGuide >0)
					{
						
							Stop();
							vFollower.anim.Play("idle");
							hasMoved = false;
						
					}else
					{
							if (HasPath() && !hasMoved)
							{
								vFollower.anim.Play("move");
								hasMoved = true;
							} else if (!HasPath() && hasMoved)
							{

								Stop();
								hasMoved = false;
								vFollower.anim.Play("idle");
							}
		        			
							
					}
					
			
			
	        		lastTargetPosition = targetPos;


 	        	}else
 	        	{
 
 	        	
 	        	 
		             // Plain follow re-paths only after the target moves moveDistance from the
		             // last destination, and clears hasMoved once the agent is within
		             // moveDistance.
		             Vector3 diff = targetPos - lastTargetPosition;
		             // The target has moved if it is further away than the moveDistance time.
		             if (diff.magnitude >= moveDistance.Value) {
		                 SetDestination(targetPos);
		                 lastTargetPosition = targetPos;
		                 hasMoved = true;
		             } else if (hasMoved) {
		                 // Stop moving if the agent is close to the target.
		                 if ((targetPos - transform.position).magnitude < moveDistance.Value) {
		                     hasMoved = false;
		                     lastTargetPosition = targetPos;
		                 }
		             }
 	        }
			}
        	
            return TaskStatus.Running;
        }

        // Reset the public variables
        public override void OnReset()
        {
            base.OnReset();

            target = null;
            moveDistance = 2;
        }
    }
}
