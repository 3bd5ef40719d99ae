using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Board rules on a string of '.', 'B' and 'W', row-major, n by n.
/// </summary>
public static class PanV1
{
    static int[] hy = new int[4] { -1, 0, 1, 0 };
    static int[] hx = new int[4] { 0, 1, 0, -1 };
    /// <summary>
    /// Returns the new board, or the unchanged state when the move is off-board, on an occupied
    /// point, has an unknown colour, is suicide, or sits in the open area: the empty region joined
    /// to the last point.
    /// </summary>
    public static string putStone(string state, int y, int x, char c)
    {
        int n = 0;
        while (n * n < state.Length) n++;

        if (y < 0 || n <= y || x < 0 || n <= x) return state;
        if (state[y * n + x] != '.') return state;

        int[] _isc = new int[n * n];
        for (int i = 0; i < n * n; ++i) _isc[i] = 0;

        char no;
        if (c == 'B') no = 'W';
        else if (c == 'W') no = 'B';
        else return state;

        Queue<int> que = new Queue<int>();
        // Flood fill over empty points from the bottom-right corner; a move inside that connected
        // empty area, outside the problem, is refused.
        que.Enqueue(n * n - 1);
        _isc[n * n - 1] = 1;

        while (que.Count > 0)
        {
            int now = que.Peek();
            que.Dequeue();

            for (int i = 0; i < 4; ++i)
            {
                int cy = now / n + hy[i];
                int cx = now % n + hx[i];
                if (cy < 0 || n <= cy || cx < 0 || n <= cx) continue;
                if (_isc[cy * n + cx] == 1) continue;
                if (state[cy * n + cx] != '.') continue;
                que.Enqueue(cy * n + cx);
                _isc[cy * n + cx] = 1;
            }
        }
        if (_isc[y * n + x] != 0) return state;

        int[] ostone = new int[n * n];
        for (int i = 0; i < n * n; ++i)
        {
            _isc[i] = 0;
            ostone[i] = 0;
        }
        bool is_steal = false;
        int free_cnt = 0;
        for (int i = 0; i < n; ++i)
        {
            for (int j = 0; j < n; ++j)
            {
                // Each unvisited opposing group is filled once to count its liberties, not
                // counting the point being played.
                if (state[i*n+j] == no && _isc[i*n+j]==0)
                {
                    que = new Queue<int>();
                    que.Enqueue(i*n+j);
                    _isc[i*n+j] = 1;
                    free_cnt = 0;
                    Queue<int> get_stone = new Queue<int>();
                    while (que.Count > 0)
                    {
                        int now = que.Peek();
                        que.Dequeue();
                        
                        get_stone.Enqueue(now);
                        
                        for (int t = 0; t < 4; ++t)
                        {
                            int cy = now / n + hy[t];
                            int cx = now % n + hx[t];
                            if (cy < 0 || n <= cy || cx < 0 || n <= cx) continue;
                            if (_isc[cy * n + cx] == 1) continue;
                            if (state[cy * n + cx] == '.')
                            {
                                // The played point no longer counts as a liberty; a group left
                                // with zero is captured.
                                if (cy == y && cx == x) continue;
                                ++free_cnt;
                            }
                            if (state[cy * n + cx] == no)
                            {
                                _isc[cy * n + cx] = 1;
                                que.Enqueue(cy * n + cx);
                            }
                        }
                    }
                    if (free_cnt == 0)
                    {
                        is_steal = true;
                        while (get_stone.Count > 0)
                        {
                            ostone[get_stone.Peek()] = 1;
                            get_stone.Dequeue();
                        }
                    }
                }
            }
        }
        // A capturing move is always legal, even if the stone would otherwise have no liberty.
        if (is_steal)
        {
            string next = string.Empty;
            for (int i = 0; i < n * n; ++i)
            {
                if (y * n + x == i) next += c;
                else if (ostone[i] == 1) next += '.';
                else next += state[i];
            }
            return next;
        }

        // Without a capture, the new stone's group needs at least one empty neighbour, otherwise
        // the move is suicide and rejected.
        que = new Queue<int>();
        que.Enqueue(y * n + x);
        _isc[y * n + x] = 1;
        free_cnt = 0;
        while (que.Count > 0)
        {
            int now = que.Peek();
            que.Dequeue();
            for (int i = 0; i < 4; ++i)
            {
                int cy = now / n + hy[i];
                int cx = now % n + hx[i];
                if (cy < 0 || n <= cy || cx < 0 || n <= cx) continue;
                if (_isc[cy * n + cx] == 1) continue;
                if (state[cy * n + cx] == '.')
                {
                    free_cnt = 1;
                    break;
                }
                if (state[cy * n + cx] == c)
                {
                    _isc[cy * n + cx] = 1;
                    que.Enqueue(cy * n + cx);
                }
            }
            if (free_cnt > 0) break;
        }
        if (free_cnt == 0) return state;
        
        string _next = string.Empty;
        for (int i = 0; i < n * n; ++i)
        {
            if (y * n + x == i) _next += c;
            else _next += state[i];
        }

        return _next;
    }
}
