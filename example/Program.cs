// Starts the football match on the engine stand-in: the kick box touches the ball, and frames are
// stepped until the ball has reached a goal; then both scores, the clock and the result panel print.
using System;
using UnityEngine.PlayerLoop;

var match = new Match();
match.Kick();
for (int frame = 0; frame < 10000 && match.gh.theSScore + match.ghh.DD == 0; frame++)
    Host.Step();
Console.WriteLine($"GH: {match.gh.scoreText.text}");
Console.WriteLine($"GHH: {match.ghh.scoreText.text}");
Console.WriteLine($"clock: {match.clock.timeText.text}");
Console.WriteLine($"panel: {match.Panel}");
