/*
 * Shared static sprite-name tables: seven scene snapshot sprites and two lock-state sprites.
 */
using System;
using UnityEngine;

public class SpritesNameCollection
{
    // 每一关的快照资源名字
    public static String[] gSnapSpriteName = { 
        "main_state_snap_0",
		"main_state_snap_1",
        "main_state_snap_2",
		"main_state_snap_3",
		"main_state_snap_4",
		"main_state_snap_5",
        "main_state_snap_6"
    };

    // 每一个场景的锁住状态资源名字
    public static String[] gLockSpriteName = { 
        "main_lock_off",
        "main_lock_on"
    };

   
    
}
