/*
 * Keeps the selected scene and a lazily built, shared list of sceneNum entries. GetSceneByIndex
 * takes a zero-based position and refreshes that cached entry from DbData before returning it.
 * Callers therefore share one mutable object per scene.
 */
using System;
using System.Collections;
using UnityEngine;

public class SceneGlobal
{
    // 当前关卡
    public static SceneEntity CurScene = null;
    // 关卡数据
    private static ArrayList SceneList;

    
    //关卡都数量
    public static int sceneNum = 12;

    //获取所有分数存储列表
    public static ArrayList GetAllScenes()
    {
        if (SceneList == null)
        {
            SceneList = new ArrayList();
            for (int i = 1; i <= sceneNum; i++)
            {
                SceneList.Add(new SceneList(i));
            }
        }
        return SceneList;
    }


    /// <summary>
    /// 通过id找到指定的scene
    /// 自动读取最新的数据库
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static SceneEntity GetSceneByIndex(int index)
    {
        SceneEntity sceneEntity = null;
        ArrayList scenes = GetAllScenes();
        if (scenes != null)
        {
            sceneEntity = (SceneEntity)scenes[index];
        }
        // DbData rows are one-based: index 0 reads row 1.
        sceneEntity.Name = DbData.GetDbSceneName(index + 1);
        sceneEntity.GoalScore = DbData.GetDbGoalScore(index + 1);
        sceneEntity.Type = DbData.GetDbType(index + 1);
        sceneEntity.HighGrade = DbData.GetDbHighGrade(index + 1);
        sceneEntity.OwnScore = DbData.GetDbOwnScore(index + 1);
        sceneEntity.HighScore = DbData.GetDbHighScore(index + 1);
        return sceneEntity;
    }

    //进入游戏之前的自动加载
    public static void DataPreload()
    {
        foreach (SceneEntity entity in GetAllScenes())
        {
            // FindSceneState returns the Type of the last entry with the same Name, or an empty
            // string when none matches.
            entity.Type = StoreLogic.FindSceneState(entity.Name);
        }
    }
}
