/*
 * Draws a red full-overlay box whose alpha fades over time. Setting checkhit together with
 * colorvalue restarts the overlay at that alpha on the next GUI pass.
 */
using UnityEngine;
using System.Collections;

public class PLayerHit : MonoBehaviour {

    public GUIStyle Hit;
    public Rect h_pos;
    public bool checkhit;
    public float colorvalue;
    public static float guiAlpha;
    private float native_width = 1280f;
    private float native_height = 800f;
    public static Color guiColor = new Color(1f, 0f, 0f, guiAlpha);

    void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        if (checkhit)
        {
            guiAlpha = colorvalue;
            checkhit = false;
        }
        guiColor = new Color(1f, 0f, 0f, guiAlpha);
        GUI.color = guiColor;
        // A new fade coroutine starts on every OnGUI call. After 0.005 seconds, each one lowers
        // the shared alpha by 0.02, clamped to 0..1 by the Lerp from 0 to 1; for example, 1.0
        // becomes 0.98.
        StartCoroutine(GUIFade(0.0f, 1.0f, 2.0f));
        GUI.Box(h_pos, string.Empty,Hit);
       
    }
    IEnumerator GUIFade(float start, float end, float length)
    {

        yield return new WaitForSeconds(0.005f);
        guiAlpha = Mathf.Lerp(start, end, guiAlpha - 0.02f);    
        
        
     }
}
