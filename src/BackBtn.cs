/*
 * Slides back from a second panel: Clicked hides and disables this button, shows the drawer image
 * with its button still disabled, and collects the background's children for MoveLayout.
 * MoveLayout slides child 0 in from the left while child 1 slides out to the right, then destroys
 * child 1 and re-enables the drawer button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BackBtn : MonoBehaviour
{
    public GameObject background;
    RectTransform r_;
    float unit_px;
    float anitime_w;
    // Use this for initialization
    void Start()
    {
        // Makes ratio in MoveLayout equal deltaTime times 5, so child 1 moves five screen widths
        // per second.
        anitime_w = Screen.width * 5;
        r_ = GetComponent<RectTransform>();
        unit_px = (Screen.dpi > 0) ? (Screen.dpi) : 326;
        unit_px /= 2.9f;

        r_.sizeDelta = new Vector2(unit_px, unit_px);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Clicked()
    {
        Debug.Log("backbtn clicked");
        GameObject o = GameObject.Find("Drawer");
        if (o != null)
        {
            o.GetComponent<Image>().enabled = true;
            o.GetComponent<Button>().enabled = false;
        }
        o = GameObject.Find("BackBtn");
        if (o != null)
        {
            o.GetComponent<Image>().enabled = false;
            o.GetComponent<Button>().enabled = false;
        }
        RectTransform r = background.GetComponent<RectTransform>();
        RectTransform[] rt = new RectTransform[r.childCount];
        for (int i = 0; i < r.childCount; i++)
        {
            rt[i] = r.GetChild(i).GetComponent<RectTransform>();
        }
        foreach (RectTransform r2 in rt)
        {
            Debug.Log("r: " + r2.name);
        }
        StartCoroutine(MoveLayout(rt));
    }
    /// <summary>
    /// rt must hold at least two entries, and only the first two are moved.
    /// </summary>
    IEnumerator MoveLayout(RectTransform[] rt)
    {
        rt[0].anchorMin = new Vector2(-0.25f, 0);
        rt[0].anchorMax = new Vector2(0.75f, 1);
        while (true)
        {
            float ratio = Time.deltaTime * anitime_w / Screen.width;
            // Child 0 moves a quarter as fast, so both finish together. For example, at 0.0167 s
            // per frame ratio is about 0.083 and child 0 gains about 0.021. The loop stops before
            // child 0 would pass 0, then snaps it there.
            if (rt[0].anchorMin.x + ratio * 0.25f >= 0)
            {
                break;
            }
            rt[0].anchorMin = new Vector2(Mathf.Min(rt[0].anchorMin.x + ratio * 0.25f,0), 0);
            rt[0].anchorMax = new Vector2(rt[0].anchorMin.x + 1, 1);
            rt[1].anchorMin = new Vector2(Mathf.Min(rt[1].anchorMin.x + ratio,1), 0);
            rt[1].anchorMax = new Vector2(rt[1].anchorMin.x + 1, 1);
            yield return null;
        }
        rt[0].anchorMin = new Vector2(0, 0);
        rt[0].anchorMax = new Vector2(1, 1);
        rt[1].anchorMin = new Vector2(1, 0);
        rt[1].anchorMax = new Vector2(2, 1);
        Destroy(rt[1].gameObject);
        Debug.Log("destroy rt1");
        GameObject o = GameObject.Find("Drawer");
        if (o != null)
        {
            // The drawer button stays disabled from Clicked until here, so it cannot be pressed
            // mid-animation.
            o.GetComponent<Button>().enabled = true;
        }
    }
}
