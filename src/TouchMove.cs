/*
 * Pans, rotates and pinch-zooms an orthographic camera from touches each frame. oldTouchPositions
 * carries last frame's touches, and a null second slot means at most one touch. Any change of
 * touch count only stores a fresh baseline, so that frame moves nothing.
 */
using UnityEngine;

public class TouchMove : MonoBehaviour {
  private Vector2 oldTouchVector;
  private float oldTouchDistance;
  private Vector2?[] oldTouchPositions= { null , null};

  void  Update () {
    if (Input.touchCount == 0) 
    {
      oldTouchPositions[0] = null;
      oldTouchPositions[1] = null;
    }
    else if (Input.touchCount==1)
      {
          // Coming from zero or two touches, this sets a new baseline so that lifting one pinch
          // finger causes no jump.
          if (oldTouchPositions[0] == null || oldTouchPositions[1] != null) 
        {
          oldTouchPositions[0] = Input.GetTouch(0).position;
          oldTouchPositions[1] = null;
        }
      else 
      {
        Vector2 newTouchPosition = Input.GetTouch(0).position;
        // 2*orthographicSize/pixelHeight is world units per pixel: size 5 at 1000 px gives 0.01.
        // Old minus new moves the camera opposite to the finger.
        transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] -  newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight*2));
          oldTouchPositions[0] = newTouchPosition;
      }
        }
    else
    {
      if (oldTouchPositions[1] == null) 
      {
          oldTouchPositions[0] = Input.GetTouch(0).position;
            oldTouchPositions[1] = Input.GetTouch(1).position;
          oldTouchVector=(Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
          oldTouchDistance = oldTouchVector.magnitude;
      }
      else
      {
          Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth,GetComponent<Camera>().pixelHeight);
          
          Vector2[] newTouchPositions = {
                Input.GetTouch(0).position,
                Input.GetTouch(1).position
            };
          Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
          float newTouchDistance = newTouchVector.magnitude;

          // Adding the old midpoint's world offset from screen centre, then subtracting the new
          // one after turning and zooming, keeps the point under the fingers fixed.
          transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
          // The cross product divided by both lengths is the sine of the turn angle; Clamp keeps
          // Asin defined under rounding.
          transform.localRotation *= Quaternion.Euler(new Vector3(0,0, (Mathf.Asin (Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1f, 1f)) / Mathf.Deg2Rad)));
            // Fingers spreading from 100 to 200 px halve the size, which zooms in.
            GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;
          transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
            oldTouchPositions[0] = newTouchPositions[0];
            oldTouchPositions[1] = newTouchPositions[1];
          oldTouchVector = newTouchVector;
          oldTouchDistance = newTouchDistance;
       }
   }
}
}
