/*
 * Applies one Go move to a row-major board string, where '.' is empty and 'B' and 'W' are stones.
 * It returns a new string or the input unchanged. The move is refused if it is off the board, on a
 * stone, of another colour, inside the empty region flood-filled from the last cell, or suicide.
 * Opponent groups left without a liberty other than the new point are removed. A capturing move is
 * accepted before the suicide test runs.
 */
using System.Collections;
using System.Collections.Generic;

public static class PanV1
{
    /// <summary>
    /// These give the four orthogonal neighbour offsets: up, right, down and left.
    /// </summary>
    static int[] hy = new int[4] { -1, 0, 1, 0 };
    static int[] hx = new int[4] { 0, 1, 0, -1 };
    /// <summary>
    /// Returns the new board, or the unchanged state when the move is off-board, on an occupied
    /// point, has an unknown colour, is suicide, or sits in the open area: the empty region joined
    /// to the last point.
    /// </summary>
    public static string putStone(string state, int y, int x, char c)
    {
        // This gives the smallest side length whose square covers the string.
        int n = 0;
        while (n * n < state.Length) n++;

        if (y < 0 || n <= y || x < 0 || n <= x) return state;
        if (state[y * n + x] != '.') return state;

        int[] visited = new int[n * n];
        for (int i = 0; i < n * n; ++i) visited[i] = 0;

        char other;
        if (c == 'B') other = 'W';
        else if (c == 'W') other = 'B';
        else return state;

        Queue<int> que = new Queue<int>();
        // Flood fill over empty points from the bottom-right corner; a move inside that connected
        // empty area, outside the problem, is refused.
        que.Enqueue(n * n - 1);
        visited[n * n - 1] = 1;

        while (que.Count > 0)
        {
            int now = que.Peek();
            que.Dequeue();

            for (int i = 0; i < 4; ++i)
            {
                int cy = now / n + hy[i];
                int cx = now % n + hx[i];
                if (cy < 0 || n <= cy || cx < 0 || n <= cx) continue;
                if (visited[cy * n + cx] == 1) continue;
                if (state[cy * n + cx] != '.') continue;
                que.Enqueue(cy * n + cx);
                visited[cy * n + cx] = 1;
            }
        }
        // The visited array is then reused for group searches, which is why it is cleared here.
        if (visited[y * n + x] != 0) return state;

        int[] captured = new int[n * n];
        for (int i = 0; i < n * n; ++i)
        {
            visited[i] = 0;
            captured[i] = 0;
        }
        bool captures = false;
        int free_cnt = 0;
        for (int i = 0; i < n; ++i)
        {
            for (int j = 0; j < n; ++j)
            {
                // Each opponent group is searched once, since its stones stay marked for the rest
                // of the scan.
                if (state[i*n+j] == other && visited[i*n+j]==0)
                {
                    que = new Queue<int>();
                    que.Enqueue(i*n+j);
                    visited[i*n+j] = 1;
                    free_cnt = 0;
                    Queue<int> group = new Queue<int>();
                    while (que.Count > 0)
                    {
                        int now = que.Peek();
                        que.Dequeue();
                        
                        group.Enqueue(now);
                        
                        for (int t = 0; t < 4; ++t)
                        {
                            int cy = now / n + hy[t];
                            int cx = now % n + hx[t];
                            if (cy < 0 || n <= cy || cx < 0 || n <= cx) continue;
                            if (visited[cy * n + cx] == 1) continue;
                            // Empty neighbours are not marked, so the same liberty may be counted
                            // more than once. Only whether free_cnt is zero matters. The point
                            // being played is not counted, because it is about to be filled.
                            if (state[cy * n + cx] == '.')
                            {
                                if (cy == y && cx == x) continue;
                                ++free_cnt;
                            }
                            if (state[cy * n + cx] == other)
                            {
                                visited[cy * n + cx] = 1;
                                que.Enqueue(cy * n + cx);
                            }
                        }
                    }
                    // A group with no liberty once the new stone is in place is marked for
                    // removal.
                    if (free_cnt == 0)
                    {
                        captures = true;
                        while (group.Count > 0)
                        {
                            captured[group.Peek()] = 1;
                            group.Dequeue();
                        }
                    }
                }
            }
        }
        // When anything is captured, the move is legal. The result holds the new stone, with every
        // captured cell set to '.'.
        if (captures)
        {
            string next = string.Empty;
            for (int i = 0; i < n * n; ++i)
            {
                if (y * n + x == i) next += c;
                else if (captured[i] == 1) next += '.';
                else next += state[i];
            }
            return next;
        }

        // The suicide test runs a breadth-first search from the new point through stones of colour
        // c. It stops at the first empty neighbour found.
        que = new Queue<int>();
        que.Enqueue(y * n + x);
        visited[y * n + x] = 1;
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
                if (visited[cy * n + cx] == 1) continue;
                // The new point is already marked as visited, so its own '.' in state is never
                // taken as a liberty.
                if (state[cy * n + cx] == '.')
                {
                    free_cnt = 1;
                    break;
                }
                if (state[cy * n + cx] == c)
                {
                    visited[cy * n + cx] = 1;
                    que.Enqueue(cy * n + cx);
                }
            }
            if (free_cnt > 0) break;
        }
        // When no empty point touches the new stone's group and nothing was captured, the move is
        // suicide and refused.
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
