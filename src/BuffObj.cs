/*
 * Keeps the player's active buffs, loaded from the save. addBuff keeps one entry per sub_type: a
 * buff whose sub_type is already active upgrades, stacks or refreshes the existing entry instead
 * of adding a second one. Removal also takes the buff's icon out of the game UI when that icon is
 * shown. BuffObj holds one buff's data row, remaining time, value and a cast timer that
 * checkSkipCast counts down.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using CodeStage.AntiCheat.ObscuredTypes;
public class BuffListObj{
    public List<BuffObj> buffList;
    public BuffListObj(){
        this.buffList = SaveUtil.LoadPlayerBuffList();
    }

    /// <summary>
    /// Only the first buff with the same sub_type is compared. Returns false when that buff has a
    /// higher type_sub_level, e.g. active 3 against new 2; returns true otherwise, or when no such
    /// buff exists.
    /// </summary>
    public bool checkUseBuffItem(GDEBuffRootData buffSetData){
        for(int i=0;i<buffList.Count;i++){
            BuffObj item = buffList[i];
            if(item.baseData.sub_type == buffSetData.sub_type){ //两个没区别时
                if(item.baseData.type_sub_level <= buffSetData.type_sub_level){
                    return true;
                }else{
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Checks in priority order: a higher level replaces the data and value and resets createTime;
    /// otherwise a stackable buff below max_floor gains a layer; otherwise an equal level refreshes
    /// time and value; a lower level changes nothing. Returns true only when a new entry is
    /// appended and its view added.
    /// </summary>
    public bool addBuff(BuffObj obj){
        bool exe = false;
        for(int i=0;i<buffList.Count;i++){
            BuffObj item = buffList[i];
            if(item.baseData.sub_type == obj.baseData.sub_type){ //两个没区别时
                if(item.baseData.type_sub_level < obj.baseData.type_sub_level){ //替换
                    item.createTime = Time.time;
                    item.baseData = obj.baseData;
                    item.refVal = obj.refVal;
                }else if(item.baseData.max_floor > 1 && item.curFloor < item.baseData.max_floor){ //叠加
                    item.curFloor++;
                }else if (item.baseData.type_sub_level == obj.baseData.type_sub_level){ //替换
                    item.createTime = Time.time;
                    item.refVal = obj.refVal;
                }
                exe = true;
                break;
            }
        }
        if(!exe){
            buffList.Add(obj);
            MyGameGolbal.vGameingUIRoot.addBuffPbToView(obj);
            return true;
        }
        return false;
    }

    public void delBuff(BuffObj buff){
        buffList.Remove(buff);
        if(buff.baseData.is_show_icon){
            MyGameGolbal.vGameingUIRoot.delBuffFromView(buff.myPb);
        }
    }

    public void delBuffByType(int type){
        for(int i=0;i<buffList.Count;i++){
            BuffObj item = buffList[i];
            if(item.baseData.sub_type == type){
                delBuff(item);
                // Steps back because Remove shifts the next buff into index i, which would
                // otherwise be skipped.
                i--;
            }
        }
    }

    public void clearAllBuff(){
        // The i--,i++ step leaves i at 0, so each pass removes the first buff until the list is
        // empty.
        for(int i=0;i<buffList.Count;i--,i++){
            BuffObj item = buffList[i];
            delBuff(item);
        }
    }

    public BuffObj getOneBuff(int type){
        for(int i=0;i<buffList.Count;i++){
            BuffObj item = buffList[i];
            if(item.baseData.sub_type == type){
                return item;
            }
        }
        return null;
    }
}
public class BuffObj{
    public ObscuredInt curFloor = 1; //当前层
    public GDEBuffRootData baseData;
    public string data_key;
    public float times; //剩余时间
    public float createTime; //创建时间
    public float castSkipTime; //技能产生间隔 
    public ObscuredInt refVal; //值，技能值，伤害值
    public GameObject myPb;
    public UI_PlayerBuff playerBuffJs;

    /// <summary>
    /// castSkipTime starts at the full interval, so the first cast comes one interval after
    /// creation.
    /// </summary>
    public BuffObj(string key, float times = -1, int refValue = 0){
        this.baseData = new GDEBuffRootData(key);
        if(times == -1){ //不设就用基础时间
            this.times = baseData.times;
        }else{
            this.times = times;
        }
        createTime = Time.time;
        data_key = key;
        refVal = refValue;
        castSkipTime = baseData.cast_skip;
    }

    /// <summary>
    /// Returns true once per cast_skip interval and resets to the full interval without carrying
    /// over the excess: with cast_skip 1 and steps of 0.6, it fires at 1.2 and again at 2.4.
    /// </summary>
    public bool checkSkipCast(float costTime){
        castSkipTime -= costTime;
        if(castSkipTime <= 0){
            castSkipTime = baseData.cast_skip;
            return true;
        }
        return false;
    }
}
