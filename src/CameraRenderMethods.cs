/*
 * Static helpers that capture the view into a new Texture2D. One copies the active render target;
 * the other renders Camera.main into a temporary RenderTexture at a 1.4 to 1 width to height
 * ratio. The caller owns each returned texture. The private iterator methods repeat the same steps
 * after waiting for the end of the frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraRenderMethods
{
    /// <summary>
    /// Copies a full screen-sized area from whatever render target is active at the moment of the
    /// call, so the result depends on when in the frame it is called.
    /// </summary>
    public static Texture2D T2D_ScreenShotReadPixel()
    {
        Texture2D t2D_ScreenShotTex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        t2D_ScreenShotTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        return t2D_ScreenShotTex;
    }

    private IEnumerator IE_ScreenShotReadPixel()
    {
        int i_height = Screen.height;
        // The capture width is 1.4 times the height, e.g. 1000 high gives 1400 wide, at most the
        // screen's width.
        int i_width = Mathf.Min((int)(i_height * 1.4f), Screen.width);

        yield return new WaitForEndOfFrame();

        Texture2D t2D_ScreenShotTex = new Texture2D(i_width, i_height, TextureFormat.RGB24, false);
        t2D_ScreenShotTex.ReadPixels(new Rect(0, 0, i_width, i_height), 0, 0);
    }

    // 가로 1.4, 세로 1.0
    public static Texture2D T2D_ScreenShotRenderToTex()
    {
        int i_height = Screen.height;
        // The width is not capped at the screen width here; for example, 1080 high gives 1512
        // wide.
        int i_width = (int)(i_height * 1.4f);

        RenderTexture renderTexture = new RenderTexture(i_width, i_height, 24);
        Texture2D t2D_ScreenShotTex = new Texture2D(i_width, i_height, TextureFormat.RGB24, false);

        // The main camera renders into a temporary texture, which is read back before both targets
        // are reset to null so normal rendering resumes, and then destroyed.
        Camera.main.targetTexture = renderTexture;
        Camera.main.Render();
        RenderTexture.active = renderTexture;
        t2D_ScreenShotTex.ReadPixels(new Rect(0, 0, i_width, i_height), 0, 0);
        // Apply uploads the read pixels so the texture can be drawn.
        t2D_ScreenShotTex.Apply();
        
        Camera.main.targetTexture = null;
        RenderTexture.active = null;
        Object.Destroy(renderTexture);

        return t2D_ScreenShotTex;
    }

    private IEnumerator IE_ScreenShotRenderToTex()
    {
        int i_height = Screen.height;
        int i_width = (int)(i_height * 1.4f);

        yield return new WaitForEndOfFrame();

        RenderTexture renderTexture = new RenderTexture(i_width, i_height, 24);
        Texture2D t2D_ScreenShotTex = new Texture2D(i_width, i_height, TextureFormat.RGB24, false);

        Camera.main.targetTexture = renderTexture;

        Camera.main.Render();

        RenderTexture.active = renderTexture;

        t2D_ScreenShotTex.ReadPixels(new Rect(0, 0, i_width, i_height), 0, 0);

        Camera.main.targetTexture = null;
        RenderTexture.active = null;
        Object.Destroy(renderTexture);
    }
}
