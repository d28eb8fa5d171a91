/*
 * A click forwards to Scene1Dispatcher.OnButtonClicked3. The dispatcher is looked up on every
 * click.
 */
using UnityEngine;

public class Scene1Ball3ButtonClicked : MonoBehaviour {
    
    private Scene1Dispatcher gInstance;

    void OnClick() {
        gInstance = Scene1Dispatcher.Instance();
        gInstance.OnButtonClicked3();
    }
}
