/*
 * Keeps an NGUI UIRoot in fixed-size mode every frame. It raises manualHeight on screens narrower
 * than the manualWidth by manualHeight design, so the whole design width fits.
 */
using UnityEngine;

public class NGUIUtilScalableUIRoot : MonoBehaviour
{
    private UIRoot uiRoot_;
    public int manualWidth = 640;
    public int manualHeight = 960;

    /// <summary>
    /// Screen pixels per UI unit at the current manualHeight, or 1 when no UIRoot is attached.
    /// </summary>
    public float ratio {
        get {
            if (!uiRoot_)
                return 1.0f;
            return (float)Screen.height / uiRoot_.manualHeight;
        }
    }

    void Awake() {
        uiRoot_ = GetComponent<UIRoot>();
    }

    void Update() {
        if (!uiRoot_ || manualWidth <= 0 || manualHeight <= 0)
            return ;
        
        int height = manualHeight;

        // For example, a 1080x2160 screen gives (2160*640)/(1080*960) = 1.333, so height becomes
        // 1280; wider screens keep 960.
        float ratio = (float)(Screen.height * manualWidth) / (Screen.width * manualHeight);
        if (ratio > 1.0f)
        {
            height = (int)(height * ratio);
        }

        // UIRootの固定サイズ変更を検知して揃える
        if (uiRoot_.scalingStyle != UIRoot.Scaling.FixedSize)
        {
            uiRoot_.scalingStyle = UIRoot.Scaling.FixedSize;
        }

        if (uiRoot_.manualHeight != height)
            uiRoot_.manualHeight = height;

        if (uiRoot_.minimumHeight > 1)
            uiRoot_.minimumHeight = 1;
        if (uiRoot_.maximumHeight < int.MaxValue)
            uiRoot_.maximumHeight = int.MaxValue;
    }
}
