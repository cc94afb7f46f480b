// Stand-in for the MotionBlur image effect: it renders nothing, and shows a box while it is on.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
    void OnGUI() => GUI.Box(new Rect(540, 740, 200, 40), "motion blur");
}
