using UnityEngine;

/// <summary>
/// Places this panel one full parent width to the right, filling the parent's height.
/// </summary>
public class BadukInit : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        RectTransform rect = GetComponent<RectTransform>();

        rect.anchoredPosition = Vector2.zero;
        rect.sizeDelta = Vector2.zero;
        // Anchors from x 1 to 2 with zero size delta make the rect exactly parent-sized but offset
        // off-screen to the right.
        rect.anchorMin = new Vector2(1, 0);
        rect.anchorMax = new Vector2(2, 1);
    }
	
	// Update is called once per frame
	void Update ()
	{

	}
}
