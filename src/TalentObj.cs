/*
 * Holds one talent node: its key, its column and row in the talent tree and its current level,
 * with its table data loaded from that key.
 */
using UnityEngine;

using GameDataEditor;

using CodeStage.AntiCheat.ObscuredTypes;

public class TalentObj {
	public GDETalentRootData baseData;
	public ObscuredString data_key;
	public ObscuredInt curLevel;
	public ObscuredInt col;
	public ObscuredInt row;

	public TalentObj(string key , int col , int row , int level) {
		baseData = new GDETalentRootData(key);
		data_key = key;

		this.col = col;
		this.row = row;

		curLevel = level;
	}


}
