/*
 * Builds an N-by-N board UI (N is 15) on a square canvas from prefab templates when the scene
 * starts, then turns mouse or touch input into moves and refresh requests for a BadukController
 * found by tag. Drawing works in top-down pixel coordinates: each helper clones a template,
 * parents it under one of the order containers and places it at (x, -y). The controller is called
 * through Put, Refresh and AfterDraw. In return it drives the board, the turn indicator, the
 * success rate, the green progress circles and the O/X result animations through the public
 * methods. Input is ignored while the controller's wait_ai_ flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Baduk : MonoBehaviour
{
    /// <summary>
    /// Selects which text template drawText clones: plain, shadowed or outlined.
    /// </summary>
    private enum FontType { FT_NONE, FT_SHADOW, FT_OUTLINE };

    public RectTransform pan;
    public Text titleText;
    public GameObject rawRect;
    public GameObject rawCircle;
    public GameObject rawCircleFill;
    public GameObject rawText;
    public GameObject rawTextOutline;
    public GameObject rawTextShadow;
    public GameObject rawX;
    public GameObject rawRefresh;
    public Crosshair crosshair;
    public RectTransform order1;
    public RectTransform order2;
    public RectTransform order3;
    public RectTransform order4;
    private float padding;
    /// <summary>
    /// Pixel size of the strip kept above the board, derived from screen DPI; the board's padding
    /// is also derived from it.
    /// </summary>
    private float unit_px;
    private float canvas_size;
    private float board_size;
    private float put_gap;
    private float last_put_size;

    /// <summary>
    /// Indexed [row, column]; every cell gets a hidden circle in Start that drawPan shows and
    /// recolours.
    /// </summary>
    private GameObject[,] stones;
    private GameObject red_stone;
    private GameObject turn_stone;
    private GameObject[] turn_text;
    private GameObject[] green_stones;
    private GameObject red_x;
    private GameObject trywin;
    private GameObject refresh;

    private BadukController badukController;

    /// <summary>
    /// Only one of these is set by a press: a press on the refresh area sets refresh_touched, any
    /// other press on the canvas sets touched.
    /// </summary>
    private bool touched;
    private bool refresh_touched;
    private int N = 15;
    /// <summary>
    /// Update compares against this so the crosshair and refresh highlight only change when the
    /// pointer moves.
    /// </summary>
    private Vector3 last_mouse;

    private GameObject drawLine(RectTransform where, float x1, float y1, float x2, float y2, Color c)
    {
        GameObject newObj = (GameObject)Instantiate(rawRect, Vector3.zero, Quaternion.identity);
        RawImage img = newObj.GetComponent<RawImage>();
        RectTransform r = newObj.GetComponent<RectTransform>();

        img.color = c;
        r.SetParent(where);
        r.anchoredPosition = new Vector2(x1, -y1);
        // The extra 2 pixels give a zero-length axis a width of 2, so a vertical line from (v,s)
        // to (v,e) is 2 px wide and e-s+2 tall.
        r.sizeDelta = new Vector2(x2 - x1 + 2, y2 - y1 + 2);

        return newObj;
    }

    /// <summary>
    /// r is a radius; the template is stretched to a 2r square, and fill chooses the filled or
    /// outlined template.
    /// </summary>
    private GameObject drawCircle(RectTransform where, float x, float y, float r, Color c, bool fill = false)
    {
        GameObject newObj = (GameObject)Instantiate(fill ? rawCircleFill : rawCircle, Vector3.zero, Quaternion.identity);
        RawImage img = newObj.GetComponent<RawImage>();
        RectTransform rt = newObj.GetComponent<RectTransform>();

        img.color = c;
        rt.SetParent(where);
        rt.anchoredPosition = new Vector2(x, -y);
        rt.sizeDelta = new Vector2(r * 2f, r * 2f);

        return newObj;
    }

    private GameObject drawX(RectTransform where, float x, float y, float r, Color c)
    {
        GameObject newObj = (GameObject)Instantiate(rawX, Vector3.zero, Quaternion.identity);
        RawImage img = newObj.GetComponent<RawImage>();
        RectTransform rt = newObj.GetComponent<RectTransform>();

        img.color = c;
        rt.SetParent(where);
        rt.anchoredPosition = new Vector2(x, -y);
        rt.sizeDelta = new Vector2(r * 2f, r * 2f);

        return newObj;
    }

    private GameObject drawRefresh(RectTransform where, float x, float y, float r, Color c)
    {
        GameObject newObj = (GameObject)Instantiate(rawRefresh, Vector3.zero, Quaternion.identity);
        RawImage img = newObj.GetComponent<RawImage>();
        RectTransform rt = newObj.GetComponent<RectTransform>();

        img.color = c;
        rt.SetParent(where);
        rt.anchoredPosition = new Vector2(x, -y);
        rt.sizeDelta = new Vector2(r * 2f, r * 2f);

        return newObj;
    }

    private GameObject drawText(RectTransform where, float x, float y, string text, int size, Color c, FontType ft)
    {
        GameObject origin;
        switch (ft)
        {
            case FontType.FT_NONE: origin = rawText; break;
            case FontType.FT_SHADOW: origin = rawTextShadow; break;
            case FontType.FT_OUTLINE: origin = rawTextOutline; break;
            // An unknown FontType creates nothing and returns null.
            default: return null;
        }
        GameObject newObj = (GameObject)Instantiate(origin, Vector3.zero, Quaternion.identity);
        Text txt = newObj.GetComponent<Text>();
        RectTransform r = newObj.GetComponent<RectTransform>();
        
        r.SetParent(where);
        txt.text = text;
        txt.fontSize = size;
        txt.color = c;
        r.anchoredPosition = new Vector2(x, -y);

        return newObj;
    }

    void Start()
    {
        badukController = GameObject.FindWithTag("BadukController").GetComponent<BadukController>();

        // Falls back to 326 when the platform reports no DPI. For example 326 / 2.9 gives about
        // 112.4 px for the strip above the board.
        unit_px = Screen.dpi <= 0 ? 326 : Screen.dpi;
        unit_px /= 2.9f;
        // The canvas is the largest square below the strip. On 1080x1920 with unit_px 112.4, 1920
        // - 114.4 = 1805.6 exceeds 1080, so the canvas is 1080 wide and the pan's bottom anchor
        // moves to 1 - 1080/1805.6, about 0.40.
        if (Screen.width < Screen.height - unit_px - 2)
        {
            pan.anchorMin = new Vector2(0, 1 - Screen.width / (Screen.height - unit_px - 2));
            canvas_size = Screen.width;
        }
        else
        {
            pan.anchorMax = new Vector2((Screen.height - unit_px - 2) / Screen.width, 1);
            canvas_size = Screen.height - unit_px - 2;
        }

        // Continuing the example, padding is about 5.6 and board_size about 1068.8, so one cell
        // (board_size / N) is about 71.3 px.
        padding = unit_px / 20;
        board_size = canvas_size - padding * 2;
        // put_gap, about 2.2 cells, is used only to build the crosshair offset below.
        put_gap = board_size * 2.213f / N;
        last_put_size = board_size * 0.15f / N;

        // The offset combines put_gap, padding and the strip height; how it is applied is up to
        // Crosshair.
        crosshair.SetOffset(new Vector2(put_gap * 2f / 3f + padding + 1, unit_px + 2 + put_gap + padding));

        // create line & ON-star & hwa-jeum
        float s = padding + board_size * 0.5f / N;
        // Lines run through cell centres, from half a cell in from the board edge to half a cell
        // before the far edge.
        float e = padding + board_size * (N - 0.5f) / N;
        for (int i = 0; i < N; ++i)
        {
            float v = padding + board_size * (i + 0.5f) / N;
            drawLine(order1, v, s, v, e, Color.black);
            drawLine(order1, s, v, e, v, Color.black);
        }
        for (int y = 3; y <= 11; y += 4)
        {
            for (int x = 3; x <= 11; x += 4)
            {
                // Of the nine points at rows and columns 3, 7 and 11, skips those where exactly
                // one coordinate is 7, leaving the four corner points and the centre.
                if ((y == 7 || x == 7) && (y != 7 || x != 7))
                    continue;
                float dy = padding + board_size * (y + 0.5f) / N;
                float dx = padding + board_size * (x + 0.5f) / N;
                // Dot radius grows slowly with board size: 1068.8 gives (1068.8 + 215) / 185 =
                // 6.9, truncated to 6.
                int size = (int)((board_size + 215f) / 185f);

                drawCircle(order1, dx, dy, size, Color.black, true);
            }
        }

        // create put stone
        stones = new GameObject[N, N];
        for (int y = 0; y < N; ++y)
        {
            for (int x = 0; x < N; ++x)
            {
                float dy = padding + board_size * (y + 0.5f) / N;
                float dx = padding + board_size * (x + 0.5f) / N;
                // Radius of 0.53 cell gives stones slightly wider than one cell.
                int size = (int)(board_size * 0.53f / N);
                stones[y, x] = drawCircle(order2, dx, dy, size, Color.white, true);
                stones[y, x].SetActive(false);
            }
        }

        // create last put stone
        red_stone = drawCircle(order3, 0f, 0f, last_put_size, Color.red, true);
        red_stone.SetActive(false);

        // create turn stone
        float turnY = padding + board_size * (N - 3.5f) / N;
        float turnTextY = padding + board_size * (N - 3.5f) / N - 1f;
        float turnX = padding + board_size * 11.5f / N;
        float colorTextX = padding + board_size * 11.5f / N;
        float toMoveX = padding + board_size * 13.3f / N;
        float stoneSize = board_size * 0.5f / N;
        float rateY = padding + board_size * (N - 4.8f) / N;
        float rateX = padding + board_size * 12f / N;
        turn_stone = drawCircle(order3, turnX, turnY, stoneSize, Color.black, true);
        turn_text = new GameObject[2];
        int turnTextSize = (int)(canvas_size / 22f);
        int rateTextSize = (int)(canvas_size / 24f);
        turn_text[0] = drawText(order3, colorTextX, turnTextY, LanguagePack.Get("B"), turnTextSize, Color.white, FontType.FT_NONE);
        turn_text[1] = drawText(order3, toMoveX, turnTextY, LanguagePack.Get("To Move"), turnTextSize, Color.white, FontType.FT_OUTLINE);
        trywin = drawText(order3, rateX, rateY, LanguagePack.Get("Success Rate"), rateTextSize, Color.white, FontType.FT_SHADOW);
        // Centred on cell (7, 13) with a radius of one cell. That matches the two-cell square that
        // touchedRefresh tests.
        refresh = drawRefresh(order3, padding + board_size * 7.5f / N, padding + board_size * (N - 1.5f) / N, board_size / N, Color.black);

        // Eight slots along row 11.5 in columns 0 to 7, at 40% alpha; SetGreenCircle later shows
        // them and makes some opaque.
        green_stones = new GameObject[8];
        for (int i = 0; i < green_stones.Length; ++i)
        {
            float dx = padding + board_size * (i + 0.5f) / N;
            green_stones[i] = drawCircle(order3, dx, turnY, board_size * 0.475f / N, new Color(0f, 1f, 0f, 0.4f));
            green_stones[i].SetActive(false);
        }

        // create red X
        red_x = drawX(order3, padding + board_size * 7.5f / N, padding + board_size * 7.5f / N, board_size * 0.95f / N, Color.red);
        red_x.SetActive(false);

        crosshair.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) // left
        {
            onMouseDown();
        }

        // The crosshair follows the pointer only while a board press is held.
        if (touched && last_mouse != Input.mousePosition)
        {
            crosshair.SetTarget(Input.mousePosition);
            last_mouse = Input.mousePosition;
        }

        if (refresh_touched && last_mouse != Input.mousePosition)
        {
            float x = Input.mousePosition.x;
            // Converts screen y, which counts up from the bottom, into the top-down board
            // coordinates by removing the strip above the board.
            float y = Screen.height - Input.mousePosition.y - unit_px - 2f;
            changeRefreshColor(x, y);
            last_mouse = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            onMouseUp();
        }
    }

    private void onMouseDown()
    {
        if (badukController.wait_ai_)
            return;

        float x = Input.mousePosition.x;
        float y = Screen.height - Input.mousePosition.y - unit_px - 2f;

        // Presses outside the square canvas are ignored. The refresh test comes first, so a press
        // there never shows the crosshair.
        if (x >= canvas_size || y < 0 || y >= canvas_size)
            return;

        if (touchedRefresh(x, y))
        {
            changeRefreshColor(x, y);
            refresh_touched = true;
            return;
        }

        crosshair.gameObject.SetActive(true);
        crosshair.SetTarget(Input.mousePosition);

        touched = true;
    }

    private void onMouseUp()
    {
        if (touched)
        {
            // The move is taken from the crosshair's target rather than the raw release point.
            Vector2 pos = crosshair.GetTarget();
            touched = false;
            crosshair.gameObject.SetActive(false);

            // getPanPos returns -1 off the board, and C# division truncates toward zero, so that
            // reaches Put as row 0, column -1.
            int put = getPanPos(pos);
            badukController.Put(put / N, put % N);
        }
        if (refresh_touched)
        {
            float x = Input.mousePosition.x;
            float y = Screen.height - Input.mousePosition.y - unit_px - 2f;

            // Refresh fires only if the release is also inside the button, so dragging off cancels
            // it.
            if (touchedRefresh(x, y))
            {
                badukController.Refresh();
            }

            refresh_touched = false;
            // (-5, -5) lies outside the button, so this restores its black colour.
            changeRefreshColor(-5f, -5f);
        }
        // Makes last_mouse differ from any real pointer position, so the next press updates on its
        // first moved frame.
        last_mouse.x = -5f;
    }

    void FixedUpdate()
    {
    }

    public void drawPan(string state, int last_stone)
    {
        // loopSize is the ceiling of the square root of the state length: 81 characters give a
        // 9-by-9 board, 225 give 15-by-15.
        int loopSize = 0;
        while (loopSize * loopSize < state.Length)
            ++loopSize;

        for (int y = 0; y < N; ++y)
        {
            for (int x = 0; x < N; ++x)
            {
                // For a board smaller than N, cells outside the top-left loopSize square stay
                // hidden.
                if(y >= loopSize || x >= loopSize)
                {
                    stones[y, x].SetActive(false);
                    continue;
                }

                int ind = y * loopSize + x;
                // State is row-major with row width loopSize: '.' is empty, 'B' is black and any
                // other character draws white.
                if (state[ind] == '.')
                {
                    stones[y, x].SetActive(false);
                }
                else
                {
                    stones[y, x].SetActive(true);
                    stones[y, x].GetComponent<RawImage>().color = state[ind] == 'B' ? Color.black : Color.white;
                }
            }
        }

        // last_stone is an index into state, so it is split by loopSize. The marker is still
        // placed with N-based cell size, which matches the stones drawn above. A negative value
        // hides the marker.
        int cury = last_stone / loopSize;
        int curx = last_stone % loopSize;
        red_stone.SetActive(last_stone >= 0);
        if (last_stone >= 0)
        {
            Vector2 pos = new Vector2(
            padding + board_size * (curx + 0.5f) / N, padding + board_size * (cury + 0.5f) / N);

            pos.y *= -1;
            red_stone.GetComponent<RectTransform>().anchoredPosition = pos;
        }
    }

    public void SetTitleText(string title)
    {
        titleText.text = title;
    }

    public void SetGreenCircle(int su, int fill)
    {
        // The first su slots are shown and the first fill are opaque; su = 5, fill = 2 shows five
        // circles with two solid.
        for (int i = 0; i < green_stones.Length; ++i)
        {
            RawImage img = green_stones[i].GetComponent<RawImage>();
            img.color = new Color(img.color.r, img.color.g, img.color.b, i < fill ? 1f : 0.4f);
            green_stones[i].SetActive(i < su);
        }
    }

    public void SetRedXs()
    {
        // Only hides the X; nothing else is reset.
        red_x.SetActive(false);
    }

    public void SetRate(int rate)
    {
        // Produces the localized label followed by the value, such as "<label> 42%".
        trywin.GetComponent<Text>().text = LanguagePack.Get("Success Rate") + " " + rate + "%";
    }

    public void SetTurnText(char turn)
    {
        // 'B' gives a black stone with white label text; any other character gives a white stone
        // with black text. The outline colour is always the opposite of the "To Move" text colour.
        turn_stone.GetComponent<RawImage>().color = turn == 'B' ? Color.black : Color.white;
        turn_text[0].GetComponent<Text>().text = LanguagePack.Get("" + turn);
        turn_text[0].GetComponent<Text>().color = turn == 'B' ? Color.white : Color.black;
        turn_text[1].GetComponent<Text>().color = turn == 'B' ? Color.white : Color.black;
        turn_text[1].GetComponent<Outline>().effectColor = turn == 'B' ? Color.black : Color.white;
    }

    public void drawO()
    {
        Debug.Log("drawOAnim");
        // Animates the first visible slot that is still translucent. If none is found, the last
        // slot is used with index -1, which takes the fade-out path instead of the move.
        GameObject o = green_stones[green_stones.Length - 1];
        int ind = -1;
        for (int i = 0; i < green_stones.Length; ++i)
        {
            if (green_stones[i].activeSelf)
            {
                if(green_stones[i].GetComponent<RawImage>().color.a < 1f)
                {
                    ind = i;
                    o = green_stones[i];
                    break;
                }
            }
        }

        Debug.Log("index: " + ind);
        StartCoroutine(DrawAnimation(o, ind, Color.green));
    }

    public void drawX()
    {
        StartCoroutine(DrawAnimation(red_x, -1, Color.red));
    }

    /// <summary>
    /// Shows obj at the board centre at board_size / 1.8 in full colour and holds it for 0.5 s.
    /// Over the next 0.5 s it either moves and shrinks into a slot (index &gt;= 0) or fades out
    /// (index &lt; 0).
    /// </summary>
    IEnumerator DrawAnimation(GameObject obj, int index, Color color)
    {
        obj.SetActive(true);

        Vector2 pos = new Vector2(
            padding + board_size * 7.5f / N, padding + board_size * 7.5f / N);
        pos.y *= -1;
        RectTransform r = obj.GetComponent<RectTransform>();
        RawImage img = obj.GetComponent<RawImage>();
        r.anchoredPosition = pos;
        r.sizeDelta = new Vector2(board_size / 1.8f, board_size / 1.8f);
        img.color = color;

        yield return new WaitForSeconds(0.5f);

        float timeElapsed = 0;
        while (true)
        {
            timeElapsed += Time.deltaTime;
            float r1 = timeElapsed * 2f;
            // r1 runs from 0 to 1 across 0.5 s of frames.
            if (r1 >= 1) break;

            if (index >= 0)
            {
                float size = board_size / 1.8f - board_size * 0.95f / N;

                // x moves from column 7.5 to index + 0.5 and y from row 7.5 to 11.5 (7.5 + 4).
                // Size shrinks linearly to 0.95 cell, which is the slot's diameter.
                pos = new Vector2(
                        padding + board_size * 7.5f / N - board_size * (7 - index) / N * r1, padding + board_size * 7.5f / N + board_size * (7 - 3) / N * r1);
                pos.y *= -1;
                r.anchoredPosition = pos;
                r.sizeDelta = new Vector2(board_size / 1.8f - size * r1, board_size / 1.8f - size * r1);
            }
            else
            {
                img.color = new Color(color.r, color.g, color.b, 1 - r1);
            }

            yield return null;
        }

        // Snaps to the exact end state, since the loop stops before r1 reaches 1. The slot keeps
        // alpha 1, so SetGreenCircle counts it among the filled ones.
        if (index >= 0)
        {
            pos = new Vector2(
            padding + board_size * (index + 0.5f) / N, padding + board_size * 11.5f / N);
            pos.y *= -1;
            r.anchoredPosition = pos;
            r.sizeDelta = new Vector2(board_size * 0.95f / N, board_size * 0.95f / N);
        }
        else
        {
            img.color = new Color(color.r, color.g, color.b, 0f);
            obj.SetActive(false);
        }
        red_stone.SetActive(false);

        // Called only after the animation ends, after the last-move marker is hidden, so the
        // controller resumes once the result is shown.
        badukController.AfterDraw();
    }

    private bool touchedRefresh(float x, float y)
    {
        // Half-open two-cell square, columns 6.5 to 8.5 and rows 12.5 to 14.5, in the same
        // top-down coordinates as drawing.
        return padding + board_size * 6.5f / N <= x && x < padding + board_size * 8.5f / N
            && padding + board_size * 12.5f / N <= y && y < padding + board_size * 14.5f / N;
    }

    private void changeRefreshColor(float x, float y)
    {
        // Turns the icon white while the pointer is over it and black otherwise.
        refresh.GetComponent<RawImage>().color = touchedRefresh(x, y) ? Color.white : Color.black;
    }

    private int getPanPos(Vector2 t)
    {
        // out of pan
        if (t.x - padding < 0 || t.x >= padding + board_size)
            return -1;
        if (t.y - padding < 0 || t.y >= padding + board_size)
            return -1;

        // Cell index from board coordinates: with padding 5.6 and cells of 71.3, the point (100,
        // 200) gives column 1 and row 2.
        int x = (int)((t.x - padding) * N / board_size);
        int y = (int)((t.y - padding) * N / board_size);

        // Row-major index (1 + 2 * 15 = 31 in the example), which onMouseUp splits back with / N
        // and % N.
        return x + y * N;
    }
}
