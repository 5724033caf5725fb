/*
 * Unity calls OnMouseDown when this object's collider is clicked; the handler takes no action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class SelectPerson : MonoBehaviour
{
    private void OnMouseDown()
    {
      
    }

}
