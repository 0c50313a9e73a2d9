/*
 * Drives stage 1 from standard input. Main builds the stage once. Then, for every input line, it
 * turns the space-separated names into KeyCodes, holds exactly those keys through Engine.Hold,
 * advances the engine one 0.02 s frame and prints Describe's one-line summary of that frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Plays stage 1: each line of standard input is one frame (0.02 s) of held keys, KeyCode names
    /// separated by spaces; after each frame one line tells what the stage looks like.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var stage = Stage.Build();
            int frame = 0;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var keys = new List<KeyCode>();
                // Names are matched ignoring case, so "rightarrow" works. An unknown name is
                // reported and dropped while the frame still runs with the other keys, and an
                // empty line releases every key.
                foreach (var name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    if (Enum.TryParse(name, true, out KeyCode key)) keys.Add(key);
                    else Console.WriteLine($"unknown key: {name}");
                Engine.Hold(keys.ToArray());
                Engine.Step(0.02f);
                Console.WriteLine(Describe(++frame, stage));
            }
        }

        static string Describe(int frame, Stage s)
        {
            var p = s.Player.transform;
            string general = s.General != null ? s.General.health.ToString() : "dead";
            string text = $"frame {frame}: player ({p.position.x:0.00}, {p.position.y:0.00}) facing {(p.localScale.x < 0 ? "left" : "right")}"
                + $" health {s.PlayerHealth.health} grenades {s.Player.grenadesLeft} score {GameManager.Score}"
                + $" general {general} state {GameManager.gameState}";
            foreach (var panel in new[] { s.PauseMenu, s.ExtraLife, s.GameOver, s.LevelUp })
                if (panel.activeSelf) text += $" {panel.name} shown";
            if (PlayerPrefs.GetInt("Stage2L") == 1) text += " Stage2L set";
            if (Engine.LoadedScene >= 0) text += $" loads scene {Engine.LoadedScene}";
            // Cleared after reporting, so a scene load shows only in the summary of the frame that
            // asked for it.
            Engine.LoadedScene = -1;
            return text;
        }
    }
}
