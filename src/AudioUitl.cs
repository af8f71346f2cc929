/*
 * Maps game events to sound-clip names and plays them through AudioController.Play. It also keeps
 * a static dictionary of audio-controller prefabs instantiated by name. loadSoundControl fills
 * that dictionary and parents each new object under MyGameGolbal.curVMapService_Main, so that
 * object must exist first; unloadAllSoundControl destroys every stored object and empties the
 * dictionary. Each per-event method runs its Monster_All_Pb or Destroy_All_Pb value (or an item
 * name) through an if/else chain in which the first matching branch wins, and unmatched values
 * play nothing except in dropPlay. The monster appearance, hurt, death and attack methods first
 * check MyGameGolbal.playerObj.getCurMapId() against 999 to suppress or thin out their sounds, and
 * the hurt method delays one clip through the shared Chronos timeline.
 */
using System;
using System.Collections.Generic;
using Chronos;
using UnityEngine;

public static class AudioUitl
{
	/// <summary>
	/// Only record of the controller objects loaded so far, keyed by the same sound name used to
	/// build the prefab path. loadSoundControl adds to it and unloadAllSoundControl destroys and
	/// clears it. Because it is static, its entries outlive any single caller until
	/// unloadAllSoundControl runs.
	/// </summary>
	public static Dictionary<string, UnityEngine.GameObject> load_sound_arr = new Dictionary<string, UnityEngine.GameObject>();

	/// <summary>
	/// Loads a named audio-controller prefab at most once. A second call with the same name finds
	/// the key and does nothing, so callers can request a sound set repeatedly without creating
	/// duplicate objects.
	/// </summary>
	public static void loadSoundControl(string sound_name){
		// The loop scans every key for an exact, case-sensitive match and stops at the first hit.
		// It gives the same answer as load_sound_arr.ContainsKey(sound_name).
		bool isHave = false;
		foreach(KeyValuePair<string, UnityEngine.GameObject> kvp in load_sound_arr){
			if(kvp.Key == sound_name){
				isHave = true;
				break;
			}
		}
		// Only a name that is not yet present gets instantiated, which also keeps the Add below
		// from throwing on a duplicate key.
		if(! isHave){
			// The Resources path is the fixed folder prefix followed by the name, so "rain" loads
			// "LoadPrefab/sound/bg/@AudioController_rain". If nothing exists at that path,
			// Resources.Load returns null and Instantiate throws, so the dictionary is left
			// unchanged.
			GameObject soundObj = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("LoadPrefab/sound/bg/@AudioController_" + sound_name));
			// Parenting ties the new object to the current map service's transform. That global
			// must be set before this call, or reading its transform throws.
			soundObj.transform.SetParent(MyGameGolbal.curVMapService_Main.transform);
			// Setting the position after parenting places the object exactly at the parent's
			// origin rather than keeping its world placement.
			soundObj.transform.localPosition = UnityEngine.Vector3.zero;
			// Recording the object here is what lets the scan above skip it next time and lets
			// unloadAllSoundControl find it later.
			load_sound_arr.Add(sound_name, soundObj);
		}
	}

	/// <summary>
	/// Releases every controller created by loadSoundControl and resets the cache, so the next load
	/// of any name instantiates it again. On an empty dictionary it does nothing.
	/// </summary>
	public static void unloadAllSoundControl(){
		foreach(KeyValuePair<string, UnityEngine.GameObject> kvp in load_sound_arr){
			// Destroying an object does not modify the dictionary, so the foreach stays valid.
			// Unity carries out the destroy at the end of the frame, not at once.
			UnityEngine.Object.Destroy(kvp.Value);
		}
		// Clearing happens after the loop because changing a Dictionary while enumerating it
		// throws.
		load_sound_arr.Clear();
	}


	public static void unloadSoundControl(string sound_name = "null"){
	}

	/// <summary>
	/// Plays one appearance sound for a spawning monster type. Types with no branch, such as boss1,
	/// boss2 or flower, stay silent.
	/// </summary>
	public static void monsterCallPlay(Monster_All_Pb prefab_Name) {
		
		// On map id 999 appearance sounds are dropped entirely, unlike the hurt, death and attack
		// methods, which still play some of the time there.
		if(MyGameGolbal.playerObj.getCurMapId() == 999){
			return;
		}

		// Twenty humanoid types share one entry voice. For example, police2 matches here and plays
		// "walk_call_ren", and the remaining branches are never tested because the chain stops at
		// the first match.
		if(prefab_Name == Monster_All_Pb.normal ||
			prefab_Name == Monster_All_Pb.peopleA ||
			prefab_Name == Monster_All_Pb.peopleB ||
			prefab_Name == Monster_All_Pb.worker ||
			prefab_Name == Monster_All_Pb.fat ||
			prefab_Name == Monster_All_Pb.worker2 ||
			prefab_Name == Monster_All_Pb.soldier ||
			prefab_Name == Monster_All_Pb.police ||
			prefab_Name == Monster_All_Pb.police2 ||
			prefab_Name == Monster_All_Pb.white ||
			prefab_Name == Monster_All_Pb.hunter ||
			prefab_Name == Monster_All_Pb.teacher || 
			prefab_Name == Monster_All_Pb.firemen ||
			prefab_Name == Monster_All_Pb.china ||
			prefab_Name == Monster_All_Pb.half_monster ||
			prefab_Name == Monster_All_Pb.head_monster_near ||
			prefab_Name == Monster_All_Pb.head_monster_shoot ||
			prefab_Name == Monster_All_Pb.rpg_monster_near ||
			prefab_Name == Monster_All_Pb.rpg_monster_shoot ||
			prefab_Name == Monster_All_Pb.shield_monster) {

			// 怪物：人 - 出场声
			AudioController.Play("walk_call_ren");

		} else if(prefab_Name == Monster_All_Pb.dog) {

			// 怪物：小狗 - 出场声
			AudioController.Play("dog_idle");

		} else if(prefab_Name == Monster_All_Pb.dog2) {

			// 怪物：大狗 - 出场声
			AudioController.Play("dog2_appear");

		} else if(prefab_Name == Monster_All_Pb.flyBat || prefab_Name == Monster_All_Pb.fly1) {

			// 怪物：蝙蝠 - 出场声
			AudioController.Play("flybat_idle");

		} else if (prefab_Name == Monster_All_Pb.bear || prefab_Name == Monster_All_Pb.bear_for_spawn) {

			// 怪物：熊 - 出场声
			AudioController.Play("bear_appear");
		
		} else if (prefab_Name == Monster_All_Pb.boy) {

			// 怪物：男 - 出场声
			AudioController.Play("boy_appear");
		
		} else if (prefab_Name == Monster_All_Pb.girl) {

			// 怪物：女 - 出场声
			AudioController.Play("girl_appear");
		
		} else if (prefab_Name == Monster_All_Pb.pig || prefab_Name == Monster_All_Pb.pig_for_spawn) {

			// 怪物：猪 - 出场声
			AudioController.Play("pig_appear");
		
		} else if (prefab_Name == Monster_All_Pb.mouse) {

			// 怪物：鼠 - 出场声
			AudioController.Play("bug_appear");
		
		} else if (prefab_Name == Monster_All_Pb.bug1 || prefab_Name == Monster_All_Pb.bug1_B) {

			// 怪物：虫1 - 出场声
			AudioController.Play("bug1_appear");
		
		} else if (prefab_Name == Monster_All_Pb.bug2 || prefab_Name == Monster_All_Pb.bug_ci) {

			// 怪物：虫2 + 虫刺 - 出场声
			AudioController.Play("bug2_appear");
		
		} else if (prefab_Name == Monster_All_Pb.bug3) {

			// 怪物：虫3 - 出场声
			AudioController.Play("bug3_appear");
		
		} else if (prefab_Name == Monster_All_Pb.dust_monster) {

			// 怪物：尘土 - 出场声
			AudioController.Play("dust_monster_appear");
		
		} else if (prefab_Name == Monster_All_Pb.snake) {

			// 怪物：蛇 - 出场声
			AudioController.Play("snake_appear");
		
		} else if (prefab_Name == Monster_All_Pb.white_bug || prefab_Name == Monster_All_Pb.white_bug_for_spawn) {

			// 怪物：村民 - 出场声
			AudioController.Play("white_bug_appear");
		
		} else if (prefab_Name == Monster_All_Pb.nurse) {

			// 怪物：护士 - 出场声
			AudioController.Play("nurse_appear");
		
		} else if (prefab_Name == Monster_All_Pb.womanA) {
			
			// 怪物：女人A - 出场声
			AudioController.Play("woman_appear");
		
		} else if (prefab_Name == Monster_All_Pb.womanB) {
			
			// 怪物：女人B - 出场声
			AudioController.Play("womanB_appear");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing1 || prefab_Name == Monster_All_Pb.yi_xing1_for_spawn 
			|| prefab_Name == Monster_All_Pb.yi_xing1_for_boss3_spawn || prefab_Name == Monster_All_Pb.boss3) {

			// 怪物：异形1 - 出场声
			AudioController.Play("yixing_appear");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing2 || prefab_Name == Monster_All_Pb.yi_xing2_for_spawn || prefab_Name == Monster_All_Pb.boss5) {

			// 怪物：异形2 - 出场声
			AudioController.Play("yi_xing2_appear");
		
		} else if (prefab_Name == Monster_All_Pb.wuya) {

			// 怪物：乌鸦 - 出场声
			AudioController.Play("wuya_appear");
		
		} else if (prefab_Name == Monster_All_Pb.monkey || prefab_Name == Monster_All_Pb.monkey_mini || prefab_Name == Monster_All_Pb.monkey_for_spawn) {

			// 怪物：猴子 - 出场声
			AudioController.Play("monkey_appear");
		
		} else if (prefab_Name == Monster_All_Pb.zhang_yu_guai) {

			// 怪物：章鱼 - 出场声
			AudioController.Play("zhang_yu_appear");
		
		} else if (prefab_Name == Monster_All_Pb.robot1) {

			// 怪物：机器人 - 出场声
			AudioController.Play("robot_1_appear");
		
		} else if (prefab_Name == Monster_All_Pb.ruan_ni_guai_1 || prefab_Name == Monster_All_Pb.ruan_ni_guai_2 
			|| prefab_Name == Monster_All_Pb.ruan_ni_guai_3 || prefab_Name == Monster_All_Pb.ruan_ni_guai_4) {

			// 怪物：软泥怪 - 出场声
			AudioController.Play("ruan_ni_guai_appear");
		
		} else if (prefab_Name == Monster_All_Pb.bee) {

			// 怪物：蜜蜂 - 出场声
			AudioController.Play("bee_appear");
		
		} else if (prefab_Name == Monster_All_Pb.fly2) {

			// 怪物：飞机 - 出场声
			AudioController.Play("fly2_appear");
		
		} else if (prefab_Name == Monster_All_Pb.tank) {

			// 怪物：坦克 - 出场声
			AudioController.Play("tank_appear");
		
		} else if (prefab_Name == Monster_All_Pb.fort) {

			// 怪物：炮台 - 出场声
			AudioController.Play("fort_appear");
		
		} else if (prefab_Name == Monster_All_Pb.set_boom_monster) {

			// 怪物：布雷 - 出场声
			AudioController.Play("set_boom_appear");
		
		}
			
	}

	/// <summary>
	/// Plays up to three things for a monster taking damage: an impact clip picked by the
	/// attacker's tag for the nine heavy types listed first, a delayed blood clip for all other
	/// types, and then a per-type voice clip that needs an attacker. For example, a pig hit by an
	/// object tagged "bullet_tag" schedules "monster_hurt_fly_blood" and immediately plays
	/// "pig_hurt".
	/// </summary>
	public static void playMonsterHurtAudio(Monster_All_Pb prefab_Name, GameObject atkObj = null) {
		
		// Random.Range with int arguments returns 0 to 99, with the upper bound excluded. Values 0
		// through 79 return early, so on map 999 about one call in five goes on to play anything.
		// On other maps the random draw is skipped because && short-circuits.
		if(MyGameGolbal.playerObj.getCurMapId() == 999 && UnityEngine.Random.Range(0,100) < 80){
			return;
		}

		// These nine types get an attacker-dependent impact sound instead of the blood sound.
		// playMonsterDeadAudio uses the same nine types to decide who skips the "hand_shoot" clip.
		if(prefab_Name == Monster_All_Pb.boss1 || prefab_Name == Monster_All_Pb.robot1 || prefab_Name == Monster_All_Pb.dog2
			|| prefab_Name == Monster_All_Pb.boss9 || prefab_Name == Monster_All_Pb.boss7
			|| prefab_Name == Monster_All_Pb.fly2 || prefab_Name == Monster_All_Pb.tank
			|| prefab_Name == Monster_All_Pb.fort || prefab_Name == Monster_All_Pb.set_boom_monster) {
			
			// Each branch checks atkObj for null before reading its tag. A null attacker or any
			// tag other than the two listed plays no impact sound.
			if(atkObj != null && atkObj.tag == "player_near_tag"){
				AudioController.Play("destroy_near_hurt_normal");
			}else if(atkObj != null && atkObj.tag == "bullet_tag"){
				AudioController.Play("tie_gun_hurt");
			}
		
		} else {

			// The blood clip is scheduled 0.12 seconds ahead on the shared Chronos timeline, so it
			// follows that timeline's time rather than firing immediately. It is scheduled even
			// when atkObj is null, because the null check comes after this block.
			MyGameGolbal.globalTimeline.Plan (0.12f, delegate {
	           	AudioController.Play ("monster_hurt_fly_blood");
	        });
			
		}
		
		// The per-type voice below needs an attacker. Calls made without one only ever produce the
		// impact or blood sound above.
		if(atkObj == null) {
			return;
		}

		// This chain runs independently of the first block. A type in both, such as dog2 or
		// robot1, can play two clips: dog2 hit by an object tagged "player_near_tag" plays
		// "destroy_near_hurt_normal" and then "dog_hurt".
		if(prefab_Name == Monster_All_Pb.normal ||
			prefab_Name == Monster_All_Pb.peopleA ||
			prefab_Name == Monster_All_Pb.peopleB ||
			prefab_Name == Monster_All_Pb.worker ||
			prefab_Name == Monster_All_Pb.fat ||
			prefab_Name == Monster_All_Pb.worker2 ||
			prefab_Name == Monster_All_Pb.soldier ||
			prefab_Name == Monster_All_Pb.police ||
			prefab_Name == Monster_All_Pb.police2 ||
			prefab_Name == Monster_All_Pb.white ||
			prefab_Name == Monster_All_Pb.hunter ||
			prefab_Name == Monster_All_Pb.teacher || 
			prefab_Name == Monster_All_Pb.firemen ||
			prefab_Name == Monster_All_Pb.china ||
			prefab_Name == Monster_All_Pb.half_monster ||
			prefab_Name == Monster_All_Pb.head_monster_near ||
			prefab_Name == Monster_All_Pb.head_monster_shoot ||
			prefab_Name == Monster_All_Pb.rpg_monster_near ||
			prefab_Name == Monster_All_Pb.rpg_monster_shoot ||
			prefab_Name == Monster_All_Pb.shield_monster) {

			// 怪物：人 - 受伤声
			AudioController.Play("monster_hurt_ren");

		} else if(prefab_Name == Monster_All_Pb.dog || prefab_Name == Monster_All_Pb.dog2) {

			// 怪物：小狗大狗 - 受伤声
			AudioController.Play("dog_hurt");

		} else if(prefab_Name == Monster_All_Pb.flyBat || prefab_Name == Monster_All_Pb.fly1) {

			// 怪物：蝙蝠 - 受伤声
			AudioController.Play("flybat_hurt");

		} else if (prefab_Name == Monster_All_Pb.bear || prefab_Name == Monster_All_Pb.bear_for_spawn) {

			// 怪物：熊 - 受伤声
			AudioController.Play("bear_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.boy) {

			// 怪物：男 - 受伤声
			AudioController.Play("boy_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.girl) {

			// 怪物：女 - 受伤声
			AudioController.Play("girl_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.pig || prefab_Name == Monster_All_Pb.pig_for_spawn) {

			// 怪物：猪 - 受伤声
			AudioController.Play("pig_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.bug1 || prefab_Name == Monster_All_Pb.bug1_B || prefab_Name == Monster_All_Pb.mouse) {

			// 怪物：虫1虫0 - 受伤声
			AudioController.Play("bug_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.bug2 || prefab_Name == Monster_All_Pb.bug_ci) {

			// 怪物：虫2 - 受伤声
			AudioController.Play("bug2_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.bug3) {

			// 怪物：虫3 - 受伤声
			AudioController.Play("bug3_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.dust_monster) {

			// 怪物：尘土 - 受伤声
			AudioController.Play("dust_monster_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.snake) {

			// 怪物：蛇 - 受伤声
			AudioController.Play("snake_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.white_bug || prefab_Name == Monster_All_Pb.white_bug_for_spawn) {

			// 怪物：村民 - 受伤声
			AudioController.Play("white_bug_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.nurse) {

			// 怪物：护士 - 受伤声
			AudioController.Play("nurse_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.womanA) {
			
			// 怪物：女人A - 受伤声
			AudioController.Play("woman_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.womanB) {
			
			// 怪物：女人B - 受伤声
			AudioController.Play("womanB_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing1 || prefab_Name == Monster_All_Pb.yi_xing1_for_spawn 
			|| prefab_Name == Monster_All_Pb.yi_xing1_for_boss3_spawn || prefab_Name == Monster_All_Pb.boss3) {

			// 怪物：异形1 - 受伤声
			AudioController.Play("yixing_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing2 || prefab_Name == Monster_All_Pb.yi_xing2_for_spawn || prefab_Name == Monster_All_Pb.boss5) {

			// 怪物：异形2 - 受伤声
			AudioController.Play("yi_xing2_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.wuya) {

			// 怪物：乌鸦 - 受伤声
			AudioController.Play("wuya_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.monkey || prefab_Name == Monster_All_Pb.monkey_mini || prefab_Name == Monster_All_Pb.monkey_for_spawn) {

			// 怪物：猴子 - 受伤声
			AudioController.Play("monkey_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.zhang_yu_guai) {

			// 怪物：章鱼 - 受伤声
			AudioController.Play("zhang_yu_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.robot1) {

			// 怪物：机器人 - 受伤声
			AudioController.Play("robot_1_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.ruan_ni_guai_1 || prefab_Name == Monster_All_Pb.ruan_ni_guai_2 
			|| prefab_Name == Monster_All_Pb.ruan_ni_guai_3 || prefab_Name == Monster_All_Pb.ruan_ni_guai_4) {

			// 怪物：软泥怪 - 受伤声
			AudioController.Play("ruan_ni_guai_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.bee) {

			// 怪物：蜜蜂 - 受伤声
			AudioController.Play("bee_hurt");
		
		}

	}

	/// <summary>
	/// Plays a death sound chosen by monster type, then a second "hand_shoot" clip for every type
	/// outside the nine heavy types. For example, snake plays "snake_dead" and then "hand_shoot",
	/// while tank plays only "tank_dead".
	/// </summary>
	public static void playMonsterDeadAudio(Monster_All_Pb prefab_Name) {
		
		// Same map-999 thinning as the hurt method: 80 of the 100 possible draws return early.
		if(MyGameGolbal.playerObj.getCurMapId() == 999 && UnityEngine.Random.Range(0,100) < 80){
			return;
		}
		
		// First match wins. Several types share a clip: dog and dog2 both play "dog_dead", and
		// boss2 and boss8 both play "boss2_dead".
		if(prefab_Name == Monster_All_Pb.normal ||
			prefab_Name == Monster_All_Pb.peopleA ||
			prefab_Name == Monster_All_Pb.peopleB ||
			prefab_Name == Monster_All_Pb.worker ||
			prefab_Name == Monster_All_Pb.fat ||
			prefab_Name == Monster_All_Pb.worker2 ||
			prefab_Name == Monster_All_Pb.soldier ||
			prefab_Name == Monster_All_Pb.police ||
			prefab_Name == Monster_All_Pb.police2 ||
			prefab_Name == Monster_All_Pb.white ||
			prefab_Name == Monster_All_Pb.hunter ||
			prefab_Name == Monster_All_Pb.teacher || 
			prefab_Name == Monster_All_Pb.firemen ||
			prefab_Name == Monster_All_Pb.china ||
			prefab_Name == Monster_All_Pb.half_monster ||
			prefab_Name == Monster_All_Pb.head_monster_near ||
			prefab_Name == Monster_All_Pb.head_monster_shoot ||
			prefab_Name == Monster_All_Pb.rpg_monster_near ||
			prefab_Name == Monster_All_Pb.rpg_monster_shoot ||
			prefab_Name == Monster_All_Pb.shield_monster) {

			// 怪物：人 - 死亡声
			AudioController.Play("monster_dead_ren");

		} else if(prefab_Name == Monster_All_Pb.dog || prefab_Name == Monster_All_Pb.dog2) {

			// 怪物：小狗大狗 - 死亡声
			AudioController.Play("dog_dead");

		} else if(prefab_Name == Monster_All_Pb.flyBat || prefab_Name == Monster_All_Pb.fly1) {

			// 怪物：蝙蝠 - 死亡声
			AudioController.Play("flybat_dead");

		} else if(prefab_Name == Monster_All_Pb.boss1) {

			// 怪物：boss1 - 死亡声
			AudioController.Play("boss1_dead");

		} else if(prefab_Name == Monster_All_Pb.boss2 || prefab_Name == Monster_All_Pb.boss8) {

			// 怪物：boss2 - 死亡声
			AudioController.Play("boss2_dead");
		
		} else if(prefab_Name == Monster_All_Pb.boss4) {

			// 怪物：boss4 - 死亡声
			AudioController.Play("boss4_dead");

		} else if(prefab_Name == Monster_All_Pb.boss6) {

			// 怪物：boss6 - 死亡声
			AudioController.Play("boss_4_dead");

		} else if(prefab_Name == Monster_All_Pb.boss7) {

			// 怪物：boss7 - 死亡声
			AudioController.Play("boss_1_dead");

		} else if(prefab_Name == Monster_All_Pb.bear || prefab_Name == Monster_All_Pb.bear_for_spawn) {

			// 怪物：bear - 死亡声
			AudioController.Play("bear_dead");
		
		} else if (prefab_Name == Monster_All_Pb.boy) {

			// 怪物：男 - 死亡声
			AudioController.Play("boy_dead");
		
		} else if (prefab_Name == Monster_All_Pb.girl) {

			// 怪物：女 - 死亡声
			AudioController.Play("girl_dead");
		
		} else if (prefab_Name == Monster_All_Pb.pig || prefab_Name == Monster_All_Pb.pig_for_spawn) {

			// 怪物：猪 - 死亡声
			AudioController.Play("pig_dead");
		
		} else if (prefab_Name == Monster_All_Pb.bug1 || prefab_Name == Monster_All_Pb.bug1_B || prefab_Name == Monster_All_Pb.mouse) {

			// 怪物：虫1虫0 - 死亡声
			AudioController.Play("bug_dead");
		
		} else if (prefab_Name == Monster_All_Pb.bug2 || prefab_Name == Monster_All_Pb.bug_ci) {

			// 怪物：虫2 - 死亡声
			AudioController.Play("bug2_dead");
		
		} else if (prefab_Name == Monster_All_Pb.bug3) {

			// 怪物：虫3 - 死亡声
			AudioController.Play("bug3_dead");
		
		} else if (prefab_Name == Monster_All_Pb.dust_monster) {

			// 怪物：尘土 - 死亡声
			AudioController.Play("dust_monster_dead");
		
		} else if (prefab_Name == Monster_All_Pb.snake) {

			// 怪物：蛇 - 死亡声
			AudioController.Play("snake_dead");
		
		} else if (prefab_Name == Monster_All_Pb.white_bug || prefab_Name == Monster_All_Pb.white_bug_for_spawn) {

			// 怪物：村民 - 死亡声
			AudioController.Play("white_bug_dead");
		
		} else if (prefab_Name == Monster_All_Pb.nurse) {

			// 怪物：护士 - 死亡声
			AudioController.Play("nurse_dead");
		
		} else if (prefab_Name == Monster_All_Pb.womanA) {
			
			// 怪物：女人A - 死亡声
			AudioController.Play("woman_dead");
		
		} else if (prefab_Name == Monster_All_Pb.womanB) {
			
			// 怪物：女人B - 死亡声
			AudioController.Play("womanB_dead");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing1 || prefab_Name == Monster_All_Pb.yi_xing1_for_spawn 
			|| prefab_Name == Monster_All_Pb.yi_xing1_for_boss3_spawn || prefab_Name == Monster_All_Pb.boss3) {

			// 怪物：异形1 - 死亡声
			AudioController.Play("yixing_dead");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing2 || prefab_Name == Monster_All_Pb.yi_xing2_for_spawn || prefab_Name == Monster_All_Pb.boss5) {

			// 怪物：异形2 - 死亡声
			AudioController.Play("yi_xing2_dead");
		
		} else if (prefab_Name == Monster_All_Pb.wuya) {

			// 怪物：乌鸦 - 死亡声
			AudioController.Play("wuya_dead");
		
		} else if (prefab_Name == Monster_All_Pb.jia_chong_for_spawn) {

			// 怪物：机甲召唤怪 - 受击声
			AudioController.Play("boss4_hurt");
		
		} else if (prefab_Name == Monster_All_Pb.monkey || prefab_Name == Monster_All_Pb.monkey_mini || prefab_Name == Monster_All_Pb.monkey_for_spawn) {

			// 怪物：monkey - 死亡声
			AudioController.Play("monkey_dead");
		
		} else if (prefab_Name == Monster_All_Pb.zhang_yu_guai) {

			// 怪物：章鱼 - 死亡声
			AudioController.Play("zhang_yu_dead");
		
		} else if (prefab_Name == Monster_All_Pb.robot1) {

			// 怪物：机器人 - 死亡声
			AudioController.Play("robot_1_dead");
		
		} else if (prefab_Name == Monster_All_Pb.ruan_ni_guai_1 || prefab_Name == Monster_All_Pb.ruan_ni_guai_2 
			|| prefab_Name == Monster_All_Pb.ruan_ni_guai_3 || prefab_Name == Monster_All_Pb.ruan_ni_guai_4) {

			// 怪物：软泥怪 - 死亡声
			AudioController.Play("ruan_ni_guai_dead");
		
		} else if (prefab_Name == Monster_All_Pb.bee) {

			// 怪物：蜜蜂 - 死亡声
			AudioController.Play("bee_dead");
		
		} else if (prefab_Name == Monster_All_Pb.flower) {

			// 怪物：食人花 - 死亡声
			AudioController.Play("flower_dead");
		
		} else if (prefab_Name == Monster_All_Pb.fly2) {

			// 怪物：飞机 - 死亡声
			AudioController.Play("fly2_dead");
		
		} else if (prefab_Name == Monster_All_Pb.tank) {

			// 怪物：坦克 - 死亡声
			AudioController.Play("tank_dead");
		
		} else if (prefab_Name == Monster_All_Pb.fort || prefab_Name == Monster_All_Pb.boss9_for_spawn) {

			// 怪物：炮台 - 死亡声
			AudioController.Play("fort_dead");
		
		} else if (prefab_Name == Monster_All_Pb.set_boom_monster) {

			// 怪物：布雷 - 死亡声
			AudioController.Play("set_boom_dead");
		
		}

		// This runs after the chain whether or not a death clip matched. Types with no death
		// branch, such as boss2_for_spawn, still reach this check, and any type other than the
		// nine excluded here hears "hand_shoot".
		if(prefab_Name != Monster_All_Pb.boss1 && prefab_Name != Monster_All_Pb.robot1 && prefab_Name != Monster_All_Pb.dog2
			&& prefab_Name != Monster_All_Pb.boss9 && prefab_Name != Monster_All_Pb.boss7
			&& prefab_Name != Monster_All_Pb.fly2 && prefab_Name != Monster_All_Pb.tank
			&& prefab_Name != Monster_All_Pb.fort && prefab_Name != Monster_All_Pb.set_boom_monster) {

			// 怪物 - 手枪掉地声
			AudioController.Play("hand_shoot");

		}
	}

	/// <summary>
	/// Plays a melee or general attack sound by monster type. Ranged shots use
	/// playMonsterShootAttackAudio instead.
	/// </summary>
	public static void playMonsterAttackAudio(Monster_All_Pb prefab_Name) {
		
		// Same 80-in-100 early return on map 999 as the hurt and death methods.
		if(MyGameGolbal.playerObj.getCurMapId() == 999 && UnityEngine.Random.Range(0,100) < 80){
			return;
		}
		
		// This humanoid group leaves out hunter, which gets its own "hunter_attack_1" branch
		// below, and firemen and shield_monster, which match no branch in this method and so stay
		// silent.
		if(prefab_Name == Monster_All_Pb.normal ||
			prefab_Name == Monster_All_Pb.peopleA ||
			prefab_Name == Monster_All_Pb.peopleB ||
			prefab_Name == Monster_All_Pb.worker ||
			prefab_Name == Monster_All_Pb.fat ||
			prefab_Name == Monster_All_Pb.worker2 ||
			prefab_Name == Monster_All_Pb.soldier ||
			prefab_Name == Monster_All_Pb.police ||
			prefab_Name == Monster_All_Pb.police2 ||
			prefab_Name == Monster_All_Pb.white ||
			prefab_Name == Monster_All_Pb.teacher || 
			prefab_Name == Monster_All_Pb.china ||
			prefab_Name == Monster_All_Pb.head_monster_near ||
			prefab_Name == Monster_All_Pb.head_monster_shoot ||
			prefab_Name == Monster_All_Pb.rpg_monster_near ||
			prefab_Name == Monster_All_Pb.rpg_monster_shoot ||
			prefab_Name == Monster_All_Pb.half_monster) {

			// All seventeen types in this group share the one attack clip.
			AudioController.Play("monster_attack_ren");

		} else if(prefab_Name == Monster_All_Pb.dog || prefab_Name == Monster_All_Pb.dog2) {

			// 怪物：小狗大狗 - 攻击声
			AudioController.Play("dog_attack");

		} else if(prefab_Name == Monster_All_Pb.flyBat || prefab_Name == Monster_All_Pb.fly1) {

			// 怪物：蝙蝠 - 攻击声
			AudioController.Play("flybat_attack");

		} else if(prefab_Name == Monster_All_Pb.hunter) {

			// 怪物：猎人 - 攻击声
			AudioController.Play("hunter_attack_1");

		} else if(prefab_Name == Monster_All_Pb.boss1) {

			// 怪物：boss1 - 攻击声
			AudioController.Play("boss1_attack");

		} else if(prefab_Name == Monster_All_Pb.boss2) {

			// 怪物：boss2 - 攻击声
			AudioController.Play("boss2_attack");
		
		} else if(prefab_Name == Monster_All_Pb.boss6) {

			// 怪物：boss6 - 攻击声
			AudioController.Play("boss6_attack");
		
		} else if(prefab_Name == Monster_All_Pb.boss7) {

			// 怪物：boss7 - 攻击声
			AudioController.Play("boss_7_attack");
		
		} else if(prefab_Name == Monster_All_Pb.boss8 || prefab_Name == Monster_All_Pb.boss8_for_spawn) {

			// 怪物：boss8 - 攻击声
			AudioController.Play("boss_8_attack");
		
		} else if(prefab_Name == Monster_All_Pb.bear || prefab_Name == Monster_All_Pb.bear_for_spawn) {

			// 怪物：bear - 攻击声
			AudioController.Play("bear_attack");
		
		} else if (prefab_Name == Monster_All_Pb.boy) {

			// 怪物：男 - 攻击声
			AudioController.Play("boy_attack");
		
		} else if (prefab_Name == Monster_All_Pb.girl) {

			// 怪物：女 - 攻击声
			AudioController.Play("girl_attack");
		
		} else if (prefab_Name == Monster_All_Pb.pig || prefab_Name == Monster_All_Pb.pig_for_spawn) {

			// 怪物：猪 - 攻击声
			AudioController.Play("pig_attack");
		
		} else if (prefab_Name == Monster_All_Pb.bug1 || prefab_Name == Monster_All_Pb.bug1_B || prefab_Name == Monster_All_Pb.mouse) {

			// 怪物：虫1虫0 - 攻击声
			AudioController.Play("bug_attack");
		
		} else if (prefab_Name == Monster_All_Pb.bug2 || prefab_Name == Monster_All_Pb.bug_ci) {

			// 怪物：虫2 - 攻击声
			AudioController.Play("bug2_attack");
		
		} else if (prefab_Name == Monster_All_Pb.bug3) {

			// 怪物：虫3 - 攻击声
			AudioController.Play("bug3_attack");
		
		} else if (prefab_Name == Monster_All_Pb.dust_monster) {

			// 怪物：尘土 - 攻击声
			AudioController.Play("dust_monster_attack");
		
		} else if (prefab_Name == Monster_All_Pb.snake) {

			// 怪物：蛇 - 攻击声
			AudioController.Play("snake_attack");
		
		} else if (prefab_Name == Monster_All_Pb.white_bug || prefab_Name == Monster_All_Pb.white_bug_for_spawn) {

			// 怪物：村民 - 攻击声
			AudioController.Play("white_bug_attack");
		
		} else if (prefab_Name == Monster_All_Pb.nurse) {

			// 怪物：护士 - 攻击声
			AudioController.Play("nurse_attack");
		
		} else if (prefab_Name == Monster_All_Pb.womanA) {
			
			// 怪物：女人A - 攻击声
			AudioController.Play("woman_attack");
		
		} else if (prefab_Name == Monster_All_Pb.womanB) {
			
			// 怪物：女人B - 攻击声
			AudioController.Play("womanB_attacking");
		
		} else if (prefab_Name == Monster_All_Pb.yi_xing1 || prefab_Name == Monster_All_Pb.yi_xing1_for_spawn 
			|| prefab_Name == Monster_All_Pb.yi_xing1_for_boss3_spawn || prefab_Name == Monster_All_Pb.boss3) {

			// 怪物：异形1 - 攻击声
			AudioController.Play("yixing_attack");
		
		} else if (prefab_Name == Monster_All_Pb.wuya) {

			// 怪物：乌鸦 - 攻击声
			AudioController.Play("wuya_attack");
		
		} else if (prefab_Name == Monster_All_Pb.jia_chong_for_spawn || prefab_Name == Monster_All_Pb.boss4) {

			// 怪物：机甲 - 攻击声
			AudioController.Play("boss4_attack");
		
		} else if (prefab_Name == Monster_All_Pb.monkey || prefab_Name == Monster_All_Pb.monkey_mini || prefab_Name == Monster_All_Pb.monkey_for_spawn) {

			// 怪物：monkey - 攻击声
			AudioController.Play("monkey_attack");
		
		} else if (prefab_Name == Monster_All_Pb.zhang_yu_guai) {

			// 怪物：章鱼 - 攻击声
			AudioController.Play("zhang_yu_attack");
		
		} else if (prefab_Name == Monster_All_Pb.robot1) {

			// 怪物：机器人 - 攻击声
		
		} else if (prefab_Name == Monster_All_Pb.ruan_ni_guai_1 || prefab_Name == Monster_All_Pb.ruan_ni_guai_2 
			|| prefab_Name == Monster_All_Pb.ruan_ni_guai_3 || prefab_Name == Monster_All_Pb.ruan_ni_guai_4) {

			// 怪物：软泥怪 - 攻击声
			AudioController.Play("ruan_ni_guai_attack");
		
		} else if (prefab_Name == Monster_All_Pb.flower) {

			// 怪物：食人花 - 攻击声
			AudioController.Play("flower_attack");
		
		}

	}

	/// <summary>
	/// Plays the ranged-attack sound for a shooting monster. This method has no map-999 check, so a
	/// matching type always plays here. Robot1's attack clip is played only here, because its
	/// branch in playMonsterAttackAudio plays nothing.
	/// </summary>
	public static void playMonsterShootAttackAudio(Monster_All_Pb prefab_Name) {
		// Flying and insect shooters share "flybat_shoot", and the four ruan_ni_guai types below
		// reuse that same clip. zhang_yu_guai reuses the clip from its melee branch.
		if(prefab_Name == Monster_All_Pb.flyBat || prefab_Name == Monster_All_Pb.fly1 
			|| prefab_Name == Monster_All_Pb.bug3 || prefab_Name == Monster_All_Pb.bee) {

			// 怪物：蝙蝠 - 攻击声
			AudioController.Play("flybat_shoot");

		}  else if(prefab_Name == Monster_All_Pb.police  || prefab_Name == Monster_All_Pb.police2) {

			// 怪物：警察 - 开枪声
			AudioController.Play("police_shoot");

		} else if(prefab_Name == Monster_All_Pb.hunter ) {

			// 怪物：猎人 - 射击声
			AudioController.Play("hunter_attack_2");

		} else if(prefab_Name == Monster_All_Pb.robot1 ) {

			// 怪物：机器人 - 攻击声
			AudioController.Play("robot_1_attack");

		} else if(prefab_Name == Monster_All_Pb.ruan_ni_guai_1 || prefab_Name == Monster_All_Pb.ruan_ni_guai_2 
			|| prefab_Name == Monster_All_Pb.ruan_ni_guai_3 || prefab_Name == Monster_All_Pb.ruan_ni_guai_4) {

			// 怪物：软泥怪 - 攻击声
			AudioController.Play("flybat_shoot");

		} else if (prefab_Name == Monster_All_Pb.zhang_yu_guai) {

			// 怪物：章鱼 - 攻击声
			AudioController.Play("zhang_yu_attack");

		} else if (prefab_Name == Monster_All_Pb.rpg_monster_near || prefab_Name == Monster_All_Pb.rpg_monster_shoot
			|| prefab_Name == Monster_All_Pb.head_monster_near || prefab_Name == Monster_All_Pb.head_monster_shoot) {

			// 怪物：rpg - 开枪声
			AudioController.Play("rpg_attack");

		} else if (prefab_Name == Monster_All_Pb.fly2) {

			// 怪物：飞机 - 开枪声
			AudioController.Play("fly2_shoot");

		} else if (prefab_Name == Monster_All_Pb.tank) {

			// 怪物：坦克 - 开枪声
			AudioController.Play("tank_shoot");

		} else if (prefab_Name == Monster_All_Pb.fort) {

			// 怪物：炮台 - 开枪声
			AudioController.Play("fort_shoot");

		} else if (prefab_Name == Monster_All_Pb.boss9) {

			// 怪物：boss9 - 开枪声
			AudioController.Play("boss_9_shoot");
		
		}

	}

	/// <summary>
	/// Plays the hit sound for a destructible object, choosing the clip by both the object type and
	/// the attacker's tag. Types outside the two groups, such as foodCar, and tags other than the
	/// two checked play nothing.
	/// </summary>
	public static void playDestroyHurtAudio(Destroy_All_Pb prefab_Name,GameObject atkObj) {
		
		// These six types share the metallic clips that playMonsterHurtAudio uses for its heavy
		// monsters.
		if(prefab_Name == Destroy_All_Pb.car || prefab_Name == Destroy_All_Pb.train
			|| prefab_Name == Destroy_All_Pb.oil || prefab_Name == Destroy_All_Pb.rubbish
			|| prefab_Name == Destroy_All_Pb.boomCar || prefab_Name == Destroy_All_Pb.sell_ticket) {

			// atkObj is read here without a null check, unlike in playMonsterHurtAudio, so callers
			// must pass a non-null attacker. A melee hit, tagged "player_near_tag", takes this
			// branch.
			if(atkObj.tag == "player_near_tag"){
				AudioController.Play("destroy_near_hurt_normal");
			}else if(atkObj.tag == "bullet_tag"){
				AudioController.Play("tie_gun_hurt");
			}

		} else if(prefab_Name == Destroy_All_Pb.woodBox){

			// Wooden boxes have separate melee and bullet clips, picked by the same two tags.
			if(atkObj.tag == "player_near_tag"){
				AudioController.Play("woodbox_near_hurt");
			}else if(atkObj.tag == "bullet_tag"){
				AudioController.Play("woodbox_gun_hurt");
			}

		}

	}

	/// <summary>
	/// Plays one destruction sound by object type without needing the attacker. Types with no
	/// branch play nothing.
	/// </summary>
	public static void playDestroyDeadAudio(Destroy_All_Pb prefab_Name) {
		
		// The three vehicle types share "car_dead". The next branches pair train with sell_ticket
		// and oil with rubbish.
		if(prefab_Name == Destroy_All_Pb.foodCar || prefab_Name == Destroy_All_Pb.car || prefab_Name == Destroy_All_Pb.boomCar) {

			AudioController.Play("car_dead");

		} else if(prefab_Name == Destroy_All_Pb.woodBox) {

			AudioController.Play("woodbox_dead");

		} else if(prefab_Name == Destroy_All_Pb.train ||prefab_Name == Destroy_All_Pb.sell_ticket) {

			AudioController.Play("train_dead");

		} else if(prefab_Name == Destroy_All_Pb.oil || prefab_Name == Destroy_All_Pb.rubbish) {

			AudioController.Play("oil_dead");

		}

	}

	/// <summary>
	/// Plays a pickup or drop sound for an item identified by its name string. Unlike the other
	/// methods, every name plays something, because unmatched names fall through to the final else.
	/// </summary>
	public static void dropPlay(string name) {
		// Exact string comparisons come first. Those checks are case-sensitive and safe with a
		// null name, but a null name that reaches the IndexOf checks below throws
		// NullReferenceException.
		if(name == "food2" || name == "food3") {
			AudioController.Play("guan_tou");
		} else if(name == "food4" ) {
			AudioController.Play("drop_shupian");
		} else if(name == "food5") {
			AudioController.Play("drop_rou");
		} else if(name == "food7") {
			AudioController.Play("drop_yeguo");
		} else if(name == "food8") {
			AudioController.Play("drop_yan");
		} else if(name == "food9") {
			AudioController.Play("drop_hanbao");
		} else if(name == "food11") {
			AudioController.Play("drop_yeguo");
		} else if(name == "other3") {
			AudioController.Play("drop_coin_more");
		} else if(name == "other2") {
			AudioController.Play("drop_coin");
		} else if(name == "water1") {
			AudioController.Play("kuang_quan_shui");
		} else if(name == "water2") {
			AudioController.Play("ke_le");
		} else if(name == "water3" || name == "water7") {
			AudioController.Play("drop_rain");
		} else if(name == "material1") {
			AudioController.Play("drop_wood");
		} else if(name == "material2") {
			AudioController.Play("drop_stone");
		} else if(name == "material3" || name == "material21" || name == "material22") {
			AudioController.Play("dian_zi_she_bei");
		} else if(name == "material4" || name == "food11" || name == "food14" || name == "food15" || name == "water6") {
			AudioController.Play("drop_yeguo");
		} else if(name == "material5") {
			AudioController.Play("drop_youtong");
		} else if(name == "material6" || name == "material13" || name == "material14") {
			AudioController.Play("drop_jinshuban");
		} else if(name == "material7" || name == "material19" || name == "material20") {
			AudioController.Play("drop_luoding");
		} else if(name == "material8" || name == "material15" || name == "material16") {
			AudioController.Play("drop_bu");
		} else if(name == "material9" || name == "material17" || name == "material18") {
			AudioController.Play("drop_shengzi");
		} else if(name == "material10" || name == "material23" || name == "material24" || name == "material25" || name == "material26") {
			AudioController.Play("drop_wuqilingjian");
		} else if(name == "material11") {
			AudioController.Play("drop_dianxian");
		} else if(name == "material12") {
			AudioController.Play("drop_dianziyuanjian");
		} else if(name == "bullet1" || name == "bullet2" || name == "bullet4") {
			AudioController.Play("drop_bullet");
		} else if(name == "hp1") {
			AudioController.Play("drop_hp_1");
		} else if(name == "hp2" || name == "hp3" || name == "hp4") {
			AudioController.Play("drop_hp_2");
		} else if(name == "hp5" || name == "bullet3") {
			AudioController.Play("drop_shengshangxiansu");
		} else if(name == "hp9") {
			AudioController.Play("drop_yeguo");
		} else if(name.IndexOf("ak") >= 0 || name.IndexOf("usp") >= 0 || name.IndexOf("near2") >= 0 || name.IndexOf("near3") >= 0) {
			AudioController.Play("drop_gun");
		} else if(name.IndexOf("near1") >= 0) {
			AudioController.Play("drop_mugun");
		} else if(name.IndexOf("clothes") >= 0 || name.IndexOf("shose") >= 0 || name.IndexOf("pants") >= 0 ||
			name.IndexOf("hat") >= 0 || name.IndexOf("armor") >= 0 || name.IndexOf("stone") >= 0 || name.IndexOf("other") >= 0) {
			AudioController.Play("drop_equip");
		} else {
			// Any name that matches nothing above still plays "drop_yeguo", so an unknown item
			// name gives a sound rather than silence.
			AudioController.Play("drop_yeguo");
		}
	}
}
