// Stand-in for the bought DemoFpp touch-control scripts: the on-screen controls, which show while
// they are on, and the player's character, which counts the bullets fired.
using UnityEngine;

public class DemoFppGameCS : MonoBehaviour
{
    void OnGUI() => GUI.Box(new Rect(20, 600, 200, 180), "controls");
}

public class DemoFppCharaCS : MonoBehaviour
{
    public int BulletsFired;
}
