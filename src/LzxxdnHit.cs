/*
 * Each frame while the game runs, a left click casts a ray from the main camera. The object hit is
 * routed by tag to the big or small hit handler of its LzxxdnEnemyManager.
 */
using UnityEngine;

/// <summary>
/// 小怪物被击中效果渲染
/// </summary>
public class LzxxdnHit : MonoBehaviour {
    private LzxxdnDispatcher gLzxxdnDispatcher;     //事件调度器
    
    /// <summary>
    /// 射线机检测小怪物点击事件
    /// </summary>
    private void Ray() {
        //判断鼠标左键是否被点击
        if (Input.GetMouseButtonDown(0)) {
            //创建射线
            Ray clickRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            //使用射线机检测碰撞
            RaycastHit clickRayCast;
            // Physics.Raycast reports only the nearest 3D collider, so an enemy hidden behind
            // another collider cannot be hit. A tagged object without LzxxdnEnemyManager would
            // throw.
            if (Physics.Raycast(clickRay, out clickRayCast)) {
                //事件处理
                if (clickRayCast.transform.tag == "enemy2") {
                    clickRayCast.transform.gameObject.GetComponent<LzxxdnEnemyManager>().HitBigEnemy();
                }
                if (clickRayCast.transform.tag == "enemy1") {
                    clickRayCast.transform.gameObject.GetComponent<LzxxdnEnemyManager>().HitSmallEnemy();
                }
            }
        }
    }

    private void Start() {
        gLzxxdnDispatcher = LzxxdnDispatcher.Instance();
    }

    private void Update() {
        if (!LzxxdnGameLogic.isGameOver) {
            Ray();
        }
    }
}
