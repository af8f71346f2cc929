/*
 * Moves a monster away from the player for a set time. OnStart takes speed, duration and distance
 * from the monster's settings when speed is unset, then fixes the stop time. OnUpdate re-aims each
 * frame at a point moveDistance beyond the monster's own box, on the line from the player's box.
 * It holds still while the monster attacks or is hurt, and plays idle when the player is in the
 * big-pit area.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement.PolyNav
{
    using BehaviorDesigner.Runtime.Tasks;

    [TaskDescription("Wander using PolyNav.")]
    [TaskCategory("Movement/PolyNav")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}WanderIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=9")]
    public class MonsterFlee : PolyNavMovement
    {
      
		public float moveTime;
		
		public float moveDistance;
		private float stopTime;
		
		V_Monster vMonster;
		
		private Vector3 targetPos;
		
		private Transform box;
		private Transform tarBox;

        public override void OnStart()
        {
        	vMonster = gameObject.GetComponent<V_Monster>();
        	
    
        	box = transform.Find("box");
			tarBox = MyGameGolbal.playerViewJs.box.transform;

        	// A zero speed makes all three flee values come from monsterSpRoot; a nonzero speed
        	// keeps the task's own moveTime and moveDistance as well.
        	if(speed.Value == 0)
        	{
        		speed = vMonster.monsterSpRoot.flee_speed;
    			moveTime = vMonster.monsterSpRoot.flee_time;
    			moveDistance = vMonster.monsterSpRoot.flee_distance;
        	}
			
            base.OnStart();
			
			// This runs after the values above are chosen; e.g. Time.time 10 and moveTime 3 ends
			// the flee on the first free update after 13.
			stopTime = Time.time + moveTime;
        }

        public override TaskStatus OnUpdate()
        {
        	
        	if(vMonster == null)
        	{
        		return TaskStatus.Success;
        	}
        	
        	if(vMonster.is999WaveMonster)
        	{
        		return TaskStatus.Success;
        	}
        	
        	// The stop time keeps counting while attacking or hurt, so the flee may end at once
        	// after either state ends.
        	if(vMonster.isAttacking == false && vMonster.isHurting == false)
        	{
       
				
        		if (Time.time > stopTime) {
					return TaskStatus.Success;
				}
        		
        		
        		AnimatorStateInfo curAnimatorStateInfo = vMonster.anim.GetCurrentAnimatorStateInfo(0);
				
				if(MyGameGolbal.playerObj.getCurAreaType() != Player_in_area_type.map_1_big_pit)
				{
					if(!curAnimatorStateInfo.IsName("move"))
					{
						vMonster.anim.Play("move");
					}
					SetDestination(Target(),true);

				}else
				{
					if(!curAnimatorStateInfo.IsName("idle"))
					{
						vMonster.anim.Play("idle");
					}
				}
				


        	}
        	
            return TaskStatus.Running;

        }
		
		
        private Vector3 Target()
        {
	        
	        // Example: box at (0,0,0), player box at (3,4,0), moveDistance 5 gives
	        // (-0.6,-0.8,0)*5, so the target is (-3,-4,0).
	        return box.position + (box.position - tarBox.position).normalized * moveDistance;
			}
		
		
    }
}
