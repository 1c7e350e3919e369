/*
 * Each LateUpdate places this UI element over obs1 using NGUIMath.OverlayPosition, then fixes z at
 * -3.72.
 */
using UnityEngine;

public class DangerUI : MonoBehaviour
{
  public GameObject obs1;
   Transform follow;
   Vector3 _pos;
  void Start()
  {
  follow = obs1.transform;
  }

  void LateUpdate()
    {
        NGUIMath.OverlayPosition(transform, follow);
        _pos=transform.position;
        _pos.z=-3.72f;
        transform.position=_pos;
    }
}
