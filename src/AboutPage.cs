/*
 * Closes the About panel: starts its scale tween, destroys the settings UI root, and removes this
 * panel half a second later.
 */
using UnityEngine;

     public class AboutPage: MonoBehaviour
    {
     public GameObject gObjectPoint;
    
    public void ClosePage()
    {
		gObjectPoint.GetComponent<TweenScale>().enabled = true;                             //关闭关于面板(UI)
		Destroy(GameObject.Find("SetUIRoot(Clone)"));                                       //删除相关设置面板(UI)父对象,将其子对象一起销毁(目前子类包含：作者面板)
		
		Destroy(this.gameObject, 0.5f);
    }

    
}
