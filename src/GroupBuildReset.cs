/*
 * Holds the parts of one enterable building: the outer shell sprites, the entry, leave and back
 * colliders, up to five room levels with their arrival points, and the neighbouring buildings that
 * are pushed to a front layer while the player is inside. EnterRoom, ChangeRoomLevel and LeaveRoom
 * look up rooms by level number 1 to 5 and call hideAroundBuild and showAroundBuild as a pair.
 * Start caches child objects and then calls reset, which returns the building to its outside state
 * with every room hidden.
 */
using UnityEngine;
using UltimatePooling;
using Chronos;
using System;

public class GroupBuildReset : MonoBehaviour {
	public String dropKey = "null";
	public bool isHideBuild = true;
	public GameObject buildEnterShine;

	public PolygonCollider2D enterBoxOb;
	public PolygonCollider2D enterBoxOb2;
	public PolygonCollider2D leaveBoxOb;
	public GameObject build;
	[HideInInspector]
	public SpriteRenderer buildSp;
	[HideInInspector]
	public GameObject buildOb;
	[HideInInspector]
	public SpriteRenderer[] buildSpArr;
	[HideInInspector]
	public PolygonCollider2D buildBackBox;
	[HideInInspector]
	public SortLiveUtil buildSortLiveUtil;


    public GameObject room_level_1;
	public GameObject room_level_2;
	public GameObject room_level_3;
	public GameObject room_level_4;
	public GameObject room_level_5;

	public Transform room_level_ob_1;
	public Transform room_level_ob_2;
	public Transform room_level_ob_3;
	public Transform room_level_ob_4;
	public Transform room_level_ob_5;

	[HideInInspector]
	public Transform room_level_1_point;
	[HideInInspector]
	public Transform room_level_2_point;
	[HideInInspector]
	public Transform room_level_3_point;
	[HideInInspector]
	public Transform room_level_4_point;
	[HideInInspector]
	public Transform room_level_5_point;

	public GameObject[] aroundBuildArr;

	/// <summary>
	/// Holds the saved sorting layer and order for each entry of aroundBuildArr. hideAroundBuild
	/// writes them and showAroundBuild reads them back. Both arrays are allocated in Start only
	/// when aroundBuildArr has entries.
	/// </summary>
	private string[] aroundBuildSpArr;
	private int[] aroundBuildSortArr;

	public GameObject enterRoomClose1;

	void Start () {
		// Room level 1 is required here. Levels 2 to 5 are optional, and their arrival points stay
		// null when the room is not assigned.
		this.room_level_1_point = this.room_level_1.transform.Find ("go_to_pos");
		Transform ob_1 = this.room_level_1.transform.Find ("ob");
		if (this.room_level_2 != null) {
			this.room_level_2_point = this.room_level_2.transform.Find ("go_to_pos");
			Transform item = this.room_level_2.transform.Find ("ob");

		}
		if (this.room_level_3 != null) {
			this.room_level_3_point = this.room_level_3.transform.Find ("go_to_pos");
			Transform item = this.room_level_3.transform.Find ("ob");

		}
		if (this.room_level_4 != null) {
			this.room_level_4_point = this.room_level_4.transform.Find ("go_to_pos");
			Transform item = this.room_level_4.transform.Find ("ob");

		}
		if (this.room_level_5 != null) {
			this.room_level_5_point = this.room_level_5.transform.Find ("go_to_pos");
			Transform item = this.room_level_5.transform.Find ("ob");

		}
		this.buildSp = this.build.GetComponent<SpriteRenderer> ();
		this.buildSortLiveUtil = this.build.GetComponent<SortLiveUtil> ();
		this.buildSpArr = this.build.GetComponentsInChildren<SpriteRenderer> ();
		this.buildOb = this.build.transform.Find ("ob").gameObject;
		if (this.build.transform.Find ("back") != null) {
			this.buildBackBox = this.build.transform.Find ("back").GetComponent<PolygonCollider2D> ();
		}
		if (this.aroundBuildArr != null && this.aroundBuildArr.Length > 0) {
			this.aroundBuildSpArr = new string[this.aroundBuildArr.Length];
			this.aroundBuildSortArr = new int[this.aroundBuildArr.Length];
		}
		this.reset ();

	}

	/// <summary>
	/// Maps a level number to its cached go_to_pos. Any number outside 1 to 5, or an unassigned
	/// level, gives null.
	/// </summary>
	public Transform getRoomPoint(int roomLevel)
	{
		if(roomLevel == 1)
		{
			return this.room_level_1_point;
		}else if(roomLevel == 2)
		{
			return this.room_level_2_point;
		}else if(roomLevel == 3)
		{
			return this.room_level_3_point;
		}else if(roomLevel == 4)
		{
			return this.room_level_4_point;
		}else if(roomLevel == 5)
		{
			return this.room_level_5_point;
		}
		return null;
	}

	public Transform getRoomOb(int roomLevel)
	{
		if(roomLevel == 1)
		{
			return this.room_level_ob_1;
		}else if(roomLevel == 2)
		{
			return this.room_level_ob_2;
		}else if(roomLevel == 3)
		{
			return this.room_level_ob_3;
		}else if(roomLevel == 4)
		{
			return this.room_level_ob_4;
		}else if(roomLevel == 5)
		{
			return this.room_level_ob_5;
		}
		return null;
	}
	public GameObject getRoom(int roomLevel)
	{
		if(roomLevel == 1)
		{
			return this.room_level_1;
		}else if(roomLevel == 2)
		{
			return this.room_level_2;
		}else if(roomLevel == 3)
		{
			return this.room_level_3;
		}else if(roomLevel == 4)
		{
			return this.room_level_4;
		}else if(roomLevel == 5)
		{
			return this.room_level_5;
		}
		return null;
	}

    /// <summary>
    /// Restores each neighbour's saved layer and order, so it relies on an earlier hideAroundBuild
    /// call. Entries without a SortLiveUtil are skipped.
    /// </summary>
    public void showAroundBuild()
	{
		for (int i = 0; i < this.aroundBuildArr.Length; i++) {
			var item = this.aroundBuildArr [i];
			SortLiveUtil sl = item.GetComponent<SortLiveUtil> ();
			if (sl == null) {
				continue;
			}
			var sr = sl.sp;
			sr.sortingLayerName = this.aroundBuildSpArr [i];
			sl.isInAroundHide = false;
			sr.sortingOrder = this.aroundBuildSortArr [i];
		}
	}
	public void hideAroundBuild()
	{
		for (int i = 0; i < this.aroundBuildArr.Length; i++) {
			var item = this.aroundBuildArr [i];
			SortLiveUtil sl = item.GetComponent<SortLiveUtil> ();
			// Like showAroundBuild, this method skips entries without a SortLiveUtil.
			if (sl != null) {
				var sr = sl.sp;
				this.aroundBuildSpArr [i] = sr.sortingLayerName;
				this.aroundBuildSortArr [i] = sr.sortingOrder;
				sl.isInAroundHide = true;
				sr.sortingLayerName = "front_building_idx";
				// Each neighbour gets a distinct negative order by its position: index 0 gets -1
				// and index 2 gets -3.
				sr.sortingOrder = -1 - i;
			}

		}
	}
	public void reset()
	{
		this.enterBoxOb.enabled = true;
		if (this.enterBoxOb2 != null) {
			this.enterBoxOb2.enabled = true;
		}
		this.leaveBoxOb.enabled = false;


        this.buildOb.SetActive (true);



		this.build.SetActive (true);
		if (this.buildBackBox != null) {
			this.buildBackBox.enabled = true;
		}


		// A main sprite already on live_up_idx keeps its layer. Otherwise the layer comes from the
		// build's name: a name containing level_up_idx selects live_up_idx, and a name with
		// neither marker selects live_idx.
		if (this.buildSp.sortingLayerName == "live_up_idx") {



		} else if (this.build.name.IndexOf ("level_up_idx") >= 0) {
			this.buildSp.sortingLayerName = "live_up_idx";

		} else if (this.build.name.IndexOf ("front_building_idx") >= 0) {
			this.buildSp.sortingLayerName = "front_building_idx";
		} else {
			this.buildSp.sortingLayerName = "live_idx";
		}


		// Setting opaque white undoes any alpha left on these sprites by the room scripts' DOFade
		// calls.
		for (int i = 0; i < this.buildSpArr.Length; i++) {
			SpriteRenderer item = this.buildSpArr [i];
			item.color = new Color32 (255, 255, 255, 255);
		}

		this.hideRoom ();
		this.buildEnterShine.SetActive (true);

	}


	/// <summary>
	/// Deactivates room level 1 and whichever of levels 2 to 5 are assigned.
	/// </summary>
	public void hideRoom()
	{
		bool do_hide = false;
		this.room_level_1.SetActive (do_hide);
		if (this.room_level_2 != null) {
			this.room_level_2.SetActive (do_hide);
		}
		if (this.room_level_3 != null) {
			this.room_level_3.SetActive (do_hide);
		}
		if (this.room_level_4 != null) {
			this.room_level_4.SetActive (do_hide);
		}
		if (this.room_level_5 != null) {
			this.room_level_5.SetActive (do_hide);
		}

	}
}
