// The start: rides the bicycle map from the command line, one move (up, down, left, right) a word.
using System;
using System.Linq;
using Fungus;

var map = new BicycleMap();
Console.WriteLine($"start: {Status()}");
foreach (var move in args)
{
    if (!map.buttons.ContainsKey(move))
    {
        Console.WriteLine($"{move}: unknown move; the buttons are up, down, left and right");
        continue;
    }
    var before = map.flowchart.blocks.Select(block => block.executionCount).ToArray();
    if (!map.Move(move))
    {
        Console.WriteLine($"{move}: the button is disabled, nothing happens");
        continue;
    }
    var arrived = map.flowchart.blocks.Where((block, i) => block.executionCount > before[i]).Select(block => block.message).ToList();

    // What the dialogue's blocks do: the guard lets a player with the card through, and both
    // dialogues give the crossing's moves back.
    if (arrived.Contains("dialogue_Guard"))
    {
        if ((map.flowchart.GetVariable("HasCard") as BooleanVariable)?.Value == true)
        {
            map.player.SetGateInstantRoad(false);
        }
        map.player.RestDirectionsOptions(true);
    }
    if (arrived.Contains("dialogue_OutGate"))
    {
        map.player.RestDirectionsOptions(false);
    }
    Console.WriteLine($"{move}: {Status()}" + (arrived.Count > 0 ? $"  messages: {string.Join(" ", arrived)}" : ""));
}

string Status() => $"{map.hud.stepsLeftText.text}  coins {map.hud.currentCoinsText.text}  buttons: {string.Join(" ", map.EnabledButtons())}";
