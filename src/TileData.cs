/*
 * Data for one map tile, kept by tile number in gamedata.mapData through
 * SelectAdventureModel.SetAllMapData.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileData {

	public int kind;
	public bool hasEnemy;
	public bool hasEvent;
	public bool hasDisaster;
	public bool goal_flg;
	public bool ev_map;
	public int enemy_no;
	public int enemy_move_tile;
	public Vector3 pos;

	public List<int> moveMap = new List<int>();
	public List<int> enemyMoveMap = new List<int>();
}
