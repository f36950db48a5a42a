// The game's start: loads scene 0, then runs the commands typed on standard input, one a line.
using System;

Commands.Start();
string line;
while ((line = Console.ReadLine()) != null && Commands.Run(line))
{
}
