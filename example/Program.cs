// The game's start: builds the scene and plays it from commands read on standard input, one a
// line, until the input ends or the game quits. README.md lists the commands.
using System;
using UnityEngine;

var game = new Game();
string line;
while (!Host.Quitting && (line = Console.ReadLine()) != null)
    game.Run(line);
