// Replacement of the iTween plugin (written here from its callers, not the plugin's code): moveTo
// and scaleTo move a GameObject's localPosition or localScale linearly to the target over the
// given time, after the delay, frame by frame. A new tween of the same kind replaces a running one.
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EasingType { linear }

    bool scale;
    Vector3 from, to;
    float startTime, time, delay;
    bool begun;

    public static void moveTo(GameObject target, float time, float delay, Vector3 position)
    {
        launch(target, false, time, delay, position);
    }

    public static void moveTo(GameObject target, float time, float delay, Vector3 position, EasingType easing)
    {
        launch(target, false, time, delay, position);
    }

    public static void scaleTo(GameObject target, float time, float delay, Vector3 scale)
    {
        launch(target, true, time, delay, scale);
    }

    static void launch(GameObject target, bool scale, float time, float delay, Vector3 to)
    {
        foreach (Component c in target.components.ToArray())
            if (c is iTween && ((iTween)c).scale == scale) Destroy(c);
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.to = to;
        tween.time = time;
        tween.delay = delay;
        tween.startTime = Time.time;
    }

    void Update()
    {
        float elapsed = Time.time - startTime - delay;
        if (elapsed < 0) return;
        if (!begun)
        {
            begun = true;
            from = scale ? transform.localScale : transform.localPosition;
        }
        float k = time <= 0 || elapsed >= time ? 1 : elapsed / time;
        Vector3 v = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        if (scale) transform.localScale = v; else transform.localPosition = v;
        if (k >= 1) Destroy(this);
    }
}
