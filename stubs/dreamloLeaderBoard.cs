// Stand-in for the dreamlo online leaderboard's client and its server: the server's store is one
// Score per player name, kept in memory for the process.
using System.Collections.Generic;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
    public struct Score
    {
        public string playerName;
        public int score;
        public int seconds;
    }

    static readonly Dictionary<string, Score> server = new Dictionary<string, Score>();
    Score loaded;

    public void AddScore(string playerName, int totalScore, int totalSeconds)
        => server[playerName ?? ""] = new Score { playerName = playerName, score = totalScore, seconds = totalSeconds };

    public void LoadPlayerScore(string playerName)
        => loaded = server.TryGetValue(playerName ?? "", out var s) ? s : default;

    public Score ToScore2() => loaded;
}
