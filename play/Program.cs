// The start: loads Intro, then runs about 60 frames a second in real time with the console's keys
// (one a frame), printing what the player sees and hears. Escape quits.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        ConcurrentQueue<System.ConsoleKey> keys = new ConcurrentQueue<System.ConsoleKey>();
        new Thread(() => { while (true) { keys.Enqueue(System.Console.ReadKey(true).Key); } }) { IsBackground = true }.Start();
        Engine.BuildScene = Scenes.Build;
        Engine.Load("Intro");
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        string health = "";
        HealthBarScript shownBar = null;
        bool restartShown = false;
        while (true)
        {
            Thread.Sleep(16);
            double now = clock.Elapsed.TotalSeconds;
            KeyCode key = KeyCode.None;
            if (keys.TryDequeue(out System.ConsoleKey pressed))
            {
                if (pressed == System.ConsoleKey.Escape) { return; }
                if (pressed == System.ConsoleKey.Spacebar) { key = KeyCode.Space; }
                else { System.Enum.TryParse(pressed.ToString(), out key); }
            }
            Engine.Frame((float)(now - last), key);
            last = now;
            if (Scenes.PlayerHealth == null) { continue; }
            // Printed when either figure changes, and at each load of a fight.
            string line = "health player " + Scenes.PlayerHealth.health + " enemy " + Scenes.EnemyHealth.health;
            if (line != health || Scenes.PlayerHealth != shownBar) { System.Console.WriteLine(line); }
            health = line;
            shownBar = Scenes.PlayerHealth;
            bool restart = GameObject.FindGameObjectsWithTag("Restart").Length > 0;
            if (restart && !restartShown) { System.Console.WriteLine("restart sign: press R"); }
            restartShown = restart;
        }
    }
}
