/*
 * Drags pers horizontally with the mouse while its Y stays locked to a value captured on press.
 * Each frame, it also pulls pers back toward x = -4 whenever pers is right of that point.
 */
using UnityEngine;

public class Cube : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private float _lockedYPosition;
    public GameObject pers;

    void Update()
    {
        // MoveTowards moves at most 10 units per second. At 60 frames per second that is about
        // 0.17 units per frame, so the return is gradual.
        if (pers.transform.position.x > -4)
        {
            pers.transform.position = Vector3.MoveTowards(pers.transform.position, new Vector3(-4, pers.transform.position.y, pers.transform.position.z), Time.deltaTime * 10);
        }
        else if (pers.transform.position.x < -13.6f)
        {
            pers.transform.position = Vector3.MoveTowards(pers.transform.position, new Vector3(13.6f, pers.transform.position.y, pers.transform.position.z), Time.deltaTime * 10);
        }

    }

    void OnMouseDown()
    {
        _lockedYPosition = screenPoint.x;
        // Storing the gap between the object and the cursor on press keeps the object from jumping
        // under the cursor when a drag starts.
        offset = pers.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        curPosition.y = _lockedYPosition;
        pers.transform.position = curPosition;
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
    }
}
