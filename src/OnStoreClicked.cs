/*
 * Loads the Store scene when the attached object is clicked.
 */
using UnityEngine;

public class OnStoreClicked : MonoBehaviour
{
    void OnClick()
    {
        Application.LoadLevel("Store");
    }

}
