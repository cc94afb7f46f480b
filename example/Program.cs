/*
 * Starts a level, then shows the screen after each console command that succeeds.
 */
using System;

Host.Start(args.Length > 0 ? args[0] : "Level1");
Console.Write(Host.Show());
for (string line; (line = Console.ReadLine()) != null;)
    if (Host.Do(line)) Console.Write(Host.Show());
