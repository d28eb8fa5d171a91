/*
 * A click forwards to Scene1Dispatcher.OnButtonClicked2. The dispatcher is looked up on every
 * click.
 */
using UnityEngine;

//点击投篮球的按钮（顺手型）
public class Scene1Ball2ButtonClicked : MonoBehaviour {

    private Scene1Dispatcher gInstance;

    void OnClick() {
        gInstance = Scene1Dispatcher.Instance();
        gInstance.OnButtonClicked2();
    }
}
